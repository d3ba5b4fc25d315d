/*
 * Checks the sword pieces by wiring their components by hand and stepping the engine. It covers
 * three areas: mesh units are built and tapered as building progress rises, damage breaks parts
 * and kills the sword, and a mouse-driven strike cuts targets. StrikeScene fills the shared fields
 * for the two strike tests. Press holds the left button for a count of 0.02-second frames before
 * releasing it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SwordTests
{
    GameManager manager;
    ExecutionWeaponCustom weapon;
    SwordBrokenPartsManage parts;
    MeshCutterEvdarel cutter;
    Animator hand;
    BoxCollider target;
    SwordMeshUnitsAlignAndManage unit;
    /// <summary>
    /// Shared material given to the strike unit's mesh. The first strike test checks that emission
    /// is turned on for the copy made by SwordMeshBuildingGetReady and stays off on this one.
    /// </summary>
    readonly Material swordMaterial = new Material();

    /// <summary>
    /// Marker object at (0, y, z) for the quad position lists. Each loop gets two markers at z 0
    /// and 1, loop 0 at height 1 and loop 1 at height -1.
    /// </summary>
    static GameObject Point(float y, float z) => new GameObject { transform = { position = new Vector3(0, y, z) } };

    [Fact]
    public void BuildingChainsTaperedUnitsAndRecordsTheLength()
    {
        Scene.New();
        var building = Scene.Make<BuildingManage>();
        building.brokenStoneVisualManage = building.Add<BrokenStoneVisualManage>();
        var points = Scene.Make<PointAndTransformManage>("PointAndTransformManage_Instance");
        points.loop0QuadPositions = new List<GameObject> { Point(1, 0), Point(1, 1) };
        points.loop1QuadPositions = new List<GameObject> { Point(-1, 0), Point(-1, 1) };
        var sword = Scene.Make<MeshRenderer>("Sword");
        // The mesh spans z 0 to 12, which is the sword length the building manager records once
        // building stops.
        sword.Add<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(0, 0, 12) } };
        var builder = Scene.Make<SwordMeshUnitsAlignAndManage>("Builder", sword.transform);
        GameObject prefab = builder.swordMeshUnitPrefab = Engine.Prefab("Unit");
        new GameObject().transform.SetParent(prefab.transform);
        new GameObject().transform.SetParent(prefab.transform);
        foreach (var type in new[] { typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider), typeof(BoxColliderRelatedFun), typeof(SwordMeshUnit) })
            prefab.AddComponent(type);
        // Make<Transform> hands back the new object's own Transform, since every GameObject has
        // one, giving a follow point parented to the builder.
        builder.objToFollow = Scene.Make<Transform>("Follow", builder.transform).gameObject;
        Scene.Load();

        builder.EnableMeshBuilding();
        // Seven progress steps of one frame each. The test expects two units after the second step
        // and seven units in all after the last.
        foreach (float progress in new[] { 0.02f, 0.03f, 0.08f, 0.13f, 0.18f, 0.23f, 0.28f })
        {
            building.progressVal = progress;
            Engine.Frame();
            if (progress == 0.03f) Assert.Equal(2, builder.swordMeshUnits.Count);
        }
        var units = builder.swordMeshUnits;
        Assert.Equal(14, builder.objToFollow.transform.localPosition.z, 3);
        for (int i = 0; i < 6; i++)
        {
            Mesh mesh = units[i].GetComponent<MeshFilter>().mesh;
            // Each of the first six units links to the next one and carries a four-vertex quad
            // split into triangles 0,3,2 and 2,1,0.
            Assert.Equal((units[i + 1], 4, "0,3,2,2,1,0"), (units[i].swordMeshUnitNext, mesh.vertices.Length, string.Join(",", mesh.triangles)));
        }
        // Taper runs from 0.2 to 1.1 on the first unit and stays at 0.2 on the last.
        Assert.Equal((7, 0.2f, 1.1f, 0.2f, 0.2f), (units.Count, units[0].taperWodthfactorFrom, units[0].taperWodthfactorTo, units[6].taperWodthfactorFrom, units[6].taperWodthfactorTo));

        // After building stops, one frame is enough to record the length of 12, and no further
        // units are added.
        builder.DisableMeshBuilding();
        Engine.Frame();
        Assert.Equal((12f, 7), (building.swordLength, units.Count));

        // Unit 0 breaks away and unit 1 starts its fill. About a second later the broken unit is
        // dead, its collider is off and it has a Rigidbody, while unit 1's _Fill value reads 0.5.
        units[0].BreakAway();
        building.brokenStoneVisualManage.brokenRockMatProgress = -0.7f;
        units[1].MatFillStart();
        Engine.Run(1.02f);
        Assert.True(units[0].isDead && !units[0].GetComponent<BoxCollider>().enabled && units[0].GetComponent<Rigidbody>());
        Assert.Equal(0.5f, units[1].GetComponent<MeshRenderer>().material.GetFloat("_Fill"), 3);
    }

    [Fact]
    public void DamageBreaksTheFirstPartThenTheSwordDies()
    {
        Scene.New();
        (manager = Scene.Make<GameManager>()).enemyData.health = 700;
        // The sword hangs under a throwaway parent so its death can be seen detaching it. Its
        // trigger flag, its trail time of 2 and its disabled gravity are likewise checked for
        // changes on death.
        var sword = Scene.Make<SwordBrokenPartsManage>("Sword", new GameObject().transform);
        (sword.bc = sword.Add<BoxCollider>()).isTrigger = true;
        sword.Add<TrailRenderer>().time = 2;
        var body = sword.Add<Rigidbody>();
        body.useGravity = false;
        // There are three parts, but only the first gets a unit holder with four units; the others
        // are checked through their health.
        var systems = new SwordMeshBreakingSystem[3];
        for (int i = 0; i < 3; i++)
            systems[i] = Scene.Make<SwordMeshBreakingSystem>("Part", sword.transform);
        var holder = systems[0].swordMeshUnitsAlignAndManage = systems[0].Add<SwordMeshUnitsAlignAndManage>();
        for (int i = 0; i < 4; i++)
            holder.swordMeshUnits.Add(Scene.Make<MeshFilter>().Add<SwordMeshUnit>());
        Scene.Load();
        // About half a second after loading, every part is expected to have been given health 2.
        Engine.Run(0.52f);
        Assert.All(systems, p => Assert.Equal(2, p.swordHealthGiven));

        // One point of damage drops the first part's alive fraction to 0.75 after 0.5 s and to 0.5
        // after about another 0.5 s, matching two of its four units still active. The second part
        // keeps health 2.
        sword.DamageSwordBy(1);
        Engine.Run(0.5f);
        Assert.Equal(0.75f, systems[0].fractionAlive, 2);
        Engine.Run(0.52f);
        Assert.Equal(0.5f, systems[0].fractionAlive, 3);
        Assert.Equal(new[] { true, true, false, false }, holder.swordMeshUnits.Select(u => u.gameObject.activeSelf));
        Assert.Equal(2, systems[1].swordHealth);
        // That single hit already kills the sword: gravity comes on, the trigger goes off and the
        // trail time becomes 14. Its parent is also cleared, a ForceFallingTrigger is added and
        // the game is set to GameOver.
        Assert.Equal((true, true, false, 14f), (sword.isDead, body.useGravity, sword.bc.isTrigger, sword.tr.time));
        Assert.True(sword.transform.parent == null && sword.GetComponent<ForceFallingTrigger>());
        Assert.Equal(GameState.GameOver, manager.currentGameState);

        // Damage after death is still applied: the first part's fraction reaches 0 and the second
        // part's health falls from 2 to 1.
        sword.DamageSwordBy(1);
        Engine.Run(1.02f);
        sword.DamageSwordBy(1);
        Assert.Equal((0f, 1f), (systems[0].fractionAlive, systems[1].swordHealth));
    }

    /// <summary>
    /// Builds the strike setup: a weapon whose data gives power 3, range 50 and durability 3 plus
    /// upgrade values, a cutter, a hand animator, a broken-parts manager and one strike unit. With
    /// weaponTarget, the box at height 20 also carries an enemy WeaponBase whose unit holder has
    /// width 0.3 and length 7.
    /// </summary>
    void StrikeScene(bool weaponTarget)
    {
        Scene.New();
        manager = Scene.Make<GameManager>();
        Scene.Make<UpgradeManager>().playerWeaponData_Execution_Added_Power = 1;
        weapon = Scene.Make<ExecutionWeaponCustom>("Fire_Sword");
        var data = weapon.weaponDataForExecution = ScriptableObject.CreateInstance<WeaponDataEvdarel>();
        (data.power, data.range, data.Durability, data.poms.playerWeaponData_Execution_Increase_Power) = (3, 50, 3, 2);
        weapon.weaponDirection = new GameObject().transform;
        weapon.meshSensorToCutObj = Scene.Make<MeshSensorToCutObj>();
        weapon.meshCutterEvdarel = cutter = Scene.Make<MeshCutterEvdarel>();
        hand = Scene.Make<Animator>();
        (weapon.handAnimController = hand.Add<HandAnimController>()).handAnim = hand;
        weapon.swordBrokenPartsManage = parts = Scene.Make<TrailRenderer>().Add<SwordBrokenPartsManage>();
        parts.weaponDataEvdarel = ScriptableObject.CreateInstance<WeaponDataEvdarel>();
        parts.meshDestroyAnimation = Scene.Make<Animator>();
        unit = Scene.Make<SwordMeshUnitsAlignAndManage>("StrikeUnit", weapon.transform);
        unit.hitableMesh.Add(unit.Add<MeshRenderer>());
        unit.hitableMesh[0].material = swordMaterial;
        // The strike unit starts inactive; a strike is expected to switch it on.
        unit.gameObject.SetActive(false);
        weapon.swordMeshUnitsAlignAndManage = new[] { unit };
        Scene.Make<Ammos>().bulletData.bulletHitSound = Engine.Prefab("HitSound");
        target = Scene.Make<MeshRenderer>().Add<BoxCollider>();
        target.transform.position = new Vector3(0, 20, 0);
        if (weaponTarget)
        {
            var enemy = target.Add<WeaponBase>().swordMeshUnitsAlignAndManage = target.Add<SwordMeshUnitsAlignAndManage>();
            enemy.hitableMesh.Add(target.GetComponent<MeshRenderer>());
            (enemy.width, enemy.swordLength) = (0.3f, 7);
        }
        Scene.Load();
        // The first strike test expects power 6 once this has run, from base power 3 with the
        // upgrade values 1 and 2.
        manager.DataChange();
    }

    static void Press(int frames = 1)
    {
        // Input is held for frames × 0.02 seconds of engine time and then released, so each call
        // counts as one press.
        Input.SetMouseButton(0, true);
        Engine.Run(frames * 0.02f);
        Input.SetMouseButton(0, false);
    }

    [Fact]
    public void StrikeCutsAnEnemyWeaponAndEnemyWeaponsEndTheLevel()
    {
        StrikeScene(true);
        Assert.Equal((6, 50f, 3f, 3f), (weapon.power, weapon.range, weapon.weaponHealth, parts.weaponDataEvdarel.Durability));
        // Getting ready adds one more unit holder under the weapon. Its mesh material has emission
        // on, while the original unit and the shared material do not, so the change lands on a
        // copy.
        weapon.SwordMeshBuildingGetReady();
        var lit = weapon.GetComponentsInChildren<SwordMeshUnitsAlignAndManage>(true).Single(u => u != unit);
        Assert.True(lit.hitableMesh[0].material.IsKeywordEnabled("_EMISSION"));
        Assert.False(unit.hitableMesh[0].material.IsKeywordEnabled("_EMISSION") || swordMaterial.IsKeywordEnabled("_EMISSION"));

        // One press does several things: it animates the hand and points both the broken-parts
        // manager and the unit at the target's mesh. It also activates the unit for this weapon
        // and copies the enemy weapon's width and length. Finally it sets power scaling to the
        // weapon's power of 6, queues the target for cutting and spawns the hit sound.
        Press();
        Assert.True(hand.GetBool("AnimateHand"));
        Renderer targetMesh = target.GetComponent<MeshRenderer>();
        Assert.Equal((targetMesh, targetMesh), (parts.hitableMeshes.Single(), unit.hitableMesh.Single()));
        Assert.True(unit.gameObject.activeSelf && unit.weaponScript == weapon);
        Assert.Equal((0.3f, 7f, 6f), (unit.width, unit.swordLength, unit.powerScailing));
        Assert.Equal(new[] { target.gameObject }, cutter.meshObjsToCutList);
        Assert.NotNull(GameObject.Find("HitSound(Clone)"));

        Engine.Run(2.2f);
        // The unit must still exist, checked with Unity's object truth test, as well as be ready
        // to cut.
        Assert.True(unit && unit.isReadyForMeshCut);

        // A trigger collider with a kinematic body lets the weapon receive trigger contacts from
        // the enemy weapon objects made below.
        weapon.Add<BoxCollider>().isTrigger = true;
        weapon.Add<Rigidbody>().isKinematic = true;
        // Each new enemy weapon object lowers health by one from 3 after a frame, and GameOver is
        // expected just when health reaches 0.
        for (int i = 2; i >= 0; i--)
        {
            Scene.Make<BoxCollider>().Add<EnemyWeaponObject>();
            Engine.Frame();
            Assert.Equal((i, i == 0), (weapon.weaponHealth, manager.currentGameState == GameState.GameOver));
        }
    }

    [Fact]
    public void StrikeNeedsPowerPlaysHitsRemainingAndCutsOtherTargetsAfterTheMove()
    {
        StrikeScene(false);
        // With power 0, a press does not reach the raycast, so its message is never logged.
        weapon.power = 0;
        Press();
        Assert.DoesNotContain("Raycast Found", Scene.Log);

        weapon.power = 6;
        // Three hits remain, and a destroy target with one frozen piece at local x 1 is set. A
        // two-frame press leaves one hit, keeps the target and keeps the piece kinematic.
        parts.hitTimesRemaining = 3;
        parts.slashedParticles = Scene.Make<ParticleSystem>();
        DestroyTarget rock = parts.destroyTarget = Scene.Make<DestroyTarget>();
        var piece = Scene.Make<Rigidbody>("Piece", rock.transform);
        piece.transform.localPosition = Vector3.right;
        (piece.isKinematic, piece.useGravity) = (true, false);
        Press(2);
        Assert.Equal((1, rock, true), (parts.hitTimesRemaining, parts.destroyTarget, piece.isKinematic));
        // The next press clears the destroy target and frees the piece, which gets x velocity 15,
        // while hits stay at 1. The hand stops animating and the unit turns off.
        Press();
        Assert.Equal((1, null), (parts.hitTimesRemaining, parts.destroyTarget));
        Assert.Equal((false, 15f), (piece.isKinematic, piece.velocity.x));
        Assert.False(hand.GetBool("AnimateHand") || unit.gameObject.activeSelf);
        // Later presses find no destroy target and leave the hit count alone.
        Press(2);
        Assert.Equal((1, null), (parts.hitTimesRemaining, parts.destroyTarget));

        // A second inactive unit is put first in the list, hits are set to 0 and the fire rate to
        // 0.1 for the next strikes.
        var second = Scene.Make<SwordMeshUnitsAlignAndManage>("StrikeUnit", weapon.transform);
        second.gameObject.SetActive(false);
        weapon.swordMeshUnitsAlignAndManage = new[] { second, unit };
        // Counts objects carrying Unity's default name for a new GameObject, to see the pivot
        // objects made during the strike.
        int Pivots() => Object.FindObjectsOfType<Transform>().Count(t => t.name == "New Game Object");
        int pivots = Pivots();
        parts.hitTimesRemaining = 0;
        weapon.fireRate = 0.1f;
        Press(2);
        Assert.True(hand.GetBool("AnimateHand") && unit.gameObject.activeSelf && second.isReadyForMeshCut);
        // A nearer box at height 10, between the weapon at the origin and the first target, is
        // added while the strike goes on.
        var nearer = Scene.Make<MeshRenderer>("Nearer").Add<BoxCollider>();
        nearer.transform.position = new Vector3(0, 10, 0);
        // Five more frames leave the unit without its weapon and the second unit no longer ready.
        // Both meshes are recorded, two new pivots exist and the cut list is empty. 0.2 s later
        // both targets are queued, the far one first, and the unit has its weapon again.
        Press(5);
        Assert.True(unit.weaponScript == null && !second.isReadyForMeshCut);
        Assert.Equal((2, pivots + 2), (parts.hitableMeshes.Count, Pivots()));
        Assert.Empty(cutter.meshObjsToCutList);
        Engine.Run(0.2f);
        Assert.Equal(new[] { target.gameObject, nearer.gameObject }, cutter.meshObjsToCutList);
        Assert.Same(weapon, unit.weaponScript);
        // No message logged since this test's Scene.New may mention an exception.
        Assert.DoesNotContain(Scene.Log, message => message.Contains("Exception"));
    }
}
