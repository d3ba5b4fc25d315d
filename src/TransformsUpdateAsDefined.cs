/*
 * Moves, rotates and scales a GameObject toward a target object over a transition whose per-frame
 * progress comes from the TransitionFromToRuntime component required below. A TransitionStart call
 * waits its delay on a coroutine and may swap in a new target. InitialTasks then captures the
 * starting and target transform values, and TransitionStartToTargetGo registers TransitionUpdate
 * with the runtime and either parents the object to the target or detaches it. Each frame
 * TransitionUpdate applies the position, rotation (through ProcessRot) and scale modes chosen in
 * the inspector. Position, scale and rotation writes go to this component's own transform, while
 * most captured starting values and the LookAt calls use objToTransition.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(TransitionFromToRuntime))]

public class TransformsUpdateAsDefined : MonoBehaviour
{
    public enum TransformUpdateMode
    {
        NoUpdate = 0,
        AsTargetObj = 1,
        AsValuesDefined = 2,
    }

    public enum ScaleUpdateMode
    {
        NoUpdate = 0,
        AsTargetObj = 1,
        AsValuesDefined = 2,
        AsAnimCurve = 3,
    };

    public enum RotatinUpdateMode
    {
        UpadteAsTarget = 0,
        NoRotate = 1,
        FacingToTarget = 2,
        AlignToPath = 3,
    }


    [Header("ObjReferences")]
    public GameObject objToTransition;
    public GameObject targetGo;

    [Header("ScaleUpdate")]
    public ScaleUpdateMode scaleTransMode;
    public Vector3 toScaleAssigned;
    /// <summary>
    /// Read in two places: as the uniform scale in AsAnimCurve mode, and, when the object is
    /// parented to the target, as a multiplier on the Euler angles tweened each frame.
    /// </summary>
    public AnimationCurve addedScaleCurve;

    [Header("PositionUpdate")]
    public TransformUpdateMode posTransMode= TransformUpdateMode.NoUpdate;
    public Vector3 toPosAssigned;

    public AnimationCurve addedY;
    public float addedYMul = 1;
    
    public AnimationCurve addedZ;
    public float addedZMul = 1;

    public AnimationCurve addedX;
    public float addedXMul = 1;



    [Header("RotationUpdate")]
    public TransformUpdateMode rotTransMode;
    public Vector3 toRotAssigned;
    /// <summary>
    /// Consulted only when rotTransMode is AsTargetObj.
    /// </summary>
    public RotatinUpdateMode rotUpdateMode;


    [Header("TransitionRelated")]
    public AnimationCurve transitionCurve;
    /// <summary>
    /// Passed to the runtime as progress per second, so 2 gives a half-second transition. It also
    /// scales the per-frame position step and sets the duration of the DOTween rotation.
    /// </summary>
    public float transitionSpeed=1;
    /// <summary>
    /// When true the object is parented to targetGo at start and its rotation is tweened. When
    /// false it is detached and its position chases the target.
    /// </summary>
    public bool targetAsParentChild = false;

    [Header("Events")]
    public UnityEvent eventsAtStart;
    public UnityEvent eventsAtFinish;


  
    /// <summary>
    /// Assigned only in InitialTasks, so it is still null if ShutDownTransition is called before
    /// any transition has begun.
    /// </summary>
    TransitionFromToRuntime transitionFromToRuntime;
    Vector3 previousFramePos;
    Vector3 fromPos;
    Quaternion fromRot;
   
    Vector3 fromRotVec;

    Vector3 fromScale;
  
    Vector3 toPos;
    Vector3 toRotVec;
    Vector3 toScale;

    // Start is called before the first frame update
    void Start()
    {

    }

   


    // Update is called once per frame
    void Update()
    {
        



    }

    /// <summary>
    /// Passes no target, so the inspector's targetGo and targetAsParentChild are kept as they are.
    /// </summary>
    public void TransitionStart(float delay)
    {
        StartCoroutine(TransitionStartCR(delay, null));
    }



    public void TransitionStart(float delay=0, GameObject _targetGo=null, bool parentToTargetAtStart = false)
    {
        StartCoroutine(TransitionStartCR(delay,_targetGo, parentToTargetAtStart));
    }
    IEnumerator TransitionStartCR(float f, GameObject _targetGo = null, bool parentToTargetAtStart = false)
    {
        yield return new WaitForSeconds(f);
        

        // Passing parentToTargetAtStart as true sets targetAsParentChild to false, so the object
        // is detached rather than parented. With no new target, both fields keep their values.
        if (_targetGo != null)
        {
            targetAsParentChild = !parentToTargetAtStart;
            targetGo = _targetGo;
        }

        // Throws if objToTransition or targetGo is null.
        InitialTasks();



        TransitionStartToTargetGo();



    }


        #region  
    /// <summary>
    /// Must run after the target is chosen, because it snapshots both objects at this moment. toPos
    /// is the target's local position, while toRotVec holds its world Euler angles.
    /// </summary>
    void InitialTasks()
    {
        transitionFromToRuntime = GetComponent<TransitionFromToRuntime>();
        fromPos = objToTransition.transform.position;
        fromRot = objToTransition.transform.rotation;
        fromRotVec = objToTransition.transform.localEulerAngles;
        previousFramePos = transform.position;

        fromScale = objToTransition.transform.localScale;


        toPos = targetGo.transform.localPosition;
        toRotVec = targetGo.transform.rotation.eulerAngles;
        toScale = targetGo.transform.localScale;

    }

    /// <summary>
    /// Stores the object's offset from its parent before reparenting and restores it afterwards
    /// against the old parent's position. This keeps the object from visibly jumping when SetParent
    /// changes its parent.
    /// </summary>
    void TransitionStartToTargetGo()
    {

        #region parent reset jump

        bool objHasParent = objToTransition.transform.parent != null;
        GameObject tmpParentObj = null;
        Transform objTrans = objToTransition.transform;
        Vector3 distance = Vector3.zero;
        if (objHasParent)
        {
            tmpParentObj = objToTransition.transform.parent.gameObject;

            distance = objTrans.position - tmpParentObj.transform.position;

        }
        
        #endregion
        // Only stores the hooks; the runtime fires the start events on its next Update, so no
        // TransitionUpdate call happens inside this method.
        transitionFromToRuntime.StartTransition(eventsAtStart, TransitionUpdate, eventsAtFinish, transitionSpeed);

        if (targetAsParentChild == true)
        {
          
            // Turns the object 800 degrees (80 degrees net after two full turns) about an axis
            // taken from the target's local position, before it is parented.
            objToTransition.transform.Rotate(targetGo.transform.localPosition,800);
            objToTransition.transform.SetParent(targetGo.transform);




            
        }
        else
        {
            // Detaching moves the object to the scene root.
            objToTransition.transform.SetParent(null);
         

        }
        #region  reset jump
        if (objHasParent)
        {
            objTrans.position =
            distance + tmpParentObj.transform.position;
        }
        #endregion
      


    }


    /// <summary>
    /// f is the progress from TransitionFromToRuntime. It starts above 0 and ends at 1.
    /// </summary>
    void TransitionUpdate(float f)
    {
        Vector3 tmp;

        if (scaleTransMode == ScaleUpdateMode.AsTargetObj)
        {
            // Refreshed every frame, so a target whose scale changes mid-transition is still
            // followed.
            toScaleAssigned = targetGo.transform.localScale;
        }


        

        if (posTransMode != TransformUpdateMode.NoUpdate)
        {
            Vector3 positionLocalBtw = Vector3.zero;



            if (targetAsParentChild == false)
            {
              
                if (f == 1)
                {
                    // The last frame snaps exactly onto the target, because the step below only
                    // ever covers part of the remaining gap.
                    transform.position=targetGo.transform.position;
                }
                else
                {
                    positionLocalBtw = targetGo.transform.position - transform.position;


                    // Closes a share of the remaining gap rather than lerping from a fixed start.
                    // With a curve value of 0.5, deltaTime 0.02 and speed 1, the factor is 0.5 x
                    // 0.02 x 10 = 0.1, so 10% of the distance is covered this frame.
                    transform.position += transitionCurve.Evaluate(f) * positionLocalBtw
                        * Time.deltaTime * 10 * transitionSpeed;
                }
                
            }
            else
            {
                // Calling ProcessRot here also writes this transform's rotation in its AsTargetObj
                // and AsValuesDefined modes, before the tween below starts.
                tmp = ProcessRot(f).eulerAngles;

                if (addedScaleCurve != null)
                {
                    tmp *= addedScaleCurve.Evaluate(f);
                }

               
                // Each frame replaces the tween of the frame before with a new one lasting
                // transitionSpeed seconds.
                transform.DOKill();
                transform.DOLocalRotate(tmp, transitionSpeed);
            }
        }




        if (rotTransMode != TransformUpdateMode.NoUpdate)
        {
            // Called for its side effects on this transform and on objToTransition; the returned
            // rotation is discarded.
            ProcessRot(f);

        }


        if (scaleTransMode != ScaleUpdateMode.NoUpdate)
        {
            if (scaleTransMode != ScaleUpdateMode.AsAnimCurve)
            {
                // Linear interpolation: f=0 gives fromScale and f=0.5 gives the midpoint.
                transform.localScale = ((toScaleAssigned - fromScale) * f) + fromScale;
            }
            else
            {
                // Uniform scale taken straight from the curve: a curve value of 0.5 gives (0.5,
                // 0.5, 0.5), regardless of fromScale.
                tmp = Vector3.one * addedScaleCurve.Evaluate(f);
                transform.localScale = tmp;

            }
        }

      

        


    }

    /// <summary>
    /// Stops the runtime before its finish events fire.
    /// </summary>
    public void ShutDownTransition()
    {
        transitionFromToRuntime.ShutDownTransition();

   

          

    }

    /// <summary>
    /// Returns a rotation whose Euler angles are tmp. In the AsTargetObj and AsValuesDefined modes
    /// it also writes this transform's rotation directly as a side effect.
    /// </summary>
    public Quaternion ProcessRot(float f)
    {
        Vector3 tmp;
        Vector3 fromLocalRotAccumulate;
        Vector3 toLocalRotationAccumulate;
        Vector3 xyz;
        Vector3 fromRot;
        Vector3 rotBtw;
        Quaternion quat=Quaternion.identity;

        // This fromRot is a local Vector3 that hides the fromRot field and holds objToTransition's
        // current local angles. rotBtw works out to the target's world Euler angles.
        fromLocalRotAccumulate = objToTransition.transform.localRotation.eulerAngles;
        toLocalRotationAccumulate = fromLocalRotAccumulate +targetGo.transform.rotation.eulerAngles;
        xyz = toLocalRotationAccumulate;
        fromRot = fromLocalRotAccumulate;



        tmp = Vector3.zero;



        rotBtw = xyz - fromRot;

        if (rotTransMode == TransformUpdateMode.AsTargetObj)
        {
            toRotVec = targetGo.transform.localEulerAngles;

            switch (rotUpdateMode)
            {


                case RotatinUpdateMode.FacingToTarget:

       

                     if (rotTransMode == TransformUpdateMode.AsTargetObj)
                    {
                        objToTransition.transform.LookAt(
                                  targetGo.transform.position);
                    }
                    else
                    {
                        objToTransition.transform.LookAt(
                                  toRotAssigned);
                    }


                    
                    // The rotation from the object's forward direction to toPos feeds the Slerp
                    // below. quat itself is reassigned from tmp before the method returns.
                    quat.SetFromToRotation(objToTransition.transform.forward, toPos)
                        ;

                    transform.rotation = Quaternion.Slerp(Quaternion.Euler(fromRot), quat,
               f);


                    transform.localEulerAngles = Quaternion.Slerp(Quaternion.Euler(fromRot),
                        objToTransition.transform.localRotation,
                            f).eulerAngles;

                    break;

                case RotatinUpdateMode.NoRotate:


                    break;

                case RotatinUpdateMode.AlignToPath:

                    // On the last frame, the look direction comes from toPos instead of from this
                    // frame's movement.
                    if (f != 1)
                    {
                        // LookAt receives a point ahead along the frame's motion delta, scaled by
                        // 100.
                        objToTransition.transform.LookAt(
                                transform.position + (transform.position - previousFramePos ) * 100
                           );
                    }
                    else
                    {
                        objToTransition.transform.LookAt(
                           transform.position + (toPos - previousFramePos) * 100
                          );
                    }
                    // Stored for the next frame's movement delta; InitialTasks seeds it from this
                    // transform's starting position.
                    previousFramePos = transform.position;


                    // The object's facing, turned a further 90 degrees about its own Y axis.
                    quat = objToTransition.transform.rotation
                        * Quaternion.AngleAxis(90, new Vector3(0, 1, 0))
                        ;

                    transform.rotation = Quaternion.Slerp(transform.rotation, quat
                        , transitionCurve.Evaluate(
                            f)
                            );

                    break;

                case RotatinUpdateMode.UpadteAsTarget:
                default:
                    toRotVec = targetGo.transform.eulerAngles;
                    break;
            }







            xyz = toRotVec;


            // Worked example: with fromRotVec and fromRot at zero and the target at world angles
            // (0, 90, 0), rotBtw and xyz are both (0, 90, 0). So tmp = (0, 180 f, 0), which gives
            // (0, 90, 0) at f = 0.5. tmp becomes the returned rotation.
            tmp = fromRotVec + ((rotBtw + xyz - fromRot) * f);


            // Runs after every case of the switch, so it overwrites any local angles those cases
            // wrote to this transform.
            transform.localEulerAngles =
              Quaternion.Slerp(Quaternion.Euler(fromRot), Quaternion.Euler(toRotVec),
                  f).eulerAngles;

            // Scales each Euler component by the curve: (0, 90, 0) with a curve value of 0.5
            // becomes (0, 45, 0).
            transform.localEulerAngles *= transitionCurve.Evaluate(f);
        }
        else if (rotTransMode == TransformUpdateMode.AsValuesDefined)
        {
            // Interpolates the angle vectors component by component, so going from (0, 0, 0) to
            // (0, 90, 0) at f = 0.25 gives (0, 22.5, 0).
            tmp = Vector3.Lerp(fromRotVec, toRotAssigned, f);
            transform.localEulerAngles = tmp;
        }

        // With rotTransMode at NoUpdate, tmp is still zero, so the identity rotation is returned.
        quat.eulerAngles = tmp;

        return quat;

    }


    public void MakeParentChildTargetOrNot()
    {
        if (targetGo == null) Debug.LogWarning("targetGo not assigned");
        else
        {
            // Assigning parent keeps the object's world position, as SetParent does by default.
            objToTransition.transform.parent = targetGo.transform;
        }



    }

    public void AssignObjAndTarget(GameObject obj, GameObject tar)
    {
        // Takes effect on the next TransitionStart, when InitialTasks reads both objects.
        objToTransition = obj;
        targetGo = tar;

    }



    #endregion 








}
