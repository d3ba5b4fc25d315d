/*
 * Fires pooled bullets on a countdown timer and keeps its stats in step with upgrade data. Update
 * calls ShootWeapon every frame. ShootWeapon runs the timer down, then takes a bullet from
 * weaponPool, places it at this object and hands it range and this weapon. OnDataChange and
 * OnGameDataLoad both go through WeaponDataRetrieve, which first makes sure the pool matches the
 * data's bullet prefab and then copies the upgraded values into the power, range and fireRate
 * fields that ShootWeapon reads. TempGameplayDataClass holds added stats for each weapon kind, and
 * its Reset sets them to zero.
 */
using DG.Tweening;
using UnityEngine;

public class CollectionWeaponCustom : TorsaraBehaviour {
    public int power;
    public float range;
    public float fireRate;
    private float coolDownTime;
    public GameObject bulletPrefab;
    private float actualLength;
    private float currentShootingTime;
    public System.Action actionOnShooting;
    public PoolingSystemEvdarel weaponPool;
    public WeaponDataEvdarel weaponDataForCollection;
    private UpgradeManager upgradeManagerLocal;

    [Header("Tool")]
    public GameObject weaponObj;
    public float mass;
    public float drag;
    public float angularDrag;
    public float movementSpeed;
    public float rotSpeed;
    public float toolCollectedData;

    /// <summary>
    /// The cast truncates the upgraded value, so 7.9 becomes 7.
    /// </summary>
    public int Power => (int)UpgradedValueOf(weaponDataForCollection.power, UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.CollectionWepaon);
    public float RangeFloat => UpgradedValueOf(weaponDataForCollection.range, UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.CollectionWepaon);
    public float FireRate => UpgradedValueOf(weaponDataForCollection.fireRate, UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.CollectionWepaon);

    public override void Awake() {
        
    }
    public override void Start() {

    }

    private void Update() {
        ShootWeapon();
    }

    public override void OnDataChange() {
        WeaponDataRetrieve();
    }

    public override void OnGameDataLoad() {
        WeaponDataRetrieve();
    }

    public void SetLineLength(float lenght) {
        this.actualLength = lenght;

    }

    /// <summary>
    /// Only the plain fields are read here, so upgrades reach the bullets only after
    /// WeaponDataRetrieve has copied them. weaponPool has to exist by the first frame, either from
    /// the inspector or from an earlier data load.
    /// </summary>
    public void ShootWeapon() {
        if (currentShootingTime <= 0) {
            // The interval is added rather than assigned, so any overshoot carries over: with
            // fireRate 0.5 and the timer at -0.01, it becomes 0.49. At most one shot is made per
            // frame, and with fireRate 0 the timer stays at 0, so a bullet fires every frame.
            currentShootingTime += fireRate;
            this.actionOnShooting?.Invoke();


            GameObject bulletGO = weaponPool.InstantiateFromPool();
            PlayerToolBullet weaponBullet = bulletGO.GetComponent<PlayerToolBullet>();
            weaponBullet.transform.position = transform.position;
            weaponBullet.AfterSpawnAssignParameters(weaponBullet.index, range, this);
        } else {
            currentShootingTime -= Time.deltaTime;
        }
    }


    public void HitRampObj(RampObject rampObject) {
        
    }

    public override void OnRampStart(Ramp ramp) {
        
    }

    public override void OnRampEnd(Ramp ramp) {
        
    }

    public override void OnEnable() {
        
    }

    public void WeaponDataRetrieve() {
        // The pool is checked before the stats are copied, so a changed bullet prefab is in place
        // by the next shot.
        CreateWeaponPool();

        power = Power;
        range = RangeFloat;
        fireRate = FireRate;
        upgradeManagerLocal = UpgradeManager;
    }

    /// <summary>
    /// A pool is rebuilt only when none exists or its prefab no longer matches the data's bullet
    /// prefab. The old pool's GameObject is destroyed first, and the new one gets maxObjectsInPool
    /// 50 before CreateThePool runs.
    /// </summary>
    private void CreateWeaponPool() {
        bool makeNewPool = false;

        if (weaponPool == null) {
            makeNewPool = true;
        }
        else {
            if (weaponPool.poolingObj != weaponDataForCollection.bulletPrefab) {
                makeNewPool = true;
            }
        }

        if (makeNewPool == true) {
            if (weaponPool != null) {
                Destroy(weaponPool.gameObject);
            }

            weaponPool = new GameObject().AddComponent<PoolingSystemEvdarel>();
            weaponPool.gameObject.name = "CollectionAmmoPool";
            weaponPool.poolingObj = weaponDataForCollection.bulletPrefab;
            weaponPool.maxObjectsInPool = 50;
            weaponPool.CreateThePool();
        }
    }
}

public class TempGameplayDataClass {
    public int playerWeaponData_Collection_Added_Power_Temp;
    public float playerWeaponData_Collection_Added_FireRate_Temp;
    public float playerWeaponData_Collection_Added_Range_Temp;
    public float playerWeaponData_Collection_Added_Income_Temp;

    public int playerWeaponData_Execution_Added_Power_Temp;
    public float playerWeaponData_Execution_Added_FireRate_Temp;
    public float playerWeaponData_Execution_Added_Range_Temp;
    public float playerWeaponData_Execution_Added_Income_Temp;

    

    /// <summary>
    /// Sets all eight added-stat fields back to zero and logs the reset.
    /// </summary>
    public void Reset() {
        playerWeaponData_Collection_Added_Power_Temp = 0;
        playerWeaponData_Collection_Added_FireRate_Temp = 0;
        playerWeaponData_Collection_Added_Range_Temp = 0;
        playerWeaponData_Collection_Added_Income_Temp = 0;

        playerWeaponData_Execution_Added_Power_Temp = 0;
        playerWeaponData_Execution_Added_FireRate_Temp = 0;
        playerWeaponData_Execution_Added_Range_Temp = 0;
        playerWeaponData_Execution_Added_Income_Temp = 0;

        Debug.Log("Global Custom Stats Reset!");
    }
}
