/*
 * Drives one pooled thrown tool. After the pool hands it out, AfterSpawnAssignParameters sets a
 * fresh tool copy, the rigidbody values, the speeds and the range. Update then moves toolPivot
 * forward and spins toolVisual until the horizontal distance from the start reaches that range. At
 * that point SelfDestroy turns the collider off, and ResetTheBullet zeroes the values and returns
 * the object to its pool. Enemies take damage on trigger contact while the collider is on.
 */
using UnityEngine;

public class PlayerToolBullet : TorsaraBehaviour, IPoolingObj
{
    public int toolindex;

    public GameObject toolVisual;
    public GameObject toolPivot;
    public CollectionWeaponCustom collectionWeaponCustom;

    public float movementSpeed;
    public float rotSpeed;

    private float distanceTravelled; //To stop the weapon after distanceRange(as per the settings)
    private float distanceRange; //The maximum range the bullet can travel regardless

    private Vector3 initialPos;
    private bool isMovingAllowed; //Bool to set off the moving system
    private GameObject tool;

    #region EvdarelProperties
    /// <summary>
    /// The pool sets this when it creates the object, and ResetTheBullet relies on it to hand the
    /// object back.
    /// </summary>
    public PoolingSystemEvdarel poolingSystemEvdarel { get; set; }

    public bool isRunning { get; set; }

    public int index { get; set; }
    #endregion EvdarelProperties
    #region TheUnityMonobehavioursStart
    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// After spawning from pool we are assignhing some values
    /// </summary>
    /// <param name="index"></param>
    /// <param name="_distanceRange"></param>
    /// <param name="_collectionWeaponCustom"></param>
    public void AfterSpawnAssignParameters(int index, float _distanceRange, CollectionWeaponCustom _collectionWeaponCustom)
    {
        toolindex = index;
        // Each spawn puts a copy of the weapon's tool under toolVisual, in place of the copy of the
        // spawn before.
        if (tool != null) Destroy(tool);
        tool = Instantiate(_collectionWeaponCustom.weaponObj, toolVisual.transform);

        // The collider is switched on again here because SelfDestroy switched it off at the end of
        // the previous flight.
        toolVisual.GetComponent<Collider>().enabled = true;

        Rigidbody rb = toolVisual.GetComponent<Rigidbody>();
        rb.mass = _collectionWeaponCustom.mass;
        rb.drag = _collectionWeaponCustom.drag;
        rb.angularDrag = _collectionWeaponCustom.angularDrag;

        collectionWeaponCustom = _collectionWeaponCustom;
        distanceRange = _distanceRange;
        movementSpeed = _collectionWeaponCustom.movementSpeed;
        rotSpeed = _collectionWeaponCustom.rotSpeed;
        // The start point is taken from toolPivot at spawn, so range is measured from where this
        // throw begins.
        initialPos = toolPivot.gameObject.transform.position;
        distanceTravelled = 0.0f;
        isMovingAllowed = true;
    }

    public override void Start()
    {
        base.Start();
    }

    private void Update()
    {
        if (isMovingAllowed)
        {
            toolPivot.transform.Translate(Vector3.forward * Time.deltaTime * movementSpeed);
            toolVisual.transform.Rotate(0.0f, rotSpeed * Time.deltaTime, 0.0f);

            var pPos = toolPivot.gameObject.transform.position;
            // Only x and z count, so height changes do not use up range; for example, a move from
            // (0,5,0) to (3,0,4) gives a distance of 5.
            distanceTravelled = Mathf.Sqrt((pPos.x - initialPos.x) * (pPos.x - initialPos.x) + (pPos.z - initialPos.z) * (pPos.z - initialPos.z));

            if (distanceTravelled >= distanceRange)
            {
                isMovingAllowed = false;
                SelfDestroy();
            }
        }else
        {
            // Once the tool has stopped it keeps spinning; after a reset rotSpeed is 0, so the
            // spin has no effect.
            toolVisual.transform.Rotate(0.0f, rotSpeed * Time.deltaTime, 0.0f);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            var enemy = other.gameObject.GetComponent<TestBreatheFire>();
            // Damage is toolCollectedData + 100 + (damage level − 1) × 100; for example, 20
            // collected at level 3 gives 20 + 100 + 200 = 320.
            enemy.enemyData.health -= collectionWeaponCustom.toolCollectedData + 100.0f + (GameDataManagerEvdarel.Ins.gameData.playerDamageLvl - 1) * 100;
            Debug.Log($"Health: {enemy.enemyData.health}, DamageLevel: {collectionWeaponCustom.toolCollectedData + 100.0f + (GameDataManagerEvdarel.Ins.gameData.playerDamageLvl - 1) * 100}");
        }
    }
    #endregion TheUnityMonobehavioursStart

    public void SelfDestroy()
    {
        isMovingAllowed = false;
        // With the collider off, no more enemy hits are counted after the flight has ended.
        toolVisual.GetComponent<Collider>().enabled = false;

        ResetTheBullet();
    }

    public void ResetTheBullet()
    {
        distanceTravelled = 0.0f;
        distanceRange = 0.0f;
        movementSpeed = 0.0f;
        rotSpeed = 0.0f;
        // The hand-off comes last, after the values are zeroed; the pool marks the object idle and
        // deactivates it by its index.
        poolingSystemEvdarel.DestroyIntoPool(this);
    }

    #region EvdarelOverridingMethod
    public void InitialTasks()
    {
    }

    public void InstantiateFun()
    {
    }

    public void ResetFun()
    {
    }
    #endregion EvdarelOverridingMethod
}
