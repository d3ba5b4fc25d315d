/*
 * A track object that can be worn down or collected, with a health pool and an optional shield.
 * Hit_Object takes tap damage from the shield first, then from health, and raises one of two
 * events: hit while something is left, or collect once health reaches zero. After collection,
 * isActive blocks further hits. Listeners attach through Register and DeRegister, which wire
 * TorsaraBehaviour's handlers. Shift_Object tweens the object relative to where it was when last
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
[RequireComponent(typeof(Rigidbody))]
public class RampObject : TorsaraBehaviour
{
    public System.Action<RampObject> _OnHitRampObject, _OnCollectRampObject;
    [SerializeField]
    private int objectHealth;
    // Health
    public bool hasShield;
    public int shieldHealth;
    public bool hasLimit;
    public int  min, max ;
    public RampObject_Impact_Data outputData;
    public RampObject_Impact_Data healthImpactData;
    public RampObject_Impact_Data shieldImpactData;
    // Gates
    public int addSpeed;
    public int subtractSpeed;
    public Image maxProgress;
    // Moveable properties
    public bool isMoveable;
    public Vector3 negetiveMove, positiveMove, moveSpeed;
    private Vector3 basePosition, currentPosition, projectilePosition;
    private int xMovingDirection;
    private int yMovingDirection;
    private int zMovingDirection;
    private Rigidbody rig;
    private bool isActive;
    // Impactness
    private int object_Current_Helath;
    private int shield_Current_Health;
    public GameManager commonManageOfficialCollisionRelated => GameManager.Ins;
    public int OBJECT_GIVEN_HELATH
    {
        get
        {
            return objectHealth;
        }
    }
    public int OBJECT_CURRENT_HELATH
    {
        get
        {
            return object_Current_Helath;
        }
    }
    public int OBJECT_GIVEN_SHIELD
    {
        get
        {
            return shieldHealth;
        }
    }
    public int OBJECT_CURRENT_SHIELD
    {
        get
        {
            return shield_Current_Health;
        }
    }
    public override void Awake()
    {
        // Current values are copied from the inspector values only here, so disabling and
        // re-enabling the object doesn't restore them.
        object_Current_Helath = objectHealth;
        shield_Current_Health = shieldHealth;
        rig = GetComponent<Rigidbody>();
    }
    public override void Start()
    {

    }
    public override void OnEnable()
    {
        // Captured on every enable. A later Initialize moves the object but doesn't change this
        // base, which Shift_Object offsets from.
        basePosition = transform.position;
    }
    private void Update()
    {
        Move();
    }
    private void FixedUpdate()
    {
    }
    public void Initialize(Vector3 position)
    {
        transform.position = position;
    }
    /// <summary>
    /// per tap executiong value
    /// </summary>
    public void Hit_Object(int value)
    {
        // Stop Collection , hit from collector
        if (isActive)
            return;
        // 1 . shield existed Projectile = -
        {
            // Hit Object
            if (hasShield)
            {
                // has shield
                shield_Current_Health -= value;

                // shield dead
                if (shield_Current_Health <= 0)
                {
                    hasShield = false;
                    // Breaking the shield collects the object only if health was already at or
                    // below zero.
                    if (object_Current_Helath <= 0)
                    {
                        // launch Collect action
                        _OnCollectRampObject?.Invoke(this);
                        isActive = true;
                        return;
                    }
                   
                }
                _OnHitRampObject?.Invoke(this);
            }
            // shield eliminated
            else
            {
                // Health can go below zero; a hit of 8 on 5 leaves -3 and still collects.
                object_Current_Helath -= value;
                if (object_Current_Helath <= 0)
                {
                    // launch Collect action
                    // launch extras
                    _OnCollectRampObject?.Invoke(this);
                    isActive = true;
                    return;
                }
                _OnHitRampObject?.Invoke(this);
            }
        }
    }
    /// <summary>
    /// A trigger collider stops blocking bodies, and isActive makes Hit_Object ignore further taps.
    /// </summary>
    public void MakeCollectible()
    {
        GetComponent<Collider>().isTrigger = true;
        isActive = true;
    }
    public void Shift_Object(Vector3 additionalPosition)
    {
        currentPosition = basePosition + additionalPosition;
        // Tweens over 0.1 s; base (0,1,5) plus (2,0,0) moves the object to (2,1,5). Each call aims
        // from the same base, so offsets don't add up.
        transform.DOMove(currentPosition, .1f);
    }
    private void Move()
    {
    }
    #region Registring RampObject Vodes
    public void Register(TorsaraBehaviour obj)
    {
        // Delegates allow duplicates, so registering the same listener twice makes each event call
        // it twice; one DeRegister removes one copy.
        _OnHitRampObject += obj.OnHitRampObject;
        _OnCollectRampObject += obj.OnCollectRampObject;
    }

    public void DeRegister(TorsaraBehaviour obj)
    {
        _OnHitRampObject -= obj.OnHitRampObject;
        _OnCollectRampObject -= obj.OnCollectRampObject;
    }
    #endregion
}
