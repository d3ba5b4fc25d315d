/*
 * Tests how Ramp_Builder lays out ramp segments with objects supplied by RampsManager. Manager
 * registers two RampObject_Data entries, a two-column Columns layout and a Block wall, each tied
 * to a RampRules asset; Segment builds a RampSegment whose buildRules select one of them. The
 * builder starts from the starting ramp and places each later segment at the previous ramp's end z
 * plus its own initialEmptySpace. It also links nextRamp and copies colour, strength and layout
 * type into each ramp's Ramp_data.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RampBuildingTests
{
    // Ramp.Create_Ramp_Objects: two columns of spacing 10 in the 88.5 field leave three gaps.
    const float Gap = (88.5f - 20f) / 3f;
    /// <summary>
    /// Base is the basePosition of both data entries, and the expected positions below are offsets
    /// from it.
    /// </summary>
    static readonly Vector3 Base = new Vector3(1, 0, 2);

    /// <summary>
    /// Compares positions within a distance of 0.0001 and prints both vectors to five decimals on
    /// failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-4f, $"expected {expected.x:F5} {expected.y:F5} {expected.z:F5}, got {actual.x:F5} {actual.y:F5} {actual.z:F5}");

    static RampsManager Manager(RampRules columns, RampRules wall)
    {
        GameObject crate = Engine.Prefab("Crate");
        // The crate's RampObject has its Rigidbody made kinematic. The block gets a BoxCollider so
        // the wall test can check that it is disabled.
        crate.AddComponent<RampObject>().GetComponent<Rigidbody>().isKinematic = true;
        GameObject block = Engine.Prefab("Block");
        block.AddComponent<BoxCollider>();
        RampsManager manager = Scene.Make<RampsManager>();
        manager.blockPrefab = block;
        // The two entries use different colours and strengths (blue and 3, red and 9), so a test
        // can tell which entry a segment was built from.
        manager.rampObjectDatas = new List<RampObject_Data>
        {
            new RampObject_Data { rampRules = columns, rampObjectPrefab = crate, rampColumsMaker = Rampobjects_Maker.RampColums_Maker.Columns,
                shuffledColumns = new List<int> { 3 }, spacingBetweenObjects = new Vector3(10, 2, 2), columnsCount = new Vector3Int(2, 1, 1),
                basePosition = Base, rampColor = Color.blue, rampStrenth = 3 },
            new RampObject_Data { rampRules = wall, rampColumsMaker = Rampobjects_Maker.RampColums_Maker.Block,
                spacingBetweenObjects = new Vector3(10, 2, 3), columnsCount = new Vector3Int(2, 1, 1), basePosition = Base,
                rampColor = Color.red, rampStrenth = 9 }
        };
        return manager;
    }

    /// <summary>
    /// space sets initialEmptySpace, the gap left before this segment. createNewRampObject is true,
    /// so the segment is filled unless a test clears it.
    /// </summary>
    static RampSegment Segment(RampRules rules, bool starting = false, float space = 5)
    {
        RampSegment segment = Scene.Make<RampSegment>();
        Ramp ramp = segment.Add<Ramp>();
        ramp.rampRenderer = Scene.Make<MeshRenderer>("Body", segment.transform);
        ramp.collectorRenderer = Scene.Make<MeshRenderer>("Collector", segment.transform);
        ramp.initialEmptySpace = space;
        segment.ramp = ramp;
        segment.isStartingRamp = starting;
        segment.createNewRampObject = true;
        segment.buildRules = rules;
        return segment;
    }

    /// <summary>
    /// Creates the GameManager and the builder with the given segments, plus a player prefab whose
    /// position the builder sets.
    /// </summary>
    static Ramp_Builder Builder(params RampSegment[] segments)
    {
        Scene.Make<GameManager>();
        Ramp_Builder builder = Scene.Make<Ramp_Builder>();
        builder.rampSegments = new List<RampSegment>(segments);
        builder.playerPrefab = Engine.Prefab("Player");
        return builder;
    }

    [Fact]
    public void ColumnSegmentsFollowEachOtherFromTheStart()
    {
        Scene.New();
        RampRules rules = ScriptableObject.CreateInstance<RampRules>();
        Manager(rules, null);
        RampSegment first = Segment(rules, true), second = Segment(rules, false, 7);
        Ramp_Builder builder = Builder(first, second);
        Scene.Load();

        Ramp a = first.ramp, b = second.ramp;
        Assert.Same(a, builder.startingRamp);
        // Two columns by three rows give six objects, stored column by column at index column * 3
        // + row.
        Assert.Equal(6, a.ramp_Data.negetiveObject.Count);
        // With Gap at about 22.833, the columns sit at x -21.833 and 11.0 and the rows at y 1, 3.1
        // and 5.2, all at z 2.
        for (int column = 0; column < 2; column++)
            for (int row = 0; row < 3; row++)
                Near(new Vector3(Base.x - Gap + column * (Gap + 10), 1 + row * 2.1f, Base.z),
                    a.ramp_Data.negetiveObject[column * 3 + row].transform.position);
        // The end is taken from object 3 (shuffledColumns[0]): 3 rows plus one.
        Near(new Vector3(Base.x + 10, 1, Base.z + 4), a.Get_End_Position());
        // The second segment starts at the first ramp's end z of 6 plus its own initialEmptySpace
        // of 7, giving 13. Its first object then lies at 13 + 2 = 15.
        Assert.Equal(new Vector3(0, 0, Base.z + 4 + 7), second.transform.position);
        Assert.Equal(second.transform.position.z + Base.z, b.ramp_Data.negetiveObject[0].transform.position.z);
        Assert.Same(b, a.nextRamp);
        Assert.Null(b.nextRamp);
        // Colour, strength and layout type all come from the Columns entry.
        Assert.Equal(Color.blue, b.ramp_Data.ramp_Color);
        Assert.Equal(3, b.ramp_Data.strength);
        Assert.Equal(Rampobjects_Maker.RampColums_Maker.Columns, b.ramp_Data.rampColumsMaker);
        Assert.True(a.collectorRenderer.gameObject.activeSelf);
        Assert.Equal(new Vector2(20f / 10000, 2f / 10000), a.collectorRenderer.material.mainTextureScale);
        // The builder places the player prefab at (0, 2, 0).
        Assert.Equal(new Vector3(0, 2, 0), builder.playerPrefab.transform.position);
    }

    [Fact]
    public void BlockWallSegmentHoldsOneBlockAndHidesTheRamp()
    {
        Scene.New();
        RampRules wall = ScriptableObject.CreateInstance<RampRules>();
        Manager(null, wall);
        RampSegment segment = Segment(wall, true);
        Ramp_Builder builder = Builder();
        Scene.Load();
        // Here the segment joins the list only after load and is built by calling
        // Genarate_Editor_Ramp directly.
        builder.rampSegments.Add(segment);
        builder.Genarate_Editor_Ramp();

        Ramp_data data = segment.ramp.ramp_Data;
        GameObject block = Assert.Single(data.negetiveObject);
        // The wall spans both columns with their gaps, plus one: (22.833 + 10) * 2 + 1 gives a
        // width of about 66.667, with height 2 and depth 4.
        Near(new Vector3((Gap + 10) * 2 + 1, 2, 4), block.transform.localScale);
        // 3 / 2 is integer division, so the z offset is 1 - 0.2 = 0.8 and the expected position is
        // (1, 1, 2.8).
        Near(new Vector3(Base.x, 1, 3 / 2 - 0.2f + Base.z), block.transform.position);
        Assert.False(block.GetComponent<Collider>().enabled);
        // Again 3 / 2 is 1, so the end lies 1 - 0.3 + 1 = 1.7 beyond the block, at z 4.5.
        Near(block.transform.position + new Vector3(0, 0, 3 / 2 - 0.3f + 1), data.endPosition);
        // A block wall hides both ramp renderers, and the block's own collider is disabled.
        Assert.False(segment.ramp.collectorRenderer.gameObject.activeSelf);
        Assert.False(segment.ramp.rampRenderer.gameObject.activeSelf);
        Assert.Equal(9, data.strength);
        Assert.Equal(Rampobjects_Maker.RampColums_Maker.Block, data.rampColumsMaker);
    }

    [Fact]
    public void CollectorSegmentIsHandedToTheStoryAndKeptSegmentOnlyTakesData()
    {
        Scene.New();
        RampRules rules = ScriptableObject.CreateInstance<RampRules>();
        Manager(rules, null);
        RampSegment first = Segment(rules, true), kept = Segment(rules, false, 2), last = Segment(rules, false, 4);
        Collector collector = Scene.Make<Collector>("Collector", last.transform);
        collector.destinationPrefab = Engine.Prefab("Destination");
        last.ramp.rampCollector = collector;
        // The middle segment is flagged not to create objects.
        kept.createNewRampObject = false;
        Builder(first, kept, last);
        Scene.Load();

        // Not built: it lays nothing, keeps its own (unset) end and takes colour and strength.
        Assert.Equal(new Vector3(0, 0, Base.z + 4 + 2), kept.transform.position);
        Assert.Empty(kept.ramp.ramp_Data.negetiveObject);
        Assert.Equal(Color.blue, kept.ramp.ramp_Data.ramp_Color);
        Assert.Equal(3, kept.ramp.ramp_Data.strength);
        // The last segment sits at z 4: its initialEmptySpace of 4 is added to the kept segment's
        // end of zero.
        Assert.Equal(new Vector3(0, 0, 4), last.transform.position);
        // The collector is expected at (0, -1, -4), and the Destination copy under it at z 4 - 6 -
        // 4 = -6.
        Assert.Equal(new Vector3(0, -1, -4), collector.transform.position);
        Assert.Equal(collector.transform, collector.destinationPoint.parent);
        Assert.Equal("Destination(Clone)", collector.destinationPoint.name);
        Assert.Equal(new Vector3(0, 0, 4 - 6 - 4), collector.destinationPoint.position);
        // The collector segment lays no objects and, being last, has no nextRamp.
        Assert.Empty(last.ramp.ramp_Data.negetiveObject);
        Assert.Null(last.ramp.nextRamp);
    }
}
