using UnityEngine;

/// <summary>
/// Marks an object the player can collect.
/// </summary>
public class CollectibleObject : MonoBehaviour
{
}
