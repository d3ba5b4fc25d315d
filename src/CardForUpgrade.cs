/*
 * Upgrade card tied to one upgrade type and weapon type, showing an icon, title, value and price
 * through a Unity UI Image and TextMeshPro texts, with separate enabled and disabled upgrade
 * buttons. It overrides TorsaraBehaviour's game-data-load and data-change hooks.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardForUpgrade : TorsaraBehaviour
{
	public override void Awake()
	{
	}

	public override void OnGameDataLoad()
	{
	}

	public override void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnDataChange()
	{
	}

	public override void OnEnable()
	{
	}

	private void UpdateCardUi()
	{
	}

	public void UpgradeVal()
	{
	}

	public Sprite[] icons;

	public Image imageIcon;

	/// <summary>
	/// Both enum fields are types nested in UpgradeManager, set per card in the Inspector.
	/// </summary>
	public UpgradeManager.UpgradeTypesEnum upgradeType;

	public UpgradeManager.WeaponTypesEnum weaponType;

	private UpgradeManager upgradeManager;

	public TMP_Text textTitle;

	public float upgradeLevel;

	public TMP_Text textValue;

	public TMP_Text textPrice;

	public Button buttonUpgrade;

	public Button buttonUpgradeDisabled;

	private GameManager gameManagerLocal;

	public float price;

	public float incrementValue;

	private float initialprice;

	private float incrementalprice;
}
