/*
 * Holds the scene references for a weapon-forging step: mould objects, a crucible with two
 * transform helpers, lava fall and pour particle systems, start, end, snap and spawn points, and
 * an array of ExecutionWeaponCustom prefabs. It also overrides the TorsaraBehaviour lifecycle and
 * ramp hooks.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ExecutionWeaponForgingSystem : TorsaraBehaviour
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

	public override void OnGameDataLoad()
	{
	}

	public override void OnRampStart(Ramp ramp)
	{
	}

	public void EndForging()
	{
	}

	private void AppearCorrectMould()
	{
	}

	public void SpawnExecutionWeapon()
	{
	}

	public void SimulateMoulding()
	{
	}

	public void PlayerMovementEnableWithCrucible()
	{
	}

	public GameObject playerSnapPos;

	public GameObject crucibleObj;

	public GameObject[] executionWeaponMoulds;

	public GameObject weaponSpawnPoint;

	public GameObject weaponSpawned;

	/// <summary>
	/// Typed as ExecutionWeaponCustom components rather than plain GameObjects, so each entry must
	/// carry that component to be assignable.
	/// </summary>
	public ExecutionWeaponCustom[] executionWeaponPrefabs;

	public TransformsUpdateAsDefined transformCrucible;

	public TransformsUpdateAsDefined transformCrucibleDown;

	public GameObject forgingStartPos;

	public GameObject forgingEndPos;

	/// <summary>
	/// Private and not serialized, so it starts null until code assigns it.
	/// </summary>
	private Ramp currentRamp;

	public ParticleSystem particleLavaFall;

	public ParticleSystem particleLavaPour;

	public TransformsUpdateAsDefined transformJumpToPlayer;

	private bool isForging;
}
