/*
 * Builds small scenes in code to check the rope, vine, swing, particle-effect, weapon and
 * demo-camera scripts. Each test calls Scene.New, adds objects with Scene.Make and sets their
 * fields, and only then calls Scene.Load before it calls the scripts or advances time with
 * Engine.Frame and Engine.Run. Two tests touch static state that outlives them:
 * Handheld.vibrations is compared against its value at the start of the test, and the
 * MoonEventExtensions.onMoonEvent handler is cleared at the end.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// The RopeUnit's rb, cj, capCol and visual point at parts of this same prefab. The rope tests
    /// check that each built unit points at its own components, which relies on instantiation
    /// sending references inside the copied hierarchy into the copy.
    /// </summary>
    static GameObject RopePrefab(string name)
    {
        GameObject prefab = Engine.Prefab(name), visual = new GameObject("Visual");
        visual.transform.SetParent(prefab.transform);
        RopeUnit unit = prefab.AddComponent<RopeUnit>();
        unit.rb = prefab.AddComponent<Rigidbody>();
        unit.cj = prefab.AddComponent<ConfigurableJoint>();
        unit.capCol = prefab.AddComponent<CapsuleCollider>();
        unit.visual = visual;
        return prefab;
    }

    static RopeEvdarel Rope(int steps)
    {
        RopeEvdarel rope = Scene.Make<RopeEvdarel>();
        (rope.ropeEndPrefab, rope.ropeUnitPrefab) = (RopePrefab("End"), RopePrefab("Unit"));
        (rope.steps, rope.radius, rope.length) = (steps, 0.2f, 0.8f);
        return rope;
    }

    /// <summary>
    /// Reads a non-public instance field by name through reflection. If no such field is found,
    /// GetField returns null and this call throws a NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    [Fact]
    public void RopeIsBuiltEvenlyJointedAndLockedAtBothEnds()
    {
        Scene.New();
        RopeEvdarel rope = Rope(5);
        Scene.Load();

        // Five units between z 0 and z 4. The expected positions z = i give a spacing of 4 / (5 −
        // 1) = 1, so the first and last units sit on the two end points.
        rope.CreateRopeFromTo(Vector3.zero, new Vector3(0, 0, 4));

        var units = rope.ropeUnits;
        Assert.Equal(5, units.Count);
        for (int i = 0; i < 5; i++)
        {
            RopeUnit u = units[i];
            Assert.Equal((rope.transform, new Vector3(0, 0, i)), (u.transform.parent, u.transform.position));
            Assert.Equal((u.GetComponent<Rigidbody>(), u.GetComponent<CapsuleCollider>()), (u.rb, u.capCol));
            Assert.Equal((0.2f, 0.8f), (u.capCol.radius, u.capCol.height));
            // The Visual child is expected at 0.4 in every axis, which is 2 × the rope radius of
            // 0.2.
            Assert.Equal(Vector3.one * 0.4f, u.transform.GetChild(0).localScale);
            if (i > 0 && i < 4) Assert.Same(units[i - 1].rb, u.cj.connectedBody);
        }
        // Both end units have a joint with no connected body and locked motion. The last unit also
        // carries a second joint whose connected body is unit 3.
        Assert.Equal((null, ConfigurableJointMotion.Locked), (units[0].cj.connectedBody, units[0].cj.xMotion));
        Assert.Equal((null, ConfigurableJointMotion.Locked), (units[4].cj.connectedBody, units[4].cj.zMotion));
        var link = units[4].GetComponents<ConfigurableJoint>()[1];
        Assert.Equal((units[3].rb, ConfigurableJointMotion.Locked), (link.connectedBody, link.yMotion));
    }

    [Fact]
    public void RopeScalesWithItsXScaleAndBuildsFromRefsOrAlongZ()
    {
        Scene.New();
        RopeEvdarel rope = Rope(3);
        // An x scale of 2 doubles the unit capsule: the radius becomes 0.2 × 2 = 0.4 and the
        // height 0.8 × 2 = 1.6, as checked below.
        rope.transform.localScale = new Vector3(2, 1, 1);
        GameObject tail = new GameObject("Tail");
        tail.transform.position = new Vector3(0, 4, 0);
        Scene.Load();

        // Root stays at the origin and the tail is at (0, 4, 0), so with three units the middle
        // one is expected halfway, at (0, 2, 0).
        rope.SetRootAndTail(new GameObject("Root"), tail);
        rope.CreateRopeAsRootTailRef();
        RopeUnit middle = rope.ropeUnits[1];
        Assert.Equal(new Vector3(0, 2, 0), middle.transform.position);
        Assert.Equal((0.4f, 1.6f), (middle.capCol.radius, middle.capCol.height));

        rope.CreatRope();
        middle = rope.ropeUnits[1];
        Assert.Equal(new Vector3(0, 0, 0.78f), middle.transform.position);
        Assert.Equal(0.2f, middle.capCol.radius);

        middle.InitializeRopeUnit(isRoot: true);
        Assert.Equal(new Vector3(2, 0.5f, 2), middle.visual.transform.localScale);
        Assert.Equal(ConfigurableJointMotion.Locked, middle.cj.xMotion);
    }

    [Fact]
    public void VineRingsBendAndNormalsAreWrittenPerRingPair()
    {
        Scene.New();
        HexOfVine hex = Scene.Make<HexOfVine>();
        for (int i = 0; i < 2; i++)
        {
            HexUnitVertexHolder h = Scene.Make<HexUnitVertexHolder>("Holder", hex.transform);
            h.vertexHolder = Scene.Make<Transform>("Vertex", h.transform).gameObject;
            h.vertexHolder.transform.localPosition = new Vector3(i, 1, 0);
            hex.hexUnitVertexHolders.Add(h);
        }
        VineMeshGenerator vine = Scene.Make<VineMeshGenerator>();
        Scene.Load();

        // With radius 2 and offset 3, each vertex keeps its x and is expected at y = sin(0.5) × 2
        // ≈ 0.959 and z = 3.
        hex.SetHexRadiusTo(2);
        hex.SetHexAtOffset(3);
        for (int i = 0; i < 2; i++)
            Assert.Equal(new Vector3(i, Mathf.Sin(0.5f) * 2, 3), hex.hexUnitVertexHolders[i].vertexHolder.transform.localPosition);

        for (int r = 0; r < 2; r++)
        {
            var ring = new VineMeshGenerator.HexPosesIntoVertices { hexVerts = new List<Vector3>(), hexVertsIndices = new List<int>() };
            // Twelve points at 60° steps go round the ring twice, so points k and k + 6 share a
            // direction. Ring r uses mesh indices 12r to 12r + 11, and the 24-vertex mesh covers
            // both rings.
            for (int k = 0; k < 12; k++)
            {
                ring.hexVerts.Add(Quaternion.Euler(0, 0, k * 60) * new Vector3(1, 0, r));
                ring.hexVertsIndices.Add(r * 12 + k);
            }
            ring.SetTheVerticesForAverageNormalFromInside();
            vine.hexPosesIntoVertices.Add(ring);
        }
        // The first ring pairs points 0 and 7, which lie at 0° and 420° = 60°. Their averaged
        // direction is 30°, that is (cos 30°, sin 30°, 0) ≈ (0.866, 0.5, 0), the outward vector
        // expected for vertex 0 of each ring.
        Assert.Equal(new Vector2Int(0, 7), vine.hexPosesIntoVertices[0].vertexIndicesToAverageNormal);
        vine.CorrectAverageNormalsFromHexVertices(new Mesh { vertices = new Vector3[24] });

        var outward = new Vector3(0.8660254f, 0.5f, 0);
        Assert.True((vine.vineNormals[0] - outward).magnitude + (vine.vineNormals[12] - outward).magnitude < 1e-4f);
        Assert.Equal(Vector3.zero, vine.vineNormals[1]);
    }

    [Fact]
    public void SwingVibratesOnceAndFollowsItsCurves()
    {
        Scene.New();
        SwingWithSinCurve swing = Scene.Make<SwingWithSinCurve>();
        // Intensity stays at 1, and the sine curve rises linearly from 0 at time 0 to 1 at time 2,
        // over two loops, with a 40° maximum on z.
        swing.intensityAc = AnimationCurve.Constant(0, 1, 1);
        swing.sinAc = AnimationCurve.Linear(0, 0, 2, 1);
        swing.sinLoops = 2;
        swing.swingMaxAngle = new Vector3(0, 0, 40);
        Scene.Load();
        // Handheld.vibrations is a static counter that other tests may already have raised, so
        // counts are checked relative to this value.
        int vibrations = Handheld.vibrations;

        swing.SwingStart(1);
        Engine.Run(0.5f);
        // A second start 0.5 s into the swing must not vibrate again. At that moment the z angle
        // is expected to be 20°, half of the 40° maximum, and 40° after 1.1 s in all.
        swing.SwingStart(1);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.Equal(20, swing.transform.eulerAngles.z, 1);
        Engine.Run(0.6f);
        Assert.Equal(40, swing.transform.eulerAngles.z, 1);
        swing.SwingStart(1);
        Assert.Equal(vibrations + 2, Handheld.vibrations);
    }

    [Fact]
    public void SpentEffectsRemoveThemselvesAndDollarsBurstAtThePoint()
    {
        Scene.New();
        CFX_AutoDestructShuriken destroyed = Scene.Make<CFX_AutoDestructShuriken>(), deactivated = Scene.Make<CFX_AutoDestructShuriken>();
        deactivated.OnlyDeactivate = true;
        PickARandomVisual pick = Scene.Make<PickARandomVisual>();
        pick.visualObjs = new GameObject[3];
        // Three inactive visuals; with pickDefinedOne set and index 2, one frame is expected to
        // activate only the third.
        for (int i = 0; i < 3; i++) (pick.visualObjs[i] = new GameObject("Visual" + i)).SetActive(false);
        pick.pickDefinedOne = true;
        pick.index = 2;
        UiParticlesControllerEvdarel dollars = Scene.Make<UiParticlesControllerEvdarel>();
        dollars.uiParticleSystemDollars = Scene.Make<UiParticleSystem>("Dollars");
        Scene.Load();
        Engine.Frame();

        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(pick.visualObjs, v => v.activeSelf));
        UiParticlesControllerEvdarel.instance.PlayDollarParticle(new Vector3(1, 2, 0));
        Assert.Equal(new Vector3(1, 2, 0), dollars.uiParticleSystemDollars.transform.position);
        Assert.Equal(50, dollars.uiParticleSystemDollars.GetComponent<ParticleSystem>().particleCount);

        // Both effects are still present after 4.8 s and gone after 5.6 s. The plain one is
        // destroyed, so its GameObject tests false, while the OnlyDeactivate one is only
        // deactivated.
        Engine.Run(4.8f);
        Assert.True(destroyed.gameObject && deactivated.gameObject.activeSelf);
        Engine.Run(0.8f);
        Assert.False(destroyed.gameObject);
        Assert.False(deactivated.gameObject.activeSelf);
    }

    [Fact]
    public void WeaponFireSwitchAndFireEvent()
    {
        Scene.New();
        Weapon weapon = Scene.Make<Weapon>();
        Animator anim = Scene.Make<Animator>();
        Transform direction = Scene.Make<Transform>("Direction");
        Scene.Load();
        var heard = new List<(GameObject, string, object)>();
        // onMoonEvent is static, so the handler is cleared at the end to keep it from collecting
        // other tests' events.
        MoonEventExtensions.onMoonEvent += (g, n, d) => heard.Add((g, n, d));

        Assert.Same(weapon.GetComponent<CollectibleObject>(), weapon.collectableObject);
        weapon.FireOn(1 << 8, anim, direction);
        Assert.Equal((true, 1 << 8), (weapon.fireIsOn, weapon.layerMask.value));
        Assert.Equal((anim, direction), (Field<Animator>(weapon, "anim"), Field<Transform>(weapon, "directionPoint")));
        weapon.FireOFF();
        Assert.False(weapon.fireIsOn);
        // Fire is expected to raise exactly one Weapon/Fire event with null data, even after
        // FireOFF.
        weapon.Fire();
        Assert.Equal(new[] { (weapon.gameObject, "Weapon/Fire", (object)null) }, heard);
        // Calling FireOn with only a mask is expected to keep the stored animator but clear the
        // direction point.
        weapon.FireOn(1 << 9);
        Assert.Equal((anim, null), (Field<Animator>(weapon, "anim"), Field<Transform>(weapon, "directionPoint")));
        MoonEventExtensions.onMoonEvent = null;
    }

    [Fact]
    public void EffectsLiveWhileChildrenDoAndCameraOrbitsOnRightDrag()
    {
        Scene.New();
        CFX_Demo_RotateCamera cam = Scene.Make<CFX_Demo_RotateCamera>();
        cam.transform.position = new Vector3(0, 0, -10);
        cam.rotationCenter = new GameObject("Center").transform;
        // The effect's own system lasts 0.2 s and its Sparks child lasts 2 s. It is expected to be
        // alive after 1 s and gone after 2.5 s, lasting as long as its longest system.
        CFX_AutoDestructShuriken effect = Scene.Make<CFX_AutoDestructShuriken>();
        var main = effect.GetComponent<ParticleSystem>().main;
        main.duration = 0.2f;
        main = Scene.Make<ParticleSystem>("Sparks", effect.transform).main;
        main.duration = 2;
        CFX_AutodestructWhenNoChildren holder = Scene.Make<CFX_AutodestructWhenNoChildren>();
        GameObject kid = Scene.Make<Transform>("Kid", holder.transform).gameObject;
        CFX_ShurikenThreadFix fix = Scene.Make<CFX_ShurikenThreadFix>();
        // Only the system set to Custom simulation space is expected to get the fix's transform as
        // its custom space; the local one keeps null.
        ParticleSystem custom = Scene.Make<ParticleSystem>("C", fix.transform), local = Scene.Make<ParticleSystem>("L", fix.transform);
        main = custom.main;
        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
        Scene.Load();
        Engine.Run(1);

        Assert.True(effect.gameObject && holder.gameObject);
        Assert.Same(fix.transform, custom.main.customSimulationSpace);
        Assert.Null(local.main.customSimulationSpace);
        Object.Destroy(kid);
        Engine.Run(1.5f);
        Assert.False(effect.gameObject || holder.gameObject);

        // The axis stays at 3 through both 0.1 s runs, and the right button (index 1) is held only
        // during the first run.
        Input.SetAxis("Mouse X", 3);
        Input.SetMouseButton(1, true);
        Engine.Run(0.1f);
        Input.SetMouseButton(1, false);
        Engine.Run(0.1f);
        // The expected x is −10 × sin 75° ≈ −9.659. The next check, position + forward × 10 ≈ 0,
        // means the camera is 10 units from the origin centre and faces it, so it has orbited 75°
        // about that centre.
        Assert.Equal(-10 * Mathf.Sin(75 * Mathf.Deg2Rad), cam.transform.position.x, 3);
        Assert.True((cam.transform.position + cam.transform.forward * 10).magnitude < 1e-4f);
    }
}
