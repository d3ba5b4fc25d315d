/*
 * Furnace component that exposes one storePoint GameObject, which can be set in the Inspector.
 */
using UnityEngine;

public class FurnaceActivities : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public GameObject storePoint;
}
