/*
 * Checks how GameManager passes game-state changes to every TorsaraBehaviour in a scene, how ramp
 * and income events reach only enabled behaviours, and how a second MeltadorAnalytics removes
 * itself. Each test clears the scene with Scene.New, creates components with Scene.Make, and only
 * then calls Scene.Load, so every object exists before the start sequence runs. Assertions then
 * read the strings each Recorder collected and the shared Scene.Log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameStartTests
{
    /// <summary>
    /// Records each callback it receives as a short string, so a test can compare the exact order
    /// of calls across several instances.
    /// </summary>
    class Recorder : TorsaraBehaviour
    {
        public readonly List<string> heard = new List<string>();
        public TorsaraManager distributedBy;

        /// <summary>
        /// Overridden with an empty body, so the base class's own enable code does not run for this
        /// recorder.
        /// </summary>
        public override void OnEnable() { }
        public override void OnGameInitializing() => heard.Add("init");
        public override void OnGameDataLoad() => heard.Add("load");
        public override void OnGameStart() => heard.Add("start");
        public override void OnChangeGameState(GameState gameState) => heard.Add("change " + gameState);
        public override void OnGameOver() => heard.Add("over");
        /// <summary>
        /// Keeps the manager that was passed in instead of logging a string, so the test can check
        /// the sender with Assert.Same.
        /// </summary>
        public override void OnSelfDistributionAction(TorsaraManager manager) => distributedBy = manager;
        public override void OnRampStart(Ramp ramp) => heard.Add("ramp start");
        public override void OnIncomeUpdate(Vector3 pos, float income) => heard.Add("income " + income);
    }

    [Fact]
    public void GameStatesReachEveryBehaviourInOrder()
    {
        Scene.New();
        GameManager manager = Scene.Make<GameManager>();
        Recorder first = Scene.Make<Recorder>(), second = Scene.Make<Recorder>();
        Scene.Make<MeltadorAnalytics>();
        Scene.Load();

        Assert.Equal("Note : TorsaraSupportAvailable", Scene.Log[0]);
        // The four start events, in the order a loaded scene is expected to deliver them. Both
        // recorders must match this list exactly, so a dropped or reordered step fails either
        // assertion.
        var started = new[] { "init", "load", "start", "change GameRunning" };
        Assert.Equal(started, first.heard);
        Assert.Equal(started, second.heard);
        Assert.Same(manager, first.distributedBy);
        Assert.Equal(GameState.GameRunning, manager.currentGameState);
        Assert.Contains("OnGameStart", Scene.Log);

        // After LevelCompleted, the fifth entry (index 4) must be the game-over callback, right
        // after the four start entries.
        manager.LevelCompleted();
        Assert.Equal("over", first.heard[4]);
        Assert.Equal(GameState.GameOver, manager.currentGameState);
        Assert.Contains("OnGameOver", Scene.Log);
    }

    [Fact]
    public void RampAndIncomeEventsReachEnabledBehavioursOnly()
    {
        Scene.New();
        GameManager manager = Scene.Make<GameManager>();
        Recorder enabled = Scene.Make<Recorder>(), disabled = Scene.Make<Recorder>();
        // This recorder is disabled before loading, so none of the ramp events checked below may
        // reach it.
        disabled.enabled = false;
        PlayerBase player = Scene.Make<PlayerBase>();
        Animator animator = Scene.Make<Animator>("Body", player.transform);
        Scene.Make<TargetFollower>();
        Ramp ramp = Scene.Make<Ramp>();
        ramp.rampRenderer = ramp.Add<MeshRenderer>();
        ramp.collectorRenderer = ramp.rampRenderer;
        Ramp heardByEvent = null;
        // OnRampStart is a static event, so this handler survives Scene.New. The test sets it back
        // to null at the end so later tests do not see it.
        GameManager.OnRampStart += r => heardByEvent = r;
        Scene.Load();
        // Made kinematic after load so the test can see EndRamp turn kinematics back off.
        player.GetComponent<Rigidbody>().isKinematic = true;
        // Mouse button 1 is held through a frame before the ramp starts. The boost is expected to
        // be active once StartRamp runs and inactive after EndRamp.
        Input.SetMouseButton(1, true);
        Engine.Frame();

        manager.StartRamp(ramp);
        manager.IncomeUpdate(Vector3.zero, 5);
        Assert.Same(ramp, manager.currentActiveRamp);
        Assert.Same(ramp, heardByEvent);
        Assert.Same(ramp, player.currentRamp);
        // GetRange(4, 2) skips the four start entries, so the ramp and income callbacks must be
        // the next two, in call order.
        Assert.Equal(new[] { "ramp start", "income 5" }, enabled.heard.GetRange(4, 2));
        Assert.DoesNotContain("ramp start", disabled.heard);
        Assert.True(player.playerInventory.Movebleinventory.IsBoostActiveded);

        manager.EndRamp(ramp);
        Assert.False(player.playerInventory.Movebleinventory.IsBoostActiveded);
        Assert.True(animator.GetBool("Empty"));
        Assert.False(player.GetComponent<Rigidbody>().isKinematic);
        GameManager.OnRampStart = null;
    }

    [Fact]
    public void SecondAnalyticsDestroysItsOwnObject()
    {
        Scene.New();
        Scene.Make<GameManager>();
        // The first analytics component made must keep the static Instance, and the start notice
        // must appear in the log only once.
        MeltadorAnalytics first = Scene.Make<MeltadorAnalytics>(), second = Scene.Make<MeltadorAnalytics>();
        Scene.Load();

        Assert.Same(first, MeltadorAnalytics.Instance);
        Assert.Single(Scene.Log, "OnGameStart");
        // Unity objects convert to false once destroyed, so these two lines check that only the
        // second object was removed.
        Assert.True(first.gameObject);
        Assert.False(second.gameObject);
    }
}
