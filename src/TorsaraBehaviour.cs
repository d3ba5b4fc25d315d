using UnityEngine;

/// <summary>
/// Base of the game's behaviours. The manager hands every enabled one the game states and the ramp
/// events; a ramp object hands its hits to the behaviours registered with it, and at Start each
/// behaviour registers with the ramp objects it holds.
/// </summary>
public class TorsaraBehaviour : MonoBehaviour
{
    public KAction_Tween actionIcon;
    private UpgradeManager upgradeManagerFound;
    private Transform backpackHolder;

    public Transform tf => transform;

    public Vector3 position => transform.position;

    public GameManager commonManageOfficial => GameManager.Ins;

    /// <summary>
    /// Holder made under this object on first use, for the effects it spawns.
    /// </summary>
    public Transform backpack
    {
        get
        {
            if (backpackHolder == null)
            {
                backpackHolder = new GameObject("Backpack").transform;
                backpackHolder.SetParent(transform, false);
            }
            return backpackHolder;
        }
    }

    public UpgradeManager UpgradeManager
    {
        get
        {
            if (upgradeManagerFound == null)
                upgradeManagerFound = FindObjectOfType<UpgradeManager>();
            return upgradeManagerFound;
        }
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        foreach (RampObject rampObject in GetComponentsInChildren<RampObject>())
            rampObject.Register(this);
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void OnNone()
    {
    }

    public virtual void OnGameInitializing()
    {
    }

    public virtual void OnGameDataLoad()
    {
    }

    public virtual void OnGameStart()
    {
    }

    public virtual void OnGameOver()
    {
    }

    public virtual void OnDataChange()
    {
    }

    public virtual void OnChangeGameState(GameState gameState)
    {
    }

    public virtual void OnSelfDistributionAction(TorsaraManager torsaraPManager)
    {
    }

    public virtual void OnRampStart(Ramp ramp)
    {
    }

    public virtual void OnRampEnd(Ramp ramp)
    {
    }

    public virtual void OnIncomeUpdate(Vector3 pos, float income)
    {
    }

    public virtual void OnHitRampObject(RampObject rampObject)
    {
    }

    public virtual void OnCollectRampObject(RampObject rampObject)
    {
    }

    public virtual void ApplyData()
    {
    }

    public virtual void OnCollected()
    {
    }

    /// <summary>
    /// A stat from the weapon data with the upgrade and this run's bonus for it added.
    /// </summary>
    protected float UpgradedValueOf(float dataValue, UpgradeManager.UpgradeTypesEnum upgradeType, UpgradeManager.WeaponTypesEnum weaponType)
    {
        return dataValue + UpgradeManager.GetUpgradeValueCurrentOf(upgradeType, weaponType)
            + UpgradeManager.GetUpgradeValueCurrentOf(upgradeType, weaponType, true);
    }
}
