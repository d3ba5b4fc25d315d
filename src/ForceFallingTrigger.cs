using UnityEngine;

/// <summary>
/// Marks an object forced to fall.
/// </summary>
public class ForceFallingTrigger : MonoBehaviour
{
}
