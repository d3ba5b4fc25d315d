/*
 * Checks the timed transition components by stepping the engine in 0.02-second frames. The
 * components under test are a runtime transition that reports progress from 0 to 1, transforms and
 * UI objects that move, turn, scale or fade toward set values, a curve-driven scale animation and
 * a delayed event that can be shut down. Results are read as positions, scales, alpha values and
 * callback counts.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using Ui = UiObjScriptedTransition.UiObjTransitionsEnum;

public class TransitionTests
{
    /// <summary>
    /// Steps frames until done returns true, stopping at 200 so a finish that never comes fails an
    /// assertion instead of looping forever. Returns the number of frames taken.
    /// </summary>
    static int FramesUntil(System.Func<bool> done)
    {
        int frames = 0;
        while (!done() && frames < 200) { Engine.Frame(); frames++; }
        return frames;
    }

    [Fact]
    public void TransitionRunsFromZeroToOneAtItsSpeed()
    {
        Scene.New();
        var transition = Scene.Make<TransitionFromToRuntime>();
        Scene.Load();
        var values = new List<float>();
        int starts = 0, finishes = 0;

        // At speed 2 the transition should end after 0.5 s, so the finish is expected within 25 to
        // 29 frames. The extra second then checks that start and finish fire once each and that
        // progress rises strictly to exactly 1.
        transition.StartTransitionWithActions(() => starts++, values.Add, () => finishes++, 2);
        int frames = FramesUntil(() => finishes > 0);
        Engine.Run(1);

        Assert.InRange(frames * 0.02f, 0.5f, 0.58f);
        Assert.Equal(1, starts);
        Assert.Equal(1, finishes);
        Assert.True(values[0] > 0);
        for (int i = 1; i < values.Count; i++) Assert.True(values[i] > values[i - 1]);
        Assert.Equal(1f, values[values.Count - 1]);

        int count = values.Count;
        // Restarting with a no-op progress callback must stop the first list from growing. A
        // second transition started with 0.3 has not finished after 0.2 s but has by 0.4 s.
        transition.StartTransitionWithActions(null, _ => { }, null, 2);
        var fresh = Scene.Make<TransitionFromToRuntime>();
        fresh.StartTransition(null, null, () => finishes++, 0.3f);
        Engine.Run(0.2f);
        Assert.Equal((count, 1), (values.Count, finishes));
        Engine.Run(0.2f);
        Assert.Equal(2, finishes);
    }

    [Fact]
    public void TransformMovesToItsTargetAndScalesToTheValuesSet()
    {
        Scene.New();
        var holder = new GameObject("Holder");
        var mover = Scene.Make<TransformsUpdateAsDefined>("Mover", holder.transform);
        var target = new GameObject("Target");
        target.transform.position = new Vector3(10, 5, 0);
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The mover sits under Holder and moves its own object toward Target's position and
        // rotation, scaling to 3 along a flat curve of 1.
        mover.objToTransition = mover.gameObject;
        mover.targetGo = target;
        mover.posTransMode = TransformsUpdateAsDefined.TransformUpdateMode.AsTargetObj;
        mover.rotTransMode = TransformsUpdateAsDefined.TransformUpdateMode.AsTargetObj;
        mover.scaleTransMode = TransformsUpdateAsDefined.ScaleUpdateMode.AsValuesDefined;
        mover.toScaleAssigned = new Vector3(3, 3, 3);
        mover.transitionCurve = AnimationCurve.Constant(0, 1, 1);
        int starts = 0, finishes = 0;
        mover.eventsAtStart = new UnityEvent();
        mover.eventsAtStart.AddListener(() => starts++);
        mover.eventsAtFinish = new UnityEvent();
        mover.eventsAtFinish.AddListener(() => finishes++);
        Scene.Load();

        // Partway through, the mover has left its parent and sits between x 0 and 10. Two seconds
        // in all bring it exactly onto the target, with scale 3, heading 90 and one start and one
        // finish event.
        mover.TransitionStart(0.1f);
        Engine.Run(0.5f);
        Assert.Null(mover.transform.parent);
        Assert.InRange(mover.transform.position.x, 0.1f, 9.9f);
        Engine.Run(1.5f);

        Assert.Equal(target.transform.position, mover.transform.position);
        Assert.Equal(new Vector3(3, 3, 3), mover.transform.localScale);
        Assert.Equal(90f, mover.transform.eulerAngles.y, 2);
        Assert.Equal((1, 1), (starts, finishes));

        var holderTarget = new GameObject("NewParent");
        mover.rotTransMode = TransformsUpdateAsDefined.TransformUpdateMode.AsValuesDefined;
        mover.toRotAssigned = new Vector3(0, 45, 0);
        mover.addedScaleCurve = AnimationCurve.Constant(0, 1, 1);
        // The second run takes a new parent and a fixed local rotation of 45. DOKill reports the
        // one tween running on the transform, yet the mover still ends under the new parent at 45
        // degrees.
        mover.TransitionStart(0, holderTarget, false);
        Engine.Run(0.3f);
        Assert.Equal(1, mover.transform.DOKill());
        Engine.Run(3);
        Assert.Same(holderTarget.transform, mover.transform.parent);
        Assert.Equal(45f, mover.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void TransformTurnsFromItsOwnRotationInPlaceAndAlignsToItsPath()
    {
        Scene.New();
        var holder = new GameObject("Holder");
        holder.transform.position = new Vector3(5, 0, 0);
        var turner = Scene.Make<TransformsUpdateAsDefined>("Turner", holder.transform);
        // Holder at x 5 and local x 1 put the turner at world x 6. With only the rotation mode
        // set, it must stay there while turning from 30 to 90 degrees, a little past 30 after 0.1
        // s.
        turner.transform.localPosition = new Vector3(1, 0, 0);
        turner.transform.localEulerAngles = new Vector3(0, 30, 0);
        turner.objToTransition = turner.gameObject;
        turner.rotTransMode = TransformsUpdateAsDefined.TransformUpdateMode.AsValuesDefined;
        turner.toRotAssigned = new Vector3(0, 90, 0);
        var walker = Scene.Make<TransformsUpdateAsDefined>("Walker");
        walker.transform.position = new Vector3(0, 50, 0);
        // The walker moves a separate arrow object from (0, 50, 0) toward the goal and aligns it
        // with its direction of travel.
        walker.objToTransition = new GameObject("Arrow") { transform = { position = walker.transform.position } };
        walker.posTransMode = walker.rotTransMode = TransformsUpdateAsDefined.TransformUpdateMode.AsTargetObj;
        walker.rotUpdateMode = TransformsUpdateAsDefined.RotatinUpdateMode.AlignToPath;
        turner.transitionCurve = walker.transitionCurve = AnimationCurve.Constant(0, 1, 1);
        var goal = new GameObject("Goal") { transform = { position = new Vector3(1, 50, 0) } };
        Scene.Load();

        // With the goal at x 1 the arrow faces +x. Moving the goal back to x 0.2 turns it to face
        // -x within a frame, and by the end it faces +x again.
        turner.TransitionStart(0, goal, true);
        walker.TransitionStart(0, goal, true);
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(6, 0, 0), turner.transform.position);
        Assert.InRange(turner.transform.localEulerAngles.y, 30.5f, 40);
        Assert.True(walker.objToTransition.transform.forward.x > 0.99f);
        goal.transform.position = new Vector3(0.2f, 50, 0);
        Engine.Frame();
        Assert.True(walker.objToTransition.transform.forward.x < -0.99f);
        Engine.Run(1);
        Assert.Equal(90, turner.transform.localEulerAngles.y, 2);
        Assert.True(walker.objToTransition.transform.forward.x > 0.99f);
    }

    [Fact]
    public void UiObjectsScaleFadeAndMoveIn()
    {
        Scene.New();
        var panel = new GameObject("Panel");
        // The panel's starting scale of 2 and position (100, 50, 0) are where the automatic
        // transition must bring it back to.
        panel.transform.localScale = new Vector3(2, 2, 2);
        panel.transform.position = new Vector3(100, 50, 0);
        var auto = Scene.Make<UiObjScriptedTransition>();
        auto.uiObjToAffect = panel;
        var faded = Scene.Make<CanvasGroup>("Faded");
        var custom = Scene.Make<UiObjScriptedTransition>();
        custom.uiObjToAffect = faded.gameObject;
        Scene.Load();

        // The auto start scales the panel up from zero and slides it in from far left, below x
        // -500 at 0.2 s. The custom start fades the group out while scaling it from 1 to 3.
        auto.UiObjScaleTransitionAutoStart(Ui.ScaleUpFromZero, Ui.MoveInFromLeft, 0.1f, 2);
        custom.UiObjScaleTransitionCustomStart(Ui.FadeOut, Vector3.zero, Vector3.zero,
            Ui.ScaleFromTo, Vector3.one, new Vector3(3, 3, 3), 0, 2);
        Engine.Run(0.2f);
        Assert.InRange(panel.transform.localScale.x, 0.01f, 1f);
        Assert.True(panel.transform.position.x < -500);
        Assert.InRange(faded.alpha, 0.5f, 0.99f);
        Engine.Run(0.6f);

        Assert.Equal(new Vector3(2, 2, 2), panel.transform.localScale);
        Assert.Equal(new Vector3(100, 50, 0), panel.transform.position);
        Assert.Equal(0f, faded.alpha);
        Assert.Equal(new Vector3(3, 3, 3), faded.transform.localScale);

        // Fading back in leaves the scale at 3, so a fade alone does not touch scale.
        custom.UiObjScaleTransitionAutoStart(Ui.FadeIn, 0, 2);
        Engine.Run(0.2f);
        Assert.InRange(faded.alpha, 0.01f, 0.5f);
        Assert.Equal(new Vector3(3, 3, 3), faded.transform.localScale);
    }

    [Fact]
    public void UiElementScalesAlongItsCurveAndHidesWhenItEndsAtZero()
    {
        Scene.New();
        var animation = Scene.Make<UiElementScriptedAnimation>();
        var bar = new GameObject("Bar");
        animation.uiElementsToAffect = new[] { bar };
        // The curve rises to 1 at mid-time and falls back to 0, so a run ending on the curve's 0
        // value hides the object.
        animation.acCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        int finishes = 0;
        animation.actionOnTransitionFinish = () => finishes++;
        Scene.Load();

        // Going to 2 over 0.5 s, the x scale peaks near 2 at mid-time. Only x follows the curve; y
        // and z stay 1.
        animation.AnimationTransitionStart(0, 2, 0.5f);
        Engine.Run(0.26f);
        Assert.InRange(bar.transform.localScale.x, 1.9f, 2f);
        Engine.Run(0.3f);

        Assert.Equal(new Vector3(0, 1, 1), bar.transform.localScale);
        Assert.False(animation.gameObject.activeSelf);
        Assert.Equal(1, finishes);

        // Starting again turns the hidden object back on.
        animation.AnimationTransitionStart(0, 4, 0.5f);
        Engine.Run(0.26f);
        Assert.True(animation.gameObject.activeSelf);
        Assert.InRange(bar.transform.localScale.x, 3.8f, 4f);

        animation.acCurve = AnimationCurve.Linear(0, 0, 1, 1);
        // A linear curve from 1 to 0.5 ends at 0.5, which is not zero, so the object stays active.
        animation.AnimationTransitionStart(1, 0.5f, 0.2f);
        Engine.Run(0.3f);
        Assert.Equal(0.5f, bar.transform.localScale.x, 3);
        Assert.True(animation.gameObject.activeSelf);

        // With -1 as the start, one frame lands between 0.5 and 0.8, near the current scale of 0.5
        // rather than at -1.
        animation.AnimationTransitionStart(-1, 2, 0.2f);
        Engine.Frame();
        Assert.InRange(bar.transform.localScale.x, 0.5f, 0.8f);
    }

    [Fact]
    public void DelayedEventFiresAfterItsDelayUnlessShutDown()
    {
        Scene.New();
        var delayed = Scene.Make<DelayedEventEvdarelPortable>();
        var stopped = Scene.Make<DelayedEventEvdarelPortable>();
        Scene.Load();
        var values = new List<float>();
        int starts = 0, finishes = 0, stoppedFinishes = 0;

        // The event shut down at 0.2 s does not fire even a second later. The other has not
        // finished at 0.48 s but has by 0.58 s, with start and finish once each and progress
        // ending at 1.
        delayed.StartDelayedEvent(() => finishes++, 0.5f, () => starts++, values.Add);
        stopped.StartDelayedEvent(() => stoppedFinishes++, 0.5f);
        Engine.Run(0.2f);
        stopped.ShutDownDelayedEvent();
        Engine.Run(0.28f);
        Assert.Equal(0, finishes);
        Engine.Run(0.1f);

        Assert.Equal((1, 1), (starts, finishes));
        Assert.Equal(1f, values[values.Count - 1]);
        Engine.Run(1);
        Assert.Equal(0, stoppedFinishes);
    }

    [Fact]
    public void FinishFiresOnceAndAZeroDelayTakesOneFrame()
    {
        Scene.New();
        var delayed = Scene.Make<DelayedEventEvdarelPortable>();
        var transition = delayed.GetComponent<TransitionFromToRuntime>();
        Scene.Load();
        var values = new List<float>();
        int finishes = 0;

        // With zero delay, the progress value 1 arrives on the second frame and the finish on the
        // third.
        delayed.StartDelayedEvent(() => finishes++, 0, null, values.Add);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(new[] { 1f }, values);
        Engine.Frame();
        Assert.Equal(1, finishes);

        // ShutDownResume sets shutDown, after which the earlier finish does not repeat. A fresh
        // StartTransitionWithActions at speed 5 still runs and finishes within a second.
        transition.ShutDownResume();
        Engine.Run(2);
        Assert.Equal(1, finishes);
        Assert.True(transition.shutDown);

        transition.StartTransitionWithActions(null, null, () => finishes++, 5);
        Engine.Run(1);
        Assert.Equal(2, finishes);
    }
}
