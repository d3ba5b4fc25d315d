/*
 * TorsaraBehaviour subclass referencing stone units, stone mesh pieces and two particle systems,
 * with public methods to spawn a random stone and react to a broken percentage.
 */
using UnityEngine;

public class BrokenStoneVisualManage : TorsaraBehaviour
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

	public void SpawnARandomStone()
	{
	}

	public void ReactAsBrokenPercentage(float brokenPercentage)
	{
	}

	public BrokenStoneUnit[] brokenStoneUnits;

	public MeshFilter[] brokenStoneMeshes;

	public ParticleSystem brokenStoneParticle;

	public ParticleSystem stoneHitParticle;

	/// <summary>
	/// SerializeField lets the Inspector set this index while other classes cannot reach it.
	/// </summary>
	[SerializeField]
	private int blockIndexToPick;

	public GameObject demoVisual;

	private Vector3 initialPos;

	public bool doNotRandomize;

	public float brokenRockMatProgress;
}
