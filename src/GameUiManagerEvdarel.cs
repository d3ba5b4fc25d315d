/*
 * UI manager built on TorsaraBehaviour that reacts to data-load, data-change and ramp-start
 * events. It holds a tap-to-start button, level-number labels, the major UI panels and tutorial
 * objects for the start, forging and cutting steps. Public methods start and end the level 2
 * tutorial and handle the start tap.
 */
using DG.Tweening;
using VelmeTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameUiManagerEvdarel : TorsaraBehaviour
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

	public override void OnDataChange()
	{
	}

	public override void OnRampStart(Ramp ramp)
	{
	}

	public void ButtonFunTapToStart()
	{
	}

	public void FunOnDataLoad()
	{
	}

	public void FunForOnlyInitiallevel()
	{
	}

	public void Level2TutEnd()
	{
	}

	public void Level2TutStart()
	{
	}

	private void dx()
	{
	}

	private void dy()
	{
	}

	public SoftTouchButton touchButtonTapToStart;

	/// <summary>
	/// An array, so the same level number can be written to several labels.
	/// </summary>
	public TMP_Text[] textLevelNums;

	public GameObject[] allMajorUiPanels;

	public GameObject gameStartUiCardsHolder;

	public GameObject tutAtStart;

	public Button buttonToEndTutLevel2;

	/// <summary>
	/// Paired with the next array; an object listed in both would be switched both on and off by
	/// the tutorial step.
	/// </summary>
	public GameObject[] goToEnableAtLevel2Tut;

	public GameObject[] goToDisableAtLevel2Tut;

	public GameObject tutAtForging;

	public GameObject tutAtCutting;

	/// <summary>
	/// Private and not serialized, so it starts false on each load until code sets it.
	/// </summary>
	private bool tutForgingDone;
}
