using UnityEngine;

/// <summary>
/// A set of building rules; the RampsManager keeps the ramp object data for each.
/// </summary>
public class RampRules : ScriptableObject
{
}
