using UnityEngine;

/// <summary>
/// Component describing one unlockable hand: its title, income, picture and outline.
/// </summary>
public class HandDataEvdarel : MonoBehaviour
{
	public void Reset()
	{
	}

	public HandDataEvdarel ExtractData()
	{
		return null;
	}

	public string title;

	public float income;

	public Sprite handImage;

	public Sprite handImageOutline;

	public WeaponDataEvdarel[] weaponDataCollection;
}
