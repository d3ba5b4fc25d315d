/*
 * Unity component exposing two parameterless public methods and a PlayerHandObj field assignable
 * in the Inspector.
 */
using UnityEngine;

public class AnimEventsHandAnim : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void WeaponVisualOn()
	{
	}

	public void WeaponVisualOff()
	{
	}

	public PlayerHandObj playerHandObj;
}
