/*
 * Animates the x scale of a set of UI objects along an AnimationCurve over a given duration.
 * AnimationTransitionStart fixes the range and arms the run, and Update steps it each frame. At
 * the end it fires actionOnTransitionFinish and may hide the object.
 */
using System;
using UnityEngine;

public class UiElementScriptedAnimation : MonoBehaviour
{
    public GameObject[] uiElementsToAffect;
    public AnimationCurve acCurve;

    public bool transitioning;

    float progression;
    float duration;
    public System.Action actionOnTransitionFinish;

    float fromVal, toVal, fromTrans, toTrans;

    private void Start()
    {
    }

    void Update()
    {
        // A progression of -1 marks the parked state set after hiding; only
        // AnimationTransitionStart resets it.
        if(progression == -1)
            return;

        if (!transitioning)
        {
            return;
        }

        AnimationTransitionRun();
        
    }

    public void AnimationTransitionStart(float fromScl, float toScl,  float dur = 1, float fromTrns = 1, float toTrns = 1)
    {
        // -1 means start from the first element's current x scale, and only then is the object not
        // activated.
        if (fromScl != -1)
            fromVal = fromScl;
        else
            fromVal = uiElementsToAffect[0].transform.localScale.x;
        
        toVal = toScl;
        
        
        if(Math.Abs(fromScl - -1) > 0)
        {
            gameObject.SetActive(true);
        }
        
        duration = dur;
        
        fromTrans = fromTrns;
        
        toTrans = toTrns;
        
        progression = 0;
        transitioning = true;
    }

    
    public void AnimationTransitionRun()
    {
        // For example, a duration of 0.5 at 60 frames per second adds about 0.033 a frame and
        // finishes in about 30 frames.
        progression += Time.deltaTime / duration;

        progression = Mathf.Clamp(progression, 0, 1);

        float curveVal;
        
        curveVal = acCurve.Evaluate(progression);

        float curve = -1;
        // The curve value goes to Customfun.Map with range 0 to 1 onto fromVal to toVal; y and z
        // scale are forced to 1.
        curve = Customfun.Map(curveVal, 0, 1, fromVal, toVal);
        
        if (uiElementsToAffect.Length == 1)
        {
            if(uiElementsToAffect[0])
                uiElementsToAffect[0].transform.localScale = new Vector3(curve, 1f, 1);
        }
        else if(uiElementsToAffect.Length > 1)
        {
            foreach (GameObject g in uiElementsToAffect)
            {
                if(g)
                    g.transform.localScale = new Vector3(curve, 1f, 1);
            }
        }

        if (progression >= 1)
        {
            if (actionOnTransitionFinish != null) // call it from a is-movable script
            {
                actionOnTransitionFinish();
            }
                
            
            progression = 0;
            transitioning = false;

            
            // Hiding depends on the curve ending at 0, not on toVal, and applies only with a
            // single element.
            if (uiElementsToAffect.Length == 1 && curveVal == 0)
            {
                gameObject.SetActive(false);
                progression = -1;
            }

        }

    }

    public void TransitionFinishFun()
    {
    }
}
