/*
 * Ramp component that shows health with a Slider and text and drives a shield renderer through its
 * own private material. It holds an ore object to output and a broken-stone visual manager. It
 * reacts to ramp start, ramp-object hits and collection through TorsaraBehaviour overrides.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RampGlassCustom : TorsaraBehaviour
{
	
	public RampObject rampObject;

	
	public TextMeshProUGUI textMesh;

	
	public Slider sliderHealth;

	
	public Renderer shieldRenderer;

	
	public Texture shieldTexture;

	
	public Transform waterVFX;

	
	private Material shieldMaterial;

	
	private Ramp currentRamp;

	
	public OreObj oreObjToOutput;

	
	public BrokenStoneVisualManage brokenStoneVisualManage;

	
	/// <summary>
	/// Private death flag, unlike the public isDead on EnemyObj.
	/// </summary>
	private bool isDead;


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

	
	private void Update()
	{
	}

	
	public override void OnHitRampObject(RampObject rampObject)
	{
	}

	
	public override void OnRampStart(Ramp ramp)
	{
	}

	
	public void Death()
	{
	}

	public override void OnCollectRampObject(RampObject rampObject)
	{
	}
}
