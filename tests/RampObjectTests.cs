/*
 * Tests RampObject hit handling and the behaviours built on it: range and speed gates that break
 * blocks and count down, and a treasure box that shows income, pays on death and shakes the
 * camera. Object makes a kinematic RampObject with its health set through reflection. Gate wires a
 * RampObject, text, a fill image and a list of block transforms into either gate type, and
 * Settings supplies the brick VFX prefab and reaction time. Most tests call Hit_Object and then
 * advance time with Engine.Run, because gate text and block animations change only after a delay.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RampObjectTests
{
    /// <summary>
    /// The Listener is made the parent of the objects and hears their hits and collection without
    /// calling Register.
    /// </summary>
    class Listener : TorsaraBehaviour
    {
        public readonly List<string> heard = new List<string>();
        public override void OnHitRampObject(RampObject o) => heard.Add("hit");
        public override void OnCollectRampObject(RampObject o) => heard.Add("collect");
    }

    static RampObject Object(Transform parent, int health, int shield = 0)
    {
        RampObject o = Scene.Make<RampObject>("Object", parent);
        o.Add<BoxCollider>();
        // objectHealth is private, so it is set by reflection. The field name must match exactly;
        // otherwise GetField returns null and the SetValue call throws.
        typeof(RampObject).GetField("objectHealth", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, health);
        o.hasShield = shield > 0;
        o.shieldHealth = shield;
        o.GetComponent<Rigidbody>().isKinematic = true;
        return o;
    }

    /// <summary>
    /// T is either gate type. count goes to both addSpeed and subtractSpeed, and blocks sets how
    /// many block transforms the gate holds.
    /// </summary>
    static T Gate<T>(int count, int blocks, int health = 20) where T : TorsaraBehaviour
    {
        T gate = Scene.Make<T>();
        RampObject o = Object(gate.transform, health);
        o.addSpeed = o.subtractSpeed = count;
        o.maxProgress = Scene.Make<Image>("Max", gate.transform);
        var list = new List<Transform>();
        for (int i = 0; i < blocks; i++) list.Add(new GameObject("Block" + i).transform);
        list.ForEach(b => b.SetParent(gate.transform, false));
        // dynamic lets the same field assignments work on both gate classes; a misspelt member
        // fails only at run time.
        dynamic g = gate;
        g.rampObject = o;
        g.textMesh = Scene.Make<TextMeshProUGUI>("Text", gate.transform);
        g.fillImage = Scene.Make<Image>("Fill", gate.transform);
        g.fillImage.fillAmount = 0f;
        g.remainingBlocks = list;
        return gate;
    }

    static void Settings()
    {
        TorsaraApplicationSettings settings = Scene.Make<TorsaraApplicationSettings>();
        settings.data.brickBreakingVfx = Engine.Prefab("Bricks");
        settings.data.playerReactionTime = 0.1f;
    }

    [Fact]
    public void ShieldThenHealthThenOneCollection()
    {
        Scene.New();
        Listener listener = Scene.Make<Listener>(), dropped = Scene.Make<Listener>();
        // o has health 3 and shield 2; moved has health 1 and starts at (1, 2, 3).
        RampObject o = Object(listener.transform, 3, 2), moved = Object(listener.transform, 1);
        moved.transform.position = new Vector3(1, 2, 3);
        o.Register(dropped);
        Scene.Load(2);
        // dropped is registered before load and removed after it, and must hear nothing.
        o.DeRegister(dropped);
        moved.transform.position = Vector3.zero;
        moved.Shift_Object(Vector3.up);
        moved.Shift_Object(Vector3.up);
        Engine.Run(0.2f);
        // After the reset to zero and two Shift_Object(Vector3.up) calls, 0.2 seconds later the
        // object sits at its pre-load position plus one unit up, (1, 3, 3), not at (0, 2, 0).
        Assert.Equal(new Vector3(1, 3, 3), moved.transform.position);
        moved.MakeCollectible();
        moved.Hit_Object(1);
        // Once the object is made collectible, a hit turns its collider into a trigger.
        Assert.True(moved.GetComponent<Collider>().isTrigger);

        o.Hit_Object(1);
        o.Hit_Object(1);
        // The first two hits use up the shield and leave health untouched.
        Assert.Equal(0, o.OBJECT_CURRENT_SHIELD);
        Assert.Equal(3, o.OBJECT_CURRENT_HELATH);
        for (int i = 0; i < 4; i++) o.Hit_Object(1);
        // Across both objects, the listener expects four hits and then a single collect, in that
        // order.
        Assert.Equal(new[] { "hit", "hit", "hit", "hit", "collect" }, listener.heard);
        Assert.Empty(dropped.heard);
    }

    static float Reddest(Image image, float seconds)
    {
        float least = 1f;
        // Samples the image's green channel once per 0.02-second frame. A low minimum shows the
        // colour lost its green during a flash.
        for (int i = 0; i < seconds / 0.02f; i++, Engine.Frame()) least = Mathf.Min(least, image.color.g);
        return least;
    }

    /// <summary>
    /// Each hit must add one brick to the backpack at once while the text stays the same. The new
    /// count is read only after 0.3 seconds.
    /// </summary>
    static List<string> HitThrice(RampObject o, Transform backpack, System.Func<string> text)
    {
        var counts = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            int bricks = backpack.childCount;
            string before = text();
            o.Hit_Object(1);
            Assert.Equal(bricks + 1, backpack.childCount);
            Assert.Equal(before, text());
            Engine.Run(0.3f);
            counts.Add(text());
        }
        return counts;
    }

    [Fact]
    public void RangeGateBreaksFrontBlocksThenFlashes()
    {
        Scene.New();
        Settings();
        var gate = Gate<Ramp_Range_Gate_Behaviour>(3, 4);
        var blocks = new List<Transform>(gate.remainingBlocks);
        Scene.Load(2);
        Assert.Equal("3", gate.textMesh.text);

        // Count 3 with four blocks: the text counts down 2, 1, 0, and the first three blocks are
        // flattened to y scale 0.
        Assert.Equal(new[] { "2", "1", "0" }, HitThrice(gate.rampObject, gate.backpack, () => gate.textMesh.text));
        Assert.All(blocks.GetRange(0, 3), b => Assert.Equal(0f, b.localScale.y));
        Assert.Equal(1f, gate.fillImage.fillAmount, 3);
        // The remaining block grows wider than 1.2 and is destroyed within another 0.2 seconds.
        Assert.True(blocks[3].localScale.x > 1.2f);
        Engine.Run(0.2f);
        Assert.False(blocks[3]);

        // A hit after the count reaches zero flashes maxProgress: its green drops below 0.05
        // within 0.4 seconds, and it is white again 0.3 seconds later.
        gate.rampObject.Hit_Object(1);
        Assert.True(Reddest(gate.rampObject.maxProgress, 0.4f) < 0.05f);
        Engine.Run(0.3f);
        Assert.Equal(Color.white, gate.rampObject.maxProgress.color);
    }

    [Fact]
    public void SpeedGateBreaksBackBlocksAndHidesTheRest()
    {
        Scene.New();
        Settings();
        var gate = Gate<Ramp_Speed_Gate_Behaviour>(3, 5);
        var blocks = new List<Transform>(gate.remainingBlocks);
        Scene.Load(2);

        Assert.Equal(new[] { "2", "1", "0" }, HitThrice(gate.rampObject, gate.backpack, () => gate.textMesh.text));
        // The speed gate breaks from the back: blocks 2 to 4 are flattened, then block 0 is
        // destroyed and block 1 is hidden with y scale 0.
        Assert.All(blocks.GetRange(2, 3), b => Assert.Equal(0f, b.localScale.y));
        Engine.Run(0.5f);
        Assert.False(blocks[0]);
        Assert.False(blocks[1].gameObject.activeSelf);
        Assert.Equal(0f, blocks[1].localScale.y);
    }

    [Fact]
    public void GatesWithABlockForEachCountCollapseTheLastOne()
    {
        Scene.New();
        Settings();
        var range = Gate<Ramp_Range_Gate_Behaviour>(2, 2);
        var speed = Gate<Ramp_Speed_Gate_Behaviour>(2, 2);
        // With one block per count, the range gate's last block is index 1 and the speed gate's is
        // index 0. Both must be destroyed without any exception being logged.
        Transform rangeLast = range.remainingBlocks[1], speedLast = speed.remainingBlocks[0];
        Scene.Load(2);
        for (int i = 0; i < 2; i++)
        {
            range.rampObject.Hit_Object(1);
            speed.rampObject.Hit_Object(1);
            Engine.Run(0.3f);
        }
        Assert.Equal(("0", "0"), (range.textMesh.text, speed.textMesh.text));
        Engine.Run(0.3f);
        Assert.False(rangeLast || speedLast);
        Assert.DoesNotContain(Scene.Log, message => message.Contains("Exception"));
    }

    [Fact]
    public void TreasureBoxShowsIncomePaysOnDeathAndShakesOnHits()
    {
        Scene.New();
        GameManager manager = Scene.Make<GameManager>();
        manager.cameraController = manager.Add<CameraController>();
        BuildingManage building = Scene.Make<BuildingManage>();
        building.progressVal = 50;
        building.moneyOnFactoryComplete = 100;
        TreasureBoxObj box = Scene.Make<TreasureBoxObj>();
        box.income = 10;
        box.rampObject = Object(box.transform, 5);
        box.textMesh = Scene.Make<TextMeshProUGUI>("Text", box.transform);
        box.waterVFX = Engine.Prefab("Water").transform;
        box.ChrstBreakParticle = Scene.Make<ParticleSystem>("Burst", box.transform);
        box.ChrstBreakParticle.playOnAwake = false;
        Scene.Load(2);
        // The shown values fit income × moneyOnFactoryComplete ÷ progressVal, with a K, M or B
        // suffix. For example, 10 × 100 ÷ 50 = 20, 10 × 100 ÷ 0.5 = 2000 shown as 2K, and 10 × 100
        // ÷ 40 = 25.
        Assert.Equal("20", box.textMesh.text);
        foreach (var (progress, shown) in new[] { (0.5f, "2K"), (0.0005f, "2M"), (0.0000005f, "2B"), (40f, "25") })
        {
            building.progressVal = progress;
            Engine.Frame();
            Assert.Equal(shown, box.textMesh.text);
        }

        // With followState at value 1, a hit emits five particles and changes followState to 2. In
        // justTarget, followState is left alone.
        manager.cameraController.followState = (CameraController.FollowState)1;
        box.rampObject.Hit_Object(1);
        Assert.Equal(5, box.ChrstBreakParticle.particleCount);
        Assert.Equal(2, (int)manager.cameraController.followState);
        manager.cameraController.followState = CameraController.FollowState.justTarget;
        box.rampObject.Hit_Object(1);
        Assert.Equal(CameraController.FollowState.justTarget, manager.cameraController.followState);

        // TreasureBoxDeath marks the box dead, spawns the water effect and pays
        // moneyOnFactoryComplete (100) to the building. The particles are playing from the next
        // frame.
        box.TreasureBoxDeath();
        Assert.True(box.isDead);
        Assert.NotNull(GameObject.Find("Water(Clone)"));
        Assert.Equal(100, building.money);
        Engine.Frame();
        Assert.True(box.ChrstBreakParticle.isPlaying);
        // The box still exists after 1.9 seconds and is destroyed by 2.0 seconds.
        Engine.Run(1.9f);
        Assert.True(box);
        Engine.Run(0.1f);
        Assert.False(box);
    }

    [Fact]
    public void GatesIgnoreOtherObjectsAndHitsAfterCollection()
    {
        Scene.New();
        Settings();
        var gate = Gate<Ramp_Range_Gate_Behaviour>(3, 4, 2);
        var other = Gate<Ramp_Speed_Gate_Behaviour>(3, 4);
        Scene.Load(2);
        // gate is registered on the other gate's object, yet hits on that object must not add
        // bricks to gate or remove its blocks.
        other.rampObject.Register(gate);

        other.rampObject.Hit_Object(1);
        Engine.Run(0.3f);
        Assert.Equal(0, gate.backpack.childCount);
        Assert.Equal(4, gate.remainingBlocks.Count);

        // With health 2, two hits collect the gate. A third hit adds no brick, leaving two bricks
        // and the text at 3 - 2 = 2.
        gate.rampObject.Hit_Object(1);
        gate.rampObject.Hit_Object(1);
        Assert.Contains("Ramp_Range_Gate_Behaviour Is Collected", Scene.Log);
        gate.rampObject.Hit_Object(1);
        Engine.Run(0.3f);
        Assert.Equal(2, gate.backpack.childCount);
        Assert.Equal("2", gate.textMesh.text);
    }
}
