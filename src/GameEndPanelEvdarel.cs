/*
 * End-of-level panel behaviour that references a hand-fill panel and a LevelEndUiHandImageManage,
 * with hooks for showing or hiding that panel and for loading the next level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndPanelEvdarel : TorsaraBehaviour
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

	/// <summary>
	/// Public entry point; the enable and disable methods that follow are private, so outside
	/// scripts can only reach them through here.
	/// </summary>
	public void HandFillPanelEnableOrNot()
	{
	}

	private void EnableHandFillPanel()
	{
	}

	private void DisableHandFillPanel()
	{
	}

	public void NextLevelLoad()
	{
	}

	public GameObject PanelHandFill;

	public LevelEndUiHandImageManage levelEndUiHandImageManage;
}
