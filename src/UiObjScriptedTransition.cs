/*
 * Animates a UI object's scale, CanvasGroup alpha and world position using preset or custom kinds,
 * driven by the TransitionFromToRuntime on the same GameObject. Awake records the object's
 * starting scale and position as the baseline the presets move from or return to. Each public
 * start launches a coroutine that clears the three channel flags. AssignValuesAccordingToEnum then
 * turns on one channel per kind passed and fills in its from and to values. After the delay, the
 * coroutine starts the runtime, and TransitionRunFun uses its per-frame progress to interpolate
 * every enabled channel.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TransitionFromToRuntime))]
public class UiObjScriptedTransition : MonoBehaviour
{

    /// <summary>
    /// Adds nothing to the outer class and behaves exactly like it.
    /// </summary>
    public class TransitionScale : UiObjScriptedTransition
    {
       
    }

    public enum UiObjTransitionsEnum
    {
        None = 0,
        ScaleUpFromZero = 1,
        ScaleDownToZero,
        ScaleFromTo,
        FadeIn,
        
        FadeOut,
        
        TransparenctyFromTo,
        MoveInFromUp,
      MoveInFromDown,
      MoveInFromLeft,
      MoveInFromRight,
      MoveOutToUp,
      MoveOutToDown,
      MoveOutToLeft,
      MoveOutToRight,
      MoveFromTo
    }

    /// <summary>
    /// Offsets in world units, added to the baseline position by the MoveIn and MoveOut kinds.
    /// </summary>
    public const float upDownOffset = 2000;
    public const float leftRightOffset = 1500;

    public GameObject uiObjToAffect;
    public AnimationCurve acCurve;

    public Action actionOnTransitionFinish;
    /// <summary>
    /// The object's own scale and position, taken when this wakes.
    /// </summary>
    Vector3 initialScale;
    Vector3 fromScaleV3;


    Vector3 toScaleV3;


    Vector3 initialPos;
    Vector3 fromPos;
    Vector3 toPos;

    float initialTrans;
    float fromTrans, toTrans;
    /// <summary>
    /// One flag per channel; TransitionRunFun writes only the channels whose flag is set. The flags
    /// are shared, so a second start made before the first one's delay ends replaces the first
    /// start's channels and values.
    /// </summary>
    bool scaleUpdateOrNot;
    bool transparencyUpdateOrNot;
    bool posUpdateOrNot;

    TransitionFromToRuntime transitionFromToRuntimeRef;

    /// <summary>
    /// Fetches the sibling component once and caches it; the setter discards any assigned value.
    /// </summary>
    TransitionFromToRuntime transitionFromToRuntime
    {
        get
        {
            if (transitionFromToRuntimeRef == null)
            {
                transitionFromToRuntimeRef = GetComponent<TransitionFromToRuntime>();
            }
            return transitionFromToRuntimeRef;
        }
        set
        {
        }
    }

    void Awake()
    {
        // uiObjToAffect must be assigned before Awake. The baseline is taken only once, so later
        // moves of the object do not change where the presets return to.
        initialScale = uiObjToAffect.transform.localScale;
        initialPos = uiObjToAffect.transform.position;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UiObjScaleTransitionCustomStart(UiObjTransitionsEnum uiObjTransitionsEnum0, Vector3 fromValueObj0, Vector3 toValueObj0,
      UiObjTransitionsEnum uiObjTransitionsEnum1, Vector3 fromValueObj1, Vector3 toValueObj1,
      float delay = 0, float speed = 1)
        {
        // Started before the assignments because the coroutine runs up to its first yield
        // immediately and clears the flags; swapping these lines would clear the channels just
        // enabled.
        StartCoroutine(TransitionStartDelayed(delay, speed));

        AssignValuesAccordingToEnum(uiObjTransitionsEnum0, fromValueObj0, toValueObj0);
        AssignValuesAccordingToEnum(uiObjTransitionsEnum1, fromValueObj1, toValueObj1);

      


    }

    public void UiObjScaleTransitionAutoStart(UiObjTransitionsEnum uiObjTransitionsEnum0,UiObjTransitionsEnum uiObjTransitionsEnum1=UiObjTransitionsEnum.None, 
        float delay=0, float speed=1)
    {
        StartCoroutine(TransitionStartDelayed(delay, speed));
       
        // The preset kinds ignore these two vectors and use the baseline themselves; only the
        // FromTo kinds read them.
        AssignValuesAccordingToEnum(uiObjTransitionsEnum0, initialScale, initialPos);
        AssignValuesAccordingToEnum(uiObjTransitionsEnum1, initialScale, initialPos);
        
    }

    public void UiObjScaleTransitionAutoStart(UiObjTransitionsEnum uiObjTransitionsEnum0, float delay = 0, float speed = 1)
    {
        StartCoroutine(TransitionStartDelayed(delay, speed));

        AssignValuesAccordingToEnum(uiObjTransitionsEnum0, initialScale, initialPos);
        
    }
    public void UiObjScaleTransitionCustomStart(UiObjTransitionsEnum uiObjTransitionsEnum0, Vector3 fromValueObj0, Vector3 toValueObj0,
       float delay = 0, float speed = 1)
    {
        StartCoroutine(TransitionStartDelayed(delay, speed));

        AssignValuesAccordingToEnum(uiObjTransitionsEnum0, fromValueObj0, toValueObj0);



    }
    #region  
    IEnumerator TransitionStartDelayed(float delay ,float speed)
        {
        // Runs at the start call, before its values are assigned: only the channels of this
        // start are played.
        scaleUpdateOrNot = transparencyUpdateOrNot = posUpdateOrNot = false;
        yield return new WaitForSeconds(delay);

        // StartTransitionWithActions then replaces these subscriptions with one of each.
        transitionFromToRuntime.actionDuringUpdateValue += TransitionRunFun;
        transitionFromToRuntime.actionOnStart += TransitionInitialFun;
        transitionFromToRuntime.actionOnFinish += TransitionCompletionFun;

        // Called directly here, and called again by the runtime on its first frame as the start
        // hook.
        TransitionInitialFun();

        // speed is a rate: 1 gives a one-second transition, 2 gives half a second.
        transitionFromToRuntime.StartTransitionWithActions(
                    TransitionInitialFun,
                    TransitionRunFun,
                    TransitionCompletionFun, speed);



    }

    /// <summary>
    /// Turns on the channel of that kind; each start has turned them all off first.
    /// </summary>
    void AssignValuesAccordingToEnum(UiObjTransitionsEnum uiObjTransitionsEnum0, Vector3 fromValV3, Vector3 toValV3)
    {

        // If both kinds in one start touch the same channel, the second kind overwrites the
        // first's from and to values.
        switch (uiObjTransitionsEnum0)
        {
            case UiObjTransitionsEnum.ScaleUpFromZero:

                fromScaleV3 = Vector3.zero;
                toScaleV3 = initialScale;

                scaleUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.ScaleDownToZero:

                toScaleV3 = Vector3.zero;
                fromScaleV3 = initialScale;

                scaleUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.ScaleFromTo:

                fromScaleV3 = fromValV3;
                toScaleV3 = toValV3;
                scaleUpdateOrNot = true;
                break;

           

            case UiObjTransitionsEnum.FadeOut:
                fromTrans = 1;
                toTrans = 0;

                transparencyUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.FadeIn:
                fromTrans = 0;
                toTrans = 1;

                transparencyUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.TransparenctyFromTo:
                // Only the x components are used as alpha; for example, fromValV3 (1, 0, 0) to
                // toValV3 (0.5, 0, 0) fades from 1 to 0.5.
                fromTrans = fromValV3.x;
                toTrans = toValV3.x;

                transparencyUpdateOrNot = true;
                break;


                
            case UiObjTransitionsEnum.MoveInFromUp:
                // Starts 2000 units above the baseline and ends on it.
                fromPos = initialPos +new Vector3 (0, upDownOffset, 0);
                toPos = initialPos;

                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveInFromDown:
                fromPos = initialPos + new Vector3(0, -upDownOffset, 0);
                toPos = initialPos;
                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveInFromLeft:
                fromPos = initialPos + new Vector3(-leftRightOffset, 0, 0);
                toPos = initialPos;
                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveInFromRight:
                fromPos = initialPos + new Vector3(leftRightOffset, 0, 0);
                toPos = initialPos;
                posUpdateOrNot = true;
                break;


            case UiObjTransitionsEnum.MoveOutToUp:
                fromPos = initialPos;
                toPos = initialPos + new Vector3(0, upDownOffset, 0);
                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveOutToDown:
                fromPos = initialPos;
                toPos = initialPos + new Vector3(0, -upDownOffset, 0);
                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveOutToLeft:
                fromPos = initialPos;
                toPos = initialPos + new Vector3(-leftRightOffset, 0, 0);
                posUpdateOrNot = true;
                break;

            case UiObjTransitionsEnum.MoveOutToRight:
                fromPos = initialPos;
                toPos = initialPos + new Vector3(leftRightOffset, 0, 0);
                posUpdateOrNot = true;
                break;


            case UiObjTransitionsEnum.MoveFromTo:
                fromPos = fromValV3;
                toPos = toValV3;

                posUpdateOrNot = true;
                break;






            case UiObjTransitionsEnum.None:
            default:
                break;
        }

    }

    #endregion

    void TransitionInitialFun()
    {

    }

    void TransitionCompletionFun()
    {

    }

    void TransitionRunFun(float progression)
    {
        if (scaleUpdateOrNot)
        {
            // Linear from fromScaleV3 to toScaleV3, so ScaleUpFromZero at progression 0.5 gives
            // half the baseline scale.
            uiObjToAffect.transform.localScale = ((toScaleV3 - fromScaleV3) * progression) + fromScaleV3;
        }

        if(transparencyUpdateOrNot)
        {

            // Looked up every frame; without a CanvasGroup, the fade channel does nothing.
            CanvasGroup cG=uiObjToAffect.GetComponent<CanvasGroup>();
            if(cG!=null)
            {
                // FadeOut at progression 0.25 gives alpha 1 + (0 - 1) x 0.25 = 0.75.
                cG.alpha = ((toTrans - fromTrans) * progression) + fromTrans;
            }
           
        }


        if ((posUpdateOrNot))
        {
          
            // Sets the world position, so MoveOutToLeft at progression 0.5 is the baseline shifted
            // by -750 on x.
            uiObjToAffect.transform.position = ((toPos- fromPos) * progression) + fromPos;
        }


        

    }




}
