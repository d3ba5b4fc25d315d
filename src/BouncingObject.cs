using UnityEngine;

/// <summary>
/// Marks a trigger that bounces the player back.
/// </summary>
public class BouncingObject : MonoBehaviour
{
}
