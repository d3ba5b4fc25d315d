/*
 * Tests PlayerControllerCustom steering, its movement modes chosen from ramp names, bouncing,
 * resetting and weapon handling, plus the tool held by PlayerHandObj. Player builds the whole rig
 * under one GameObject: a PlayerBase with camera points and speed settings, a local movement
 * holder, and a weapon holder with both weapons switched off. It also adds the GameManager and
 * TargetFollower the rig expects in the scene. Tests drive input through Input.mousePosition,
 * Engine.Frame and Engine.Run, then read the Rigidbody, the transforms and the current mode.
 */
using UnityEngine;
using Xunit;
using Mode = PlayerControllerCustom.PlayerMovementMode;

public class PlayerTests
{
    static PlayerControllerCustom Player()
    {
        Scene.New();
        Scene.Make<GameManager>();
        Scene.Make<TargetFollower>("Camera");
        var player = Scene.Make<PlayerControllerCustom>("Player");
        player.Add<BoxCollider>();
        PlayerBase body = player.playerBase = player.Add<PlayerBase>();
        Scene.Make<Animator>("Body", player.transform);
        body.camera_Position_Point = Scene.Make<Transform>("CameraPoint", player.transform);
        body.camera_Position_Point.localPosition = new Vector3(0, 5, -10);
        body.camera_Look_Point = Scene.Make<Transform>("LookPoint", player.transform);
        body.Speed = 100;
        body.SpeedMultiplier = 2;
        // Two distance values with index 1 selected. The reset height of 7 checked later equals
        // DistanceValues[1].
        body.DistanceValues.AddRange(new[] { 3f, 7f });
        body.DistanceIndex = 1;
        player.playerLocalMovementHolder = Scene.Make<Transform>("Holder", player.transform);
        // The holder starts at local z 9 so the test can see Execution mode bring it back to zero.
        player.playerLocalMovementHolder.localPosition = new Vector3(0, 0, 9);
        player.weaponZRotHolder = Scene.Make<BoxCollider>("WeaponZ", player.playerLocalMovementHolder).gameObject;
        player.weaponExecutionCurrent = Scene.Make<ExecutionWeaponCustom>("Execution", player.weaponZRotHolder.transform);
        player.weaponCollectionCurrent = Scene.Make<CollectionWeaponCustom>("Collection", player.weaponZRotHolder.transform);
        // Both weapons start disabled and inactive, so any weapon seen active later was switched
        // on by a mode change.
        foreach (TorsaraBehaviour weapon in new TorsaraBehaviour[] { player.weaponExecutionCurrent, player.weaponCollectionCurrent })
        {
            weapon.enabled = false;
            weapon.gameObject.SetActive(false);
        }
        return player;
    }

    static Ramp MakeRamp(string name)
    {
        Ramp ramp = Scene.Make<Ramp>(name);
        // One MeshRenderer serves as both the ramp renderer and the collector renderer.
        ramp.rampRenderer = ramp.collectorRenderer = ramp.Add<MeshRenderer>();
        return ramp;
    }

    /// <summary>
    /// Moves the mouse by the same offset once per frame, so steering input builds up over several
    /// frames.
    /// </summary>
    static void MoveMouse(Vector3 by, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Input.mousePosition += by;
            Engine.Frame();
        }
    }

    [Fact]
    public void PlayerSteersSwitchesModesBouncesAndResets()
    {
        PlayerControllerCustom player = Player();
        Rigidbody rig = player.GetComponent<Rigidbody>();
        rig.useGravity = false;
        player.transform.position = new Vector3(3, 0, 0);
        Ramp execution = MakeRamp("ExecutionRamp_v1(Clone)"), collection = MakeRamp("CollectionRamp_v1(Clone)");
        Scene.Load();
        // Right after load, the camera follower sits exactly at the player's camera position
        // point.
        Assert.Equal(player.playerBase.camera_Position_Point.position, Object.FindObjectOfType<TargetFollower>().transform.position);

        player.EnablePlayerMovement();
        rig.velocity = new Vector3(0, 0, 5);
        // Ten frames of 10 pixels to the right must give a rightward velocity above 0.3. Meanwhile
        // the position stays at z 0 despite the forward velocity of 5 set above.
        MoveMouse(Vector3.right * 10, 10);
        Assert.True(rig.velocity.x > 0.3f);
        Assert.Equal(0, player.transform.position.z);
        // The weapon holder is expected to be rolled 90 degrees about z, checked to 3 decimal
        // places.
        Assert.Equal(90, player.weaponZRotHolder.transform.eulerAngles.z, 3);

        // The mode comes from the ramp's name: "ExecutionRamp_v1(Clone)" selects Execution, which
        // activates the execution weapon and recentres the holder.
        player.AssignPlayerFuntionsAtRampStart(execution);
        MoveMouse(Vector3.right * 10, 20);
        Assert.Equal(Mode.Execution, player.playerMovementModeCurrent);
        Assert.True(player.weaponExecutionCurrent.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, player.playerLocalMovementHolder.localPosition);
        Assert.Equal(0, player.transform.GetChild(0).position.x, 4);
        // The player started at x 3. After twenty more frames of rightward mouse movement in this
        // mode, it must sit within 0.05 of x 0.
        Assert.InRange(player.transform.position.x, 0, 0.05f);

        player.SetPlayerMovementModeTo(Mode.Collection);
        BouncingObject bouncer = Scene.Make<BouncingObject>();
        bouncer.transform.position = player.transform.position + Vector3.right * 0.5f;
        bouncer.Add<BoxCollider>().isTrigger = true;
        // The bouncer is a trigger half a unit to the right. In Collection mode, 0.04 seconds of
        // contact must push the player left and up.
        Engine.Run(0.04f);
        Assert.True(rig.velocity.x < -1 && rig.velocity.y > 1);

        // ResetPos places the player at (0, 7, 0). After that, mouse movement must leave the
        // velocity exactly as it was.
        player.ResetPos();
        Vector3 velocity = rig.velocity;
        Assert.Equal(new Vector3(0, 7, 0), player.transform.position);
        MoveMouse(Vector3.right * 10, 5);
        Assert.Equal(velocity, rig.velocity);

        // Holding mouse button 1 for a frame turns the boost on. EndRamp turns it off, even for a
        // ramp other than the one that started.
        Input.SetMouseButton(1, true);
        Engine.Frame();
        Assert.True(player.playerBase.playerInventory.Movebleinventory.IsBoostActiveded);
        GameManager.Ins.EndRamp(collection);
        Assert.False(player.playerBase.playerInventory.Movebleinventory.IsBoostActiveded);
    }

    /// <summary>
    /// The HandDataEvdarel is found by its "PlayerHandBase" tag. Its first weapon's prefab is
    /// copied into the hand point, and its income is followed until the level ends.
    /// </summary>
    [Fact]
    public void HandHoldsBobbingCopyOfFirstWeaponAndFollowsIncome()
    {
        Scene.New();
        GameManager manager = Scene.Make<GameManager>();
        Scene.Make<UpgradeManager>("UpgradeManager");
        HandDataEvdarel handData = Scene.Make<HandDataEvdarel>("PlayerHandBase");
        handData.tag = "PlayerHandBase";
        handData.income = 7;
        handData.weaponDataCollection = new[] { ScriptableObject.CreateInstance<WeaponDataEvdarel>() };
        // The prefab is put on layer 5 so the test can see the copy moved back to layer 0.
        GameObject tool = handData.weaponDataCollection[0].weaponObj = Engine.Prefab("Hammer");
        tool.layer = 5;
        PlayerHandObj hand = Scene.Make<PlayerHandObj>();
        hand.refPosForDummyHand = Scene.Make<Transform>("HandPoint", hand.transform);
        hand.refPosForDummyHand.position = new Vector3(1, 2, 3);
        Scene.Load();

        GameObject held = hand.dummyToolInHand;
        Assert.Same(handData, hand.handData);
        Assert.Same(Object.FindObjectOfType<UpgradeManager>(), hand.upgradeManager);
        Assert.Equal("Hammer(Clone)", held.name);
        Assert.Same(hand.refPosForDummyHand, held.transform.parent);
        Assert.Equal(0, held.layer);
        Assert.NotNull(held.GetComponent<KoiBobbing>());
        Assert.NotNull(held.GetComponent<KoiRotating>());
        Assert.Equal(7, hand.income);

        // A change to the data's income shows up in the hand within 0.7 seconds. By then the
        // bobbing and rotating components have raised and turned the copy.
        handData.income = 9;
        Engine.Run(0.7f);
        Assert.Equal(9, hand.income);
        Assert.True(held.transform.localPosition.y > 0.05f);
        Assert.NotEqual(Quaternion.identity, held.transform.localRotation);

        // Entering GameDataLoad replaces the copy: the old one is destroyed after a frame and a
        // single new child takes its place.
        manager.ChangeGameState(GameState.GameDataLoad);
        Engine.Frame();
        Assert.False(held);
        Assert.Equal(1, hand.refPosForDummyHand.childCount);
        Assert.NotSame(held, hand.dummyToolInHand);

        // After LevelCompleted the hand stops following income, so the new value 11 is ignored and
        // 9 remains.
        manager.LevelCompleted();
        handData.income = 11;
        Engine.Frame();
        Assert.Equal(9, hand.income);
    }

    [Fact]
    public void ModeRequestsBounceGuardsAndLevelEnd()
    {
        PlayerControllerCustom player = Player();
        Rigidbody rig = player.GetComponent<Rigidbody>();
        rig.useGravity = false;
        Ramp unknown = MakeRamp("ExecutionRamp_v2"), forging = MakeRamp("ForgingRamp_v1(Clone)");
        Scene.Load();

        // "ExecutionRamp_v2" matches no known name, so the mode stays None.
        // "ForgingRamp_v1(Clone)" selects Forging and also zeroes the velocity set just before.
        player.AssignPlayerFuntionsAtRampStart(unknown);
        Assert.Equal(Mode.None, player.playerMovementModeCurrent);
        rig.velocity = Vector3.one;
        player.AssignPlayerFuntionsAtRampStart(forging);
        Assert.Equal((Mode.Forging, Vector3.zero), (player.playerMovementModeCurrent, rig.velocity));

        // A bouncer at the player's own position has no effect in Execution mode, so the velocity
        // stays zero.
        player.SetPlayerMovementModeTo(Mode.Execution);
        Scene.Make<BouncingObject>().Add<BoxCollider>().isTrigger = true;
        Engine.Run(0.04f);
        Assert.Equal(Vector3.zero, rig.velocity);

        // Requesting Collection again while already in that mode does not reactivate a weapon that
        // was switched off by hand.
        player.SetPlayerMovementModeTo(Mode.Collection);
        player.weaponCollectionCurrent.gameObject.SetActive(false);
        player.SetPlayerMovementModeTo(Mode.Collection);
        Assert.False(player.weaponCollectionCurrent.gameObject.activeSelf);

        // Ending the level returns the mode to None and deactivates the execution weapon.
        player.LevelEndCallSucceed();
        Assert.Equal(Mode.None, player.playerMovementModeCurrent);
        Assert.False(player.weaponExecutionCurrent.gameObject.activeSelf);
        player.weaponExecutionCurrent.gameObject.SetActive(true);
        // HideAllWeaponsInHand deactivates the weapon again and also turns off the holder's
        // collider.
        player.HideAllWeaponsInHand();
        Assert.False(player.weaponZRotHolder.GetComponent<BoxCollider>().enabled);
        Assert.False(player.weaponExecutionCurrent.gameObject.activeSelf);
    }
}
