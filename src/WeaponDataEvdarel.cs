using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Per-weapon settings asset, created from the TorsaraTools/Inventory menu. New asset files are
/// named WeaponDataEvdarel.
/// </summary>
[Token(Token = "0x20000D6")]
[CreateAssetMenu(fileName = "WeaponDataEvdarel", menuName = "TorsaraTools/Inventory/WeaponDataEvdarel")]
public class WeaponDataEvdarel : ScriptableObject
{
	[Token(Token = "0x4000599")]
	[FieldOffset(Offset = "0x18")]
	public string weaponName;

	[Token(Token = "0x400059A")]
	[FieldOffset(Offset = "0x20")]
	public GameObject bulletPrefab;

	[Token(Token = "0x400059B")]
	[FieldOffset(Offset = "0x28")]
	public int power;

	[Token(Token = "0x400059C")]
	[FieldOffset(Offset = "0x2C")]
	public float fireRate;

	[Token(Token = "0x400059D")]
	[FieldOffset(Offset = "0x30")]
	public float range;

	public GameObject weaponObj;

	public float Durability;

	public Poms poms;

	/// <summary>
	/// Unity invokes Reset in the editor from the inspector's Reset command.
	/// </summary>
	[Address(RVA = "0x1552C18", Offset = "0x1552C18", VA = "0x1552C18")]
	[Token(Token = "0x60004A8")]
	public void Reset()
	{
	}

	[Address(RVA = "0x1552C1C", Offset = "0x1552C1C", VA = "0x1552C1C")]
	[Token(Token = "0x60004A9")]
	public WeaponDataEvdarel ExtractData()
	{
		return null;
	}

	/// <summary>
	/// What this weapon adds on top of the upgrades.
	/// </summary>
	[System.Serializable]
	public class Poms
	{
		public int playerWeaponData_Execution_Increase_Power;
	}
}
