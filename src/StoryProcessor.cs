using UnityEngine;

public static class StoryProcessor
{
    /// <summary>
    /// The start of the next ramp on the track: the empty space after the previous ramp's end.
    /// </summary>
    public static Vector3 Setup_Ramp_Space(float emptySpace, Vector3 previousEndPosition)
    {
        return new Vector3(0, 0, previousEndPosition.z + emptySpace);
    }

    /// <summary>
    /// Makes the collector's destination at the starting position.
    /// </summary>
    public static void Generate_Prefect_Ramps(Collector collector, Vector3 startingPosition)
    {
        collector.destinationPoint = Object.Instantiate(collector.destinationPrefab, startingPosition, Quaternion.identity, collector.transform).transform;
    }
}
