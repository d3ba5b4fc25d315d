/*
 * Enemy component on TorsaraBehaviour that keeps a ramp reference, a canvas with text, a shield
 * renderer and texture, and a water effect transform. It also holds death state, blood particles,
 * and links to mesh-cutting and sine-swing components. It overrides the base hooks for income
 * updates and ramp-object hits.
 */
using System;
using TMPro;
using UnityEngine;

public class EnemyObj : TorsaraBehaviour
{
	
	[Header("RampRelated")]
	public RampObject rampObject;

	
	public GameObject canvasEnemy;

	
	public TextMeshProUGUI textMesh;

	
	public Renderer shieldRenderer;

	
	public Texture shieldTexture;

	
	public Transform waterVFX;

	
	private Material shieldMaterial;

	[Header("EnemyRelated")]
	public Action actionOnEnemyDeath;

	public GameObject enemyAnimVisual;

	
	public bool isDead;

	
	public ParticleSystem bloodParticle;

	
	private EnemyMeshCuttingManager enemyMeshCuttingManager;

	
	private SwingWithSinCurve swingWithSinCurve;

	public override void Awake()
	{
		base.Awake();
	}

	public override void Start()
	{
		base.Start();
	}

	
	private void Update()
	{
	}

	
	public override void OnEnable()
	{
		base.OnEnable();
	}

	
	public override void OnDisable()
	{
		base.OnDisable();
	}

	
	public void EnemyDeath()
	{
	}

	
	public override void OnIncomeUpdate(Vector3 pos, float income)
	{
	}

	
	public override void OnHitRampObject(RampObject rampObject)
	{
	}
}
