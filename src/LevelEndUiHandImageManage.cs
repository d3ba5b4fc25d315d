/*
 * Level-end UI that fills a hand image toward a new-hand unlock percentage. It uses fill timing
 * and per-level increments and offers update and next buttons. It reacts to data load, game over
 * and enable events.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelEndUiHandImageManage : TorsaraBehaviour
{
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	private void CreateVisual()
	{
	}

	private void StartHandImageFill()
	{
	}

	/// <summary>
	/// Receives the current fill value as f.
	/// </summary>
	private void FillVisaulUpdadeAlongPercentage(float f)
	{
	}

	private void FillCompletionFun()
	{
	}

	public void ButtonUpdateFun()
	{
	}

	private void Update()
	{
	}

	public override void OnGameDataLoad()
	{
	}

	public override void OnGameOver()
	{
	}

	public override void OnEnable()
	{
	}

	public HandDataEvdarel[] handDatas;

	public Image handImage;

	public Image handBgImage;

	public float newHandUnlockpercentage;

	/// <summary>
	/// Private counterpart to the public percentage, not shown in the Inspector.
	/// </summary>
	private float oldPercentage;

	public float newHandUnlockpercentageVisual;

	/// <summary>
	/// Duration setting for the fill animation.
	/// </summary>
	public float FillInTime;

	public float fillPerLevel;

	/// <summary>
	/// Private and not serialized, so the Inspector cannot set it and it stays null until code
	/// assigns it.
	/// </summary>
	private UpgradeManager upgradeManager;

	public Button buttonUpdate;

	public Button buttonNext;
}
