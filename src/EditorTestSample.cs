/*
 * Holds sample inspector fields of several kinds (floats, strings, a bool, an int, an enum and an
 * array) with default values; Start and Update are empty, so the component does nothing at
 * runtime.
 */
using UnityEngine;

#pragma warning disable 114,108

public class EditorTestSample : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public float health = 3f;

	public string playerTitle = string.Empty;

	public float damage = 4f;

	public string description = string.Empty;

	public bool showHealth = true;

	public string weapon0 = string.Empty;

	public string weapon1 = string.Empty;

	public EditorTestSample.TestEnum enumTest = EditorTestSample.TestEnum.enum1;

	public string playerName = "Sample Player";

	public float playerAge;

	public bool isMarried;

	public int playerWives = 2;

	/// <summary>
	/// Starts as an empty array rather than null.
	/// </summary>
	public TestInsertPropertyClass[] t = new TestInsertPropertyClass[0];

	public enum TestEnum
	{
		enum0,
		enum1,
		enum2
	}
}
