/*
 * TorsaraBehaviour for a cart that keeps collected OreObj items in a list, counts total and recent
 * collections, and holds a reference to a FurnaceActivities and a player controller. It overrides
 * the ramp-start hook and tracks its stage in a CartState field.
 */
using System.Collections.Generic;
using UnityEngine;

public class CartOreCollector : TorsaraBehaviour
{
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnRampStart(Ramp ramp)
	{
	}

	public GameObject CollectAnOre(OreObj o)
	{
		return null;
	}

	public void DumpAllOresIntoFurnace()
	{
	}

	public void AssignCartFuntionsAtRampStart(Ramp ramp)
	{
	}

	public void ChangeCartStateTo(CartOreCollector.CartState c)
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	public int totalCollectedOres;

	public int recentlyCollectedOres;

	public PlayerControllerCustom playerControllerCustom;

	/// <summary>
	/// Public static field, so any class can read or overwrite it.
	/// </summary>
	public static CartOreCollector instance;

	public float zOffset;

	public bool followPlayerOrNot;

	public FurnaceActivities furnaceActivitiesCurrent;

	public List<OreObj> oresCollectedList;

	public List<Transform> oreStorePoints;

	private Ramp currentRamp;

	private bool isOffsetFromPlayerCalculated;

	public CartOreCollector.CartState cartStateCurrent;

	/// <summary>
	/// Declaration order gives the underlying values Idle 0, Initializing 1, RunningOnTrack 2 and
	/// ReachedDestination 3.
	/// </summary>
	public enum CartState
	{
		Idle,
		Initializing,
		RunningOnTrack,
		ReachedDestination
	}
}
