using UnityEngine;

/// <summary>
/// Marks an enemy weapon: each one the execution weapon passes through costs it durability.
/// </summary>
public class EnemyWeaponObject : MonoBehaviour
{
}
