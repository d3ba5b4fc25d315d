/*
 * Ramp gate that shows a title, a value and shield health through TextMeshPro, and holds visual
 * holders and remaining block objects. It also keeps a hit particle, an upgrade type, and a red
 * Image with a blink curve. Besides the lifecycle calls, it overrides TorsaraBehaviour hooks for
 * game data load, ramp-object hits and ramp-object collection.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class RampGateCustom : TorsaraBehaviour
{
	
	public RampObject rampObject;

	public TextMeshProUGUI textMeshTitle;

	
	public TextMeshProUGUI textMeshValue;


	
	public TextMeshProUGUI shieldHealth;

	public GameObject[] visualsHolder;


	
	public List<GameObject> remainingBlocks;
	
	public ParticleSystem GateHitParticle;

	
	/// <summary>
	/// The UpgradeManager.UpgradeTypesEnum category this gate is tied to, set per gate in the
	/// Inspector.
	/// </summary>
	public UpgradeManager.UpgradeTypesEnum upgradeType;

	
	/// <summary>
	/// Private and not serialized, so Unity does not show it in the Inspector and it must be
	/// assigned from code.
	/// </summary>
	private UpgradeManager upgradeManager;

	
	public TransformsUpdateAsDefined transformsUpdateAsDefined;

	
	public float fractionToAcceptValue;

	
	public Image redImage;

	
	public AnimationCurve redBlinkCurve;

	
	/// <summary>
	/// Each lifecycle override calls base first so the TorsaraBehaviour setup still runs.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();
	}

	
	public override void OnDisable()
	{
		base.OnDisable();
	}

	
	public override void Awake()
	{
		base.Awake();
	}

	
	public override void Start()
	{
		base.Start();
	}

	
	public override void OnGameDataLoad()
	{
	}

	
	public override void OnHitRampObject(RampObject rampObject)
	{
	}

	
	public override void OnCollectRampObject(RampObject rampObject)
	{
	}

	
	private void Update()
	{
	}

	
	public void UpgradeDataAsDefinedInGates()
	{
	}

	
	public void AppearGateVisualAndAssignBlocks()
	{
	}

	
	private void BreakBlockes(float brokenPercentage)
	{
	}

	
	public void RedBlinkStart()
	{
	}

	private void RedBlinkRun(float f)
	{
	}
}
