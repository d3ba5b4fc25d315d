using UnityEngine;

/// <summary>
/// Asset describing one unlockable hand: its title, income, picture and outline.
/// </summary>
[CreateAssetMenu(fileName = "HandDataEvdarel", menuName = "TorsaraTools/Inventory/HandDataEvdarel")]
public class HandDataEvdarel : ScriptableObject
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
}
