/*
 * Drives a progress value from 0 to 1 once per frame and hands it to a callback, with optional
 * start and finish hooks given as C# actions or UnityEvents. Each start method calls
 * ResetTransition, which sets the value to -1, and then stores the hooks and a rate. The next
 * Update fires the start hooks, and each later Update advances the value by deltaTime times the
 * rate and passes it to actionDuringUpdateValue. The frame after the value reaches 1, the finish
 * hooks fire and the component shuts down. shutDown halts all of this until a new start or a call
 * to ShutDownResume.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class TransitionFromToRuntime : MonoBehaviour
{
    [SerializeField]
    private float transitionVal;

    /// <summary>
    /// Progress added per second, so a transition lasts 1 / transitionSpeed seconds; a value of 2
    /// means half a second.
    /// </summary>
    float transitionSpeed;

    public Action actionOnStart;
    public Action actionOnFinish;

    public Action <float> actionDuringUpdateValue;


    public bool running;
    public bool shutDown;
    public EaseType easeType;


    UnityEvent unityEventAtStart=null;
    UnityEvent unityEventAtFinish = null;

   

    // Start is called before the first frame update
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
        RunTransition();

    }

    public void StartTransition(
        UnityEvent unityEventStart,
        Action<float> updateVal,
        UnityEvent unityEventFinish,
        float speed = 1)
    {
        ResetTransition();

        unityEventAtStart = unityEventStart;
        unityEventAtFinish = unityEventFinish;

        actionDuringUpdateValue = updateVal;
        actionOnStart = null;
        actionOnFinish = null;
        // Here speed is a rate, while the Action overload below takes a duration.
        transitionSpeed = speed;


      

    }

    public void StartTransitionWithActions(Action actionStart, Action<float> updateVal, Action actionFinish, float speed = 1)
    {
      
        ResetTransition(); ;

        actionOnStart = actionStart;
        actionOnFinish = actionFinish;
        actionDuringUpdateValue = updateVal;
        transitionSpeed = speed;
    
    }



    public void StartDelayedEvent(Action actionFinish, float delay, Action actionStart = null,  Action<float> updateVal = null)
    {


        ResetTransition();

        actionOnStart = actionStart;
        actionOnFinish = actionFinish;
        actionDuringUpdateValue = updateVal;
        // A delay of 2 gives a rate of 0.5, so two seconds. A delay of 0 gives an infinite rate,
        // and the value reaches 1 on the first update frame.
        transitionSpeed = 1 / delay;
       
    }


    /// <summary>
    /// The transition takes delay seconds.
    /// </summary>
    public void StartTransition(Action actionStart ,Action<float> updateVal, Action actionFinish, float delay=0)
    {
        ResetTransition();

        actionOnStart = actionStart;
        actionOnFinish = actionFinish;
        actionDuringUpdateValue = updateVal;
        // Same conversion as in StartDelayedEvent, so the default delay of 0 finishes on the first
        // update frame.
        transitionSpeed = 1 / delay;
    }

    public void RunTransition()
    {
        if (shutDown==true) return;

        // Reached on the first frame after a start, which sets transitionVal negative. The start
        // hooks fire only on that path.
        if (transitionVal < 0)
        { 
            transitionVal = 0;
            if(running==false)
            {
                running = true;
                actionOnStart?.Invoke();
                unityEventAtStart?.Invoke();
                return;
            }  
        }

        if (running == true && transitionVal<1)
        {
            // Clamped so the last value the callback receives is exactly 1. At speed 1 and
            // deltaTime 0.02, that takes about 50 calls.
            transitionVal = Mathf.Min(transitionVal + Time.deltaTime * transitionSpeed, 1);
            actionDuringUpdateValue?.Invoke(transitionVal);

        }
        else if (shutDown == false)
        {
            // Reached the frame after the value hits 1. It is also reached on the first frame of a
            // component that was never started, since its value is not negative; with no hooks
            // set, it just shuts down.
            transitionVal = 1;
            running = false;
            actionOnFinish?.Invoke();
            unityEventAtFinish?.Invoke();

            ShutDownTransition();
        }
    }

    public void ShutDownTransition()
    {

        shutDown = true;
    
    }

    public void ShutDownResume()
    {
        // Restarts from 0 with running already true, so the start hooks are skipped. The update
        // callback and the UnityEvents are kept, while the Action hooks are cleared.
        transitionVal = 0;
        running = true;
        actionOnStart = null;
        actionOnFinish = null;
        shutDown = false;
    }

    public void ResetTransition()
    {

        running = false;
        unityEventAtStart = null;
        unityEventAtFinish = null;

        actionOnStart = null;
        actionOnFinish = null;
        // -1 marks a fresh start for RunTransition.
        transitionVal = -1;
        shutDown = false;

    }
}
