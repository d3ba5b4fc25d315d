/*
 * Moves the player's Rigidbody from mouse drags and keeps it in the z = 0 plane. Update turns the
 * body toward its velocity and tilts weaponZRotHolder toward the drag direction. FixedUpdate
 * blends the drag into the velocity while movement is enabled. LateUpdate then stores the mouse
 * position, so both earlier steps measure the drag since the previous frame. Ramp names pick a
 * movement mode through SetPlayerMovementModeTo, which shows the matching weapon or stops the
 * body, and touching a BouncingObject outside Execution mode knocks the player sideways.
 */
using UnityEngine;
using DG.Tweening;
 

public class PlayerControllerCustom : TorsaraBehaviour
{
    public PlayerBase playerBase;
    public Transform playerLocalMovementHolder;
    public Transform playerRotHolder;
    
    public GameObject playerVfxInstantiated;
    
    public PlayerMovementMode playerMovementModeCurrent;

    private Rigidbody rig;

    private Ramp currentRamp;

    private float movementEnabledOrNotSpeedmultiplier;
    
    
    
    private float bounceBackMultiplier;

    [SerializeField] private bool movementEnabled;
    private Vector3 lastMousePosition;
    
    [SerializeField] private Vector3 position;

    [Header("RoatationBalance")]
    public GameObject weaponZRotHolder; 
    private Vector3 lastMousePositionForRot;
    private float weaponZAngle;

    public ExecutionWeaponCustom weaponExecutionCurrent;
    public CollectionWeaponCustom weaponCollectionCurrent;

    public GameObject swordSlashDot;
    public GameObject swordSlashDotFollower;

    #region EssentialFunctions
    public override void Awake() {
        base.Awake();

        rig = GetComponent<Rigidbody>();
    }

    public override void Start()
    {
        base.Start();
    }

    public void BounceBackAndReturnToSpeed()
    {
    }
    
    private void Update() {
        // Above 0.1 speed the up axis turns toward the velocity by 10 × deltaTime of the gap each
        // frame, about 17% per frame at 60 fps. Renormalizing keeps the blended vector at unit
        // length.
        if (rig.velocity.magnitude > 0.1f) {
            transform.up = Vector3.Lerp(transform.up, rig.velocity.normalized, Time.deltaTime * 10.0f);
            transform.up = transform.up.normalized;
        }
        else {
            transform.up = Vector3.Lerp(transform.up, transform.up.normalized, Time.deltaTime * 10.0f);
            transform.up = transform.up.normalized;
        }

        #region WeaponRotationBalance
        
        Vector3 mousePosEulerRotation = new Vector3(0.0f, 0.0f, 0.0f);
        // A still mouse gives a zero direction, for which Unity returns an angle of 0, so the
        // holder goes back upright.
        Vector3 mouseDir = (Input.mousePosition - lastMousePosition).normalized;

        // A drag straight right gives a SignedAngle of −90 about the forward axis, so z becomes
        // 90.
        mousePosEulerRotation.z = -Vector3.SignedAngle(Vector3.up, mouseDir, Vector3.forward);

        weaponZRotHolder.transform.eulerAngles = mousePosEulerRotation;

        #endregion WeaponRotationBalance
    }
    
    void FixedUpdate() {
        
        
        if (playerMovementModeCurrent == PlayerMovementMode.Execution) {
            // In Execution mode the body's x is forced to 0 on each physics step. LateUpdate pins
            // child 0's world x the same way, which needs at least one child.
            transform.position = new Vector3(0.0f, transform.position.y, transform.position.z);
        }
        
        if (movementEnabled) {
            Vector3 moveDir = (Input.mousePosition - lastMousePosition).normalized;
            // With multiplier 1, Speed 100 and a fixed step of 0.02, a drag adds 2 units to the
            // target. The 0.02 lerp lets only 2% of that through per step, 0.04 here, and the
            // bounce multiplier scales the target as well.
            moveDir = moveDir * playerBase.Speed * movementEnabledOrNotSpeedmultiplier * Time.fixedDeltaTime;
            var vel = rig.velocity;
            vel =  Vector3.Lerp(vel,
                (vel + moveDir) * movementEnabledOrNotSpeedmultiplier * bounceBackMultiplier, 0.02f);
            rig.velocity = vel;
        }

        
    }

    private void LateUpdate()
    {
        // This is stored after Update and FixedUpdate, so their next mouse delta spans one frame.
        // All FixedUpdate steps in the same frame read the same delta.
        lastMousePosition = Input.mousePosition;
        var position = transform.position;
        position = new Vector3 (position.x, position.y, 0.0f);
        transform.position = position;

        if (playerMovementModeCurrent == PlayerMovementMode.Execution) {
            var playerPosition = transform.GetChild(0).transform.position;

            playerPosition = new Vector3(0.0f, playerPosition.y, playerPosition.z);
            transform.GetChild(0).transform.position = playerPosition;
        }

        
    }
    
    #endregion EssentialFunctions

    public void AssignPlayerFuntionsAtRampStart(Ramp ramp)
    {
        // The names must match exactly, including the (Clone) suffix Unity gives instantiated
        // objects. Any other ramp leaves the mode unchanged.
        switch (ramp.transform.name)
        {
            case "CollectionRamp_v1(Clone)":
            {
                SetPlayerMovementModeTo(PlayerMovementMode.Collection);
                break;
            }
            case "ExecutionRamp_v1(Clone)":
            {
                SetPlayerMovementModeTo(PlayerMovementMode.Execution);
                break;
            }
            case "ForgingRamp_v1(Clone)":
            {
                SetPlayerMovementModeTo(PlayerMovementMode.Forging);
                break;
            }
        }
    }

    public void SetPlayerMovementModeTo(PlayerMovementMode p)
    {
        // Asking for the current mode does nothing, so tweens are not restarted and the velocity
        // is not cleared again.
        if (playerMovementModeCurrent == p) return;
        switch (p)
        {
            
            case PlayerMovementMode.Collection:
                // DOComplete jumps any running tween on the holder to its end before the 0.3
                // second return to the local origin starts.
                playerLocalMovementHolder.transform.DOComplete();
                playerLocalMovementHolder.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.3f);
                weaponCollectionCurrent.gameObject.SetActive(true);

                break;
            
            case PlayerMovementMode.Execution:
                playerLocalMovementHolder.transform.DOComplete();
                playerLocalMovementHolder.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.3f);
                weaponExecutionCurrent.gameObject.SetActive(true);
                break;
            
            case PlayerMovementMode.Forging:
                rig.velocity = Vector3.zero;
                break;
            
            case PlayerMovementMode.None:
                rig.velocity = Vector3.zero;
                break;
        }

        playerMovementModeCurrent = p;
    }

    public void ResetPos()
    {
        // The start height is read from DistanceValues at the current DistanceIndex, and movement
        // stays off until EnablePlayerMovement is called.
        transform.position = new Vector3(0.0f, playerBase.DistanceValues[(int)playerBase.DistanceIndex], 0.0f);
        DisablePlayerMovement();
   
    }

    public void EnablePlayerMovement()
    {
        movementEnabled = true;
        movementEnabledOrNotSpeedmultiplier = 1.0f;
        bounceBackMultiplier = 1.0f;
    }

    public void DisablePlayerMovement()
    {
        movementEnabled = false;
        movementEnabledOrNotSpeedmultiplier = 0.0f;
    }
    
    private void OnTriggerEnter(Collider other) {
       
        if (playerMovementModeCurrent == PlayerMovementMode.Execution) return;

        var bouncingObject = other.GetComponent<BouncingObject>();
        if (bouncingObject == null) return;
        
        var position = transform.position;
        bounceBackMultiplier = 1.0f;
        // dirX points away from the bouncer, so a player to the right of it is pushed right,
        // scaled by 1.5 × SpeedMultiplier, while Speed becomes the upward force.
        var dirX = position.x - bouncingObject.transform.position.x;
        var _force = new Vector3(dirX * playerBase.SpeedMultiplier * 1.5f, playerBase.Speed,
            0.0f);
        rig.velocity = Vector3.zero;
        rig.AddForce(_force);
        // The force acts only at the next physics step, so the velocity it gives is worked out
        // here.
        var rigVelocity = _force / rig.mass * Time.fixedDeltaTime;
        // A unit left vector is added to the direction before rescaling: force (0, 100), mass 1
        // and step 0.02 give (0, 2, 0), which becomes (−2, 2, 0).
        var vector3Left = (Vector3.left + rigVelocity.normalized) * rigVelocity.magnitude;
        vector3Left = new Vector3(vector3Left.x, vector3Left.y, 0.0f);
        
        rig.velocity = vector3Left;
        
    }

    public override void OnRampStart(Ramp ramp)
    {
        Create_Visuals(ramp);
        // The start point is only stored in the serialized position field, and the transform is
        // not moved here.
        position = new Vector3(0.0f, playerBase.DistanceValues[(int)playerBase.DistanceIndex], 0.0f);
    }

    public override void OnGameStart()
    {
    }

    public void LevelEndCallSucceed()
    {
        SetPlayerMovementModeTo(PlayerMovementMode.None);
        weaponExecutionCurrent.gameObject.SetActive(false);
    }
    
    public void LevelEndCallFailed()
    {
        SetPlayerMovementModeTo(PlayerMovementMode.None);
        weaponExecutionCurrent.gameObject.SetActive(false);

    }

    public void CreateWeaponsInHand()
    {
    }

    public void HideAllWeaponsInHand()
    {
        // The holder's box collider is switched off and each direct child is hidden, but the
        // children stay in the hierarchy.
        weaponZRotHolder.GetComponent<BoxCollider>().enabled = false;
        int numOfChilds = weaponZRotHolder.transform.childCount;

        for (int i = (numOfChilds - 1); i >= 0; i--)
        {
            Transform tsfrm = weaponZRotHolder.transform.GetChild(i);
            tsfrm.gameObject.SetActive(false);
        }
    }
    
    public void UnhideExecutionWeapon()
    {
    }

    private void Create_Visuals(Ramp ramp)
    {
    }

    public enum PlayerMovementMode
    {
        None = 0,
        Collection = 1,
        Execution = 2,
        Forging = 3,
        /// <summary>
        /// Reward has no case in SetPlayerMovementModeTo, so switching to it only records the mode.
        /// </summary>
        Reward = 4,
    }
}
