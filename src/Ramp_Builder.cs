/*
 * Places the level's ramp segments in list order when the game initialises. Starting and empty
 * segments reuse the last position. Other segments are placed by StoryProcessor from the previous
 * ramp's end and their own empty space. Each segment is built, then becomes the previous ramp for
 * the next one. Finally the player prefab is put two units above the first segment.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ramp_Builder : TorsaraBehaviour
{
    public GameObject playerPrefab;
    public List<RampSegment> rampSegments;
    [HideInInspector]
    public Ramp startingRamp;
    private Vector3 lastPosition;
    Ramp previousRamp = null;
    public override void Awake()
    {
    }
    public override void Start()
    {
    }
    void Update()
    {
    }
    public override void OnGameInitializing()
    {
        Genarate_Editor_Ramp();
    }
    #region Generator Code

    #region Public Voids
    public void Genarate_Editor_Ramp()
    {
        Clear_Old();

        Vector3 newPosition = new Vector3(0,0,0);

        previousRamp = null;
        startingRamp = null; 
        
        foreach(RampSegment segment in rampSegments)
        {
            if (segment.noSegment || segment.isStartingRamp)
            {
                // lastPosition is a field, so it holds the value left by an earlier run until this
                // loop overwrites it.
                newPosition = lastPosition;
            }
            else
            {
                
                // This needs a previous ramp, so the first segment in the list must be a starting
                // or noSegment one.
                newPosition = StoryProcessor.Setup_Ramp_Space(segment.ramp.initialEmptySpace, previousRamp.Get_End_Position());
            }

            segment.transform.position = newPosition;

            Genarate_Ramp(segment);

            lastPosition = newPosition;

            previousRamp = segment.ramp;

            if (segment.isStartingRamp)
            {
                startingRamp = segment.ramp;
            }
        }

        if(rampSegments.Count!=0 && playerPrefab)
        {
            playerPrefab.transform.position = rampSegments[0].transform.position + new Vector3(0, 2 , 0);
        }
    }

    public void Genarate_Ramp(RampSegment buildSegment)
    {

        // A ramp with a collector skips Create_Ramp and Setup_Ramp_Data. StoryProcessor builds
        // from a point 6 units plus the empty space behind the segment; a segment at z = 40 with
        // space 4 starts at z = 30.
        if (buildSegment.ramp.rampCollector)
        {
            Vector3 startingPosition = buildSegment.transform.position + new Vector3(0, 0, -6f - buildSegment.ramp.initialEmptySpace);
            // A world position, not relative to the segment.
            buildSegment.ramp.rampCollector.transform.position = (new Vector3(0, -1, - buildSegment.ramp.initialEmptySpace));
            StoryProcessor.Generate_Prefect_Ramps(buildSegment.ramp.rampCollector, startingPosition);
            return;
        }

        if (buildSegment.createNewRampObject)
        {
            // previousRamp is still the earlier segment's ramp here, because the loop updates it
            // only after this call returns.
            buildSegment.ramp.Create_Ramp(buildSegment.transform.position, buildSegment.buildRules, previousRamp);
        }
        else
        {
            buildSegment.ramp.Setup_Ramp_Data(buildSegment.buildRules);
        }
    }

    #endregion

    #region Private Voids

    private void Clear_Old()
    {

    }

    #endregion
    #endregion
}
