/*
 * Links a component to one ExecutionWeaponForgingSystem through a public field that can be set in
 * the Inspector.
 */
using UnityEngine;

public class ForgingSystemInside : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public ExecutionWeaponForgingSystem executionWeaponForgingSystem;
}
