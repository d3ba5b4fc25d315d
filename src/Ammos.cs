using UnityEngine;

/// <summary>
/// The ammunition data in use: the scene's Ammos hands on its inspector data when it wakes.
/// </summary>
public class Ammos : MonoBehaviour
{
    public static BulletData ammoData = new BulletData();

    public BulletData bulletData;

    private void Awake()
    {
        ammoData = bulletData;
    }
}
