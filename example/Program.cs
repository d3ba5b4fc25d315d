// The host's part: builds in code the objects a scene would hold, sets their fields as an inspector
// would, loads the scene, runs frames and prints what the game does.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prints each game state and each ramp start it hears of. As a TorsaraBehaviour it gets the
/// manager's broadcasts while it is enabled. Its Start registers it with any RampObject among its
/// children, and it has none.
/// </summary>
class StateReporter : TorsaraBehaviour
{
    public override void OnGameInitializing() => Console.WriteLine("state: initializing");
    public override void OnGameDataLoad() => Console.WriteLine("state: data load");
    public override void OnGameStart() => Console.WriteLine("state: running");
    public override void OnGameOver() => Console.WriteLine("state: game over");
    public override void OnRampStart(Ramp ramp) => Console.WriteLine("ramp started: " + ramp.name);
}

static class Program
{
    /// <summary>
    /// Creates a named game object and returns its T. A component the object already has, such as
    /// its Transform, is reused rather than added twice. SetParent with false keeps the new
    /// object's local pose, so it sits at the parent's origin.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Builds one level entry. The RampSegment and its Ramp share one object, and the ramp's two
    /// renderers are children of it. The rules passed in later pick this segment's RampObject_Data,
    /// since RampsManager matches entries by the same RampRules instance.
    /// </summary>
    static RampSegment Segment(string name, RampRules rules, bool starting)
    {
        RampSegment segment = Make<RampSegment>(name);
        Ramp ramp = segment.gameObject.AddComponent<Ramp>();
        ramp.rampRenderer = Make<MeshRenderer>("RampBody", segment.transform);
        ramp.collectorRenderer = Make<MeshRenderer>("Collector", segment.transform);
        ramp.initialEmptySpace = 5;
        segment.ramp = ramp;
        segment.isStartingRamp = starting;
        segment.createNewRampObject = true;
        segment.buildRules = rules;
        return segment;
    }

    static void Main()
    {
        Engine.NewScene();

        GameManager gameManager = Make<GameManager>("GameManager");
        gameManager.upgradeManager = Make<UpgradeManager>("UpgradeManager");
        Make<MeltadorAnalytics>("Analytics");
        Make<StateReporter>("StateReporter");

        GameObject rampObjectPrefab = Engine.Prefab("Crate");
        rampObjectPrefab.AddComponent<RampObject>();
        rampObjectPrefab.AddComponent<BoxCollider>();
        GameObject blockPrefab = Engine.Prefab("BlockWall");
        blockPrefab.AddComponent<BoxCollider>();

        // Each RampRules instance is only a lookup key. GetRampObjectData returns the entry whose
        // rampRules is the same object, so columns finds the first entry and wall the second. A
        // rules object with no entry gives null.
        RampRules columns = ScriptableObject.CreateInstance<RampRules>();
        RampRules wall = ScriptableObject.CreateInstance<RampRules>();
        RampsManager rampsManager = Make<RampsManager>("RampsManager");
        rampsManager.blockPrefab = blockPrefab;
        // The wall entry sets no rampObjectPrefab. Block walls are instantiated from blockPrefab
        // through RampsManager.GetBlock.
        rampsManager.rampObjectDatas = new List<RampObject_Data>
        {
            new RampObject_Data
            {
                rampRules = columns, rampObjectPrefab = rampObjectPrefab, rampColumsMaker = Rampobjects_Maker.RampColums_Maker.Columns,
                shuffledColumns = new List<int> { 0 }, spacingBetweenObjects = new Vector3(10, 2, 2),
                columnsCount = new Vector3Int(2, 1, 1), rampColor = Color.blue, rampStrenth = 3
            },
            new RampObject_Data
            {
                rampRules = wall, rampColumsMaker = Rampobjects_Maker.RampColums_Maker.Block,
                shuffledColumns = new List<int> { 0 }, spacingBetweenObjects = new Vector3(10, 2, 2),
                columnsCount = new Vector3Int(2, 1, 1), rampColor = Color.red, rampStrenth = 9
            }
        };
        Ramp_Builder builder = Make<Ramp_Builder>("RampBuilder");
        builder.rampSegments = new List<RampSegment> { Segment("CollectionRamp_v1(Clone)", columns, true), Segment("WallRamp", wall, false) };

        // Every field is set before the scene loads, so the values are in place for each
        // component's Awake and Start. RampsManager and the other managers record their static
        // instances in Awake.
        Engine.LoadScene();
        Engine.Frame();

        // Read after one frame has run. negetiveObject holds the objects placed on each ramp.
        foreach (RampSegment segment in builder.rampSegments)
        {
            Ramp ramp = segment.ramp;
            Console.WriteLine($"ramp {ramp.name} at {segment.transform.position}: {ramp.ramp_Data.negetiveObject.Count} objects, " +
                $"ends at {ramp.Get_End_Position()}, strength {ramp.ramp_Data.strength}");
            foreach (GameObject placed in ramp.ramp_Data.negetiveObject)
                Console.WriteLine($"  {placed.name} at {placed.transform.position}");
        }

        // Run(1f) lets a second of game time pass on the started ramp before the level is
        // completed.
        gameManager.StartRamp(builder.startingRamp);
        Engine.Run(1f);
        gameManager.LevelCompleted();
    }
}
