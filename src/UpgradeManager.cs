/*
 * Keeps upgrade bonuses for four stats, Power, Firerate, Range and Income, on two weapon kinds,
 * each with a second Temp copy kept apart from the persistent one. GetUpgradeValueCurrentOf and
 * IncrementUpgradeValueOf take the same three-part key of stat, weapon kind and Temp flag. Both
 * resolve that key through a tuple switch onto one of sixteen fields, so a new stat needs cases in
 * both switches. Power is held as int while the other stats are float, so reads widen it and
 * increments truncate it. GetCurrentIncome adds the collection weapon's two Income fields, and the
 * lifecycle methods override TorsaraBehaviour.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x20000D2")]
public class UpgradeManager : TorsaraBehaviour
{
	/// <summary>
	/// Header groups the fields that follow under PlayerVFXData in the Unity Inspector; the index
	/// sits beside the constant count of 5 declared next.
	/// </summary>
	[Token(Token = "0x4000573")]
	[FieldOffset(Offset = "0x38")]
	[Header("PlayerVFXData")]
	public int player_Vfx_Index;

	/// <summary>
	/// As a const the value 5 is copied into any code that references it, so changing it needs that
	/// code rebuilt as well.
	/// </summary>
	[Token(Token = "0x4000574")]
	public const int player_Vfx_Count = 5;

	/// <summary>
	/// Exposed through GetNewHandUnlockFraction and SetNewHandUnlockFraction, which pass the value
	/// through unchanged with no clamping, so any bounds must be kept by callers.
	/// </summary>
	[Token(Token = "0x4000575")]
	[FieldOffset(Offset = "0x3C")]
	public float newHandUnlockFraction;

	[Token(Token = "0x4000576")]
	[FieldOffset(Offset = "0x40")]
	[Header("WeaponVFXData")]
	public int weapon_Collection_Vfx_Index;

	[Token(Token = "0x4000577")]
	[FieldOffset(Offset = "0x44")]
	public int weapon_Execution_Vfx_Index;

	[Token(Token = "0x4000578")]
	public const int weapon_Collection_Vfx_Count = 8;

	[Token(Token = "0x4000579")]
	public const int weapon_Execution_Vfx_Count = 6;

	/// <summary>
	/// Persistent collection-weapon bonuses; Power is int and the other three are float, which is
	/// why IncrementUpgradeValueOf casts only for Power.
	/// </summary>
	[Token(Token = "0x400057A")]
	[FieldOffset(Offset = "0x48")]
	[Header("CollectionData")]
	public int playerWeaponData_Collection_Added_Power;

	[Token(Token = "0x400057B")]
	[FieldOffset(Offset = "0x4C")]
	public float playerWeaponData_Collection_Added_FireRate;

	[Token(Token = "0x400057C")]
	[FieldOffset(Offset = "0x50")]
	public float playerWeaponData_Collection_Added_Range;

	[Token(Token = "0x400057D")]
	[FieldOffset(Offset = "0x54")]
	public float playerWeaponData_Collection_Added_Income;

	/// <summary>
	/// Space(20f) puts a 20-pixel gap before this set in the Inspector; these four are the ones
	/// chosen when the tempValue argument is true, and GetCurrentIncome adds the Temp Income to the
	/// persistent one.
	/// </summary>
	[Token(Token = "0x400057E")]
	[FieldOffset(Offset = "0x58")]
	[Space(20f)]
	public int playerWeaponData_Collection_Added_Power_Temp;

	[Token(Token = "0x400057F")]
	[FieldOffset(Offset = "0x5C")]
	public float playerWeaponData_Collection_Added_FireRate_Temp;

	[Token(Token = "0x4000580")]
	[FieldOffset(Offset = "0x60")]
	public float playerWeaponData_Collection_Added_Range_Temp;

	[Token(Token = "0x4000581")]
	[FieldOffset(Offset = "0x64")]
	public float playerWeaponData_Collection_Added_Income_Temp;

	/// <summary>
	/// Execution-weapon counterparts of the collection fields, selected by ExecutionWeapon in both
	/// switches; GetCurrentIncome does not read the Income field here.
	/// </summary>
	[Token(Token = "0x4000582")]
	[FieldOffset(Offset = "0x68")]
	[Header("ExecutionData")]
	public int playerWeaponData_Execution_Added_Power;

	[Token(Token = "0x4000583")]
	[FieldOffset(Offset = "0x6C")]
	public float playerWeaponData_Execution_Added_FireRate;

	[Token(Token = "0x4000584")]
	[FieldOffset(Offset = "0x70")]
	public float playerWeaponData_Execution_Added_Range;

	[Token(Token = "0x4000585")]
	[FieldOffset(Offset = "0x74")]
	public float playerWeaponData_Execution_Added_Income;

	/// <summary>
	/// Temp execution set, selected when tempValue is true.
	/// </summary>
	[Token(Token = "0x4000586")]
	[FieldOffset(Offset = "0x78")]
	[Space(20f)]
	public int playerWeaponData_Execution_Added_Power_Temp;

	[Token(Token = "0x4000587")]
	[FieldOffset(Offset = "0x7C")]
	public float playerWeaponData_Execution_Added_FireRate_Temp;

	[Token(Token = "0x4000588")]
	[FieldOffset(Offset = "0x80")]
	public float playerWeaponData_Execution_Added_Range_Temp;

	[Token(Token = "0x4000589")]
	[FieldOffset(Offset = "0x84")]
	public float playerWeaponData_Execution_Added_Income_Temp;

	[Token(Token = "0x400058A")]
	[FieldOffset(Offset = "0x88")]
	[Header("PlayerHandPrefabs")]
	public HandDataEvdarel[] handDatas;

	/// <summary>
	/// Inspector-set multipliers under the UiUpgradeLevelMultipliers header, one each for firerate,
	/// range and income; there is none for power.
	/// </summary>
	[Token(Token = "0x400058B")]
	[FieldOffset(Offset = "0x90")]
	[Header("UiUpgradeLevelMultipliers")]
	public float mulForFirerate;

	[Token(Token = "0x400058C")]
	[FieldOffset(Offset = "0x94")]
	public float mulForRange;

	[Token(Token = "0x400058D")]
	[FieldOffset(Offset = "0x98")]
	public float mulForIncome;

	[Token(Token = "0x6000495")]
	[Address(RVA = "0x1551F8C", Offset = "0x1551F8C", VA = "0x1551F8C", Slot = "5")]
	public override void Awake()
	{
	}

	[Address(RVA = "0x1551F94", Offset = "0x1551F94", VA = "0x1551F94", Slot = "28")]
	[Token(Token = "0x6000496")]
	public override void OnNone()
	{
	}

	[Address(RVA = "0x1552038", Offset = "0x1552038", VA = "0x1552038", Slot = "6")]
	[Token(Token = "0x6000497")]
	public override void Start()
	{
	}

	[Token(Token = "0x6000498")]
	[Address(RVA = "0x1552040", Offset = "0x1552040", VA = "0x1552040")]
	private void Update()
	{
	}

	[Token(Token = "0x6000499")]
	[Address(RVA = "0x15520C0", Offset = "0x15520C0", VA = "0x15520C0", Slot = "31")]
	public override void OnGameStart()
	{
	}

	[Address(RVA = "0x1552108", Offset = "0x1552108", VA = "0x1552108", Slot = "29")]
	[Token(Token = "0x600049A")]
	public override void OnGameDataLoad()
	{
	}

	[Address(RVA = "0x1552150", Offset = "0x1552150", VA = "0x1552150", Slot = "9")]
	[Token(Token = "0x600049B")]
	public override void OnDataChange()
	{
	}

	/// <summary>
	/// Maps the stat, weapon kind and Temp flag to one field and returns it as float; Power ints
	/// widen exactly while they stay within float's 24-bit integer precision. Example: (Range,
	/// ExecutionWeapon, true) returns playerWeaponData_Execution_Added_Range_Temp, while (Hand,
	/// CollectionWepaon, false) falls to the default and returns 0.
	/// </summary>
	[Token(Token = "0x600049C")]
	[Address(RVA = "0x1552158", Offset = "0x1552158", VA = "0x1552158")]
	public float GetUpgradeValueCurrentOf(UpgradeManager.UpgradeTypesEnum upgradeType, UpgradeManager.WeaponTypesEnum weaponType, bool tempValue = false)
	{
		// Switching on a value tuple lets each case name all three parts at once; case order does
		// not matter because no two constant patterns overlap.
		switch ((upgradeType, weaponType, tempValue))
		{
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				return playerWeaponData_Collection_Added_Power;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				return playerWeaponData_Collection_Added_Power_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				return playerWeaponData_Execution_Added_Power;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				return playerWeaponData_Execution_Added_Power_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				return playerWeaponData_Collection_Added_FireRate;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				return playerWeaponData_Collection_Added_FireRate_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				return playerWeaponData_Execution_Added_FireRate;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				return playerWeaponData_Execution_Added_FireRate_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				return playerWeaponData_Collection_Added_Range;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				return playerWeaponData_Collection_Added_Range_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				return playerWeaponData_Execution_Added_Range;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				return playerWeaponData_Execution_Added_Range_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				return playerWeaponData_Collection_Added_Income;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				return playerWeaponData_Collection_Added_Income_Temp;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				return playerWeaponData_Execution_Added_Income;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				return playerWeaponData_Execution_Added_Income_Temp;
			// Any key with None or Hand as the stat, or None as the weapon kind, lands here, so a
			// result of 0 cannot tell "no bonus" apart from "unsupported key".
			default:
				return 0f;
		}
	}

	/// <summary>
	/// Adds incrementValue to the same field the matching key selects in GetUpgradeValueCurrentOf;
	/// a negative value subtracts. There is no default case, so keys with None or Hand change
	/// nothing and raise no error.
	/// </summary>
	[Token(Token = "0x600049D")]
	[Address(RVA = "0x1552338", Offset = "0x1552338", VA = "0x1552338")]
	public void IncrementUpgradeValueOf(float incrementValue, UpgradeManager.UpgradeTypesEnum upgradeType, UpgradeManager.WeaponTypesEnum weaponType, bool tempValue = false)
	{
		switch ((upgradeType, weaponType, tempValue))
		{
			// The cast truncates toward zero before adding: an increment of 2.7 adds 2, -1.5 adds
			// -1, and 0.9 adds nothing, so fractional power gains are dropped rather than
			// accumulated.
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				playerWeaponData_Collection_Added_Power += (int)incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				playerWeaponData_Collection_Added_Power_Temp += (int)incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				playerWeaponData_Execution_Added_Power += (int)incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				playerWeaponData_Execution_Added_Power_Temp += (int)incrementValue;
				break;
			// Float stats take the full increment, so a FireRate of 1.0 plus 0.25 becomes 1.25.
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				playerWeaponData_Collection_Added_FireRate += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				playerWeaponData_Collection_Added_FireRate_Temp += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				playerWeaponData_Execution_Added_FireRate += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				playerWeaponData_Execution_Added_FireRate_Temp += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				playerWeaponData_Collection_Added_Range += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				playerWeaponData_Collection_Added_Range_Temp += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				playerWeaponData_Execution_Added_Range += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				playerWeaponData_Execution_Added_Range_Temp += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.CollectionWepaon, false):
				playerWeaponData_Collection_Added_Income += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.CollectionWepaon, true):
				playerWeaponData_Collection_Added_Income_Temp += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, false):
				playerWeaponData_Execution_Added_Income += incrementValue;
				break;
			case (UpgradeManager.UpgradeTypesEnum.Income, UpgradeManager.WeaponTypesEnum.ExecutionWeapon, true):
				playerWeaponData_Execution_Added_Income_Temp += incrementValue;
				break;
		}
	}

	[Token(Token = "0x600049E")]
	[Address(RVA = "0x15525EC", Offset = "0x15525EC", VA = "0x15525EC")]
	public float GetNewHandUnlockFraction()
	{
		return newHandUnlockFraction;
	}

	[Address(RVA = "0x1552608", Offset = "0x1552608", VA = "0x1552608")]
	[Token(Token = "0x600049F")]
	public void SetNewHandUnlockFraction(float value)
	{
		newHandUnlockFraction = value;
	}

	/// <summary>
	/// The income the collection weapon has gained, by upgrades and in this run.
	/// </summary>
	[Address(RVA = "0x1552644", Offset = "0x1552644", VA = "0x1552644")]
	[Token(Token = "0x60004A0")]
	public float GetCurrentIncome()
	{
		// With a persistent Income of 3 and a Temp Income of 1.5 this returns 4.5; the execution
		// weapon's Income fields are not counted.
		return playerWeaponData_Collection_Added_Income + playerWeaponData_Collection_Added_Income_Temp;
	}

	[Address(RVA = "0x15522F0", Offset = "0x15522F0", VA = "0x15522F0")]
	[Token(Token = "0x60004A1")]
	private void DataDisplayUpdate()
	{
	}

	[Token(Token = "0x60004A2")]
	[Address(RVA = "0x1552748", Offset = "0x1552748", VA = "0x1552748")]
	public UpgradeManager()
	{
	}

	/// <summary>
	/// Stat kinds; None has value 0, so an unset field of this type defaults to None, which both
	/// switches pass over.
	/// </summary>
	[Token(Token = "0x20000D3")]
	public enum UpgradeTypesEnum
	{
		[Token(Token = "0x400058F")]
		None,
		[Token(Token = "0x4000590")]
		Power,
		[Token(Token = "0x4000591")]
		Firerate,
		[Token(Token = "0x4000592")]
		Range,
		[Token(Token = "0x4000593")]
		Income,
		/// <summary>
		/// Hand has no matching field in either switch, so reads return 0 and increments are
		/// dropped.
		/// </summary>
		[Token(Token = "0x4000594")]
		Hand
	}

	/// <summary>
	/// Weapon kinds; None likewise matches no case in either switch.
	/// </summary>
	[Token(Token = "0x20000D4")]
	public enum WeaponTypesEnum
	{
		[Token(Token = "0x4000596")]
		None,
		[Token(Token = "0x4000597")]
		CollectionWepaon,
		[Token(Token = "0x4000598")]
		ExecutionWeapon
	}
}
