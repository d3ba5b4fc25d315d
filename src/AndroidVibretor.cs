/*
 * Unity component with a static Instance and Android Java handles, all writable only inside this
 * class.
 */
using UnityEngine;

public class AndroidVibretor : MonoBehaviour
{
	public static AndroidVibretor Instance { get; private set; }

	public AndroidJavaClass UnityPlayer { get; private set; }

	public AndroidJavaObject CurrentActivity { get; private set; }

	public AndroidJavaObject Vibrator { get; private set; }

	private void Awake()
	{
	}

	/// <summary>
	/// Unity calls this once after assemblies load, before the first scene loads.
	/// </summary>
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
	private static void OnGameStart()
	{
	}
}
