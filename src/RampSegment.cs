using UnityEngine;

/// <summary>
/// One entry of the level: the ramp to place and how to build it.
/// </summary>
public class RampSegment : MonoBehaviour
{
    public Ramp ramp;
    public bool noSegment;
    public bool isStartingRamp;
    public bool createNewRampObject;
    public RampRules buildRules;
}
