/*
 * Keeps this object in step with the player's hand data and shows a bobbing, rotating copy of a
 * weapon under refPosForDummyHand. Awake looks up the hand data by tag and the upgrade manager by
 * object name. A game data load copies the weapon collection and then shows the first weapon.
 * Update mirrors the hand's income only while the game state is GameRunning.
 */
using UnityEngine;

public class PlayerHandObj : TorsaraBehaviour
{
    public HandDataEvdarel handData;
    public UpgradeManager upgradeManager;

    public float income;

    public WeaponDataEvdarel[] weaponDataCollection;

    public GameObject dummyToolInHand;
    public Transform refPosForDummyHand;

    public HandAnimController handAnimController; //In this class there are all the methods needed to playing the player's animation

    public CollectionWeaponCustom collectionWeaponCurrent;
    public ExecutionWeaponCustom executionWeaponCurrent;

    #region TheUnityMonobehavioursStart
    public override void Awake()
    {
        base.Awake();

        // FindWithTag gives null when no object carries the PlayerHandBase tag, so that object
        // must be in the scene when Awake runs.
        handData = GameObject.FindWithTag("PlayerHandBase").gameObject.GetComponent<HandDataEvdarel>();
        upgradeManager = GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>();
    }

    public override void Start()
    {
        base.Start();
    }

    private void Update()
    {
        if (GameManager.Ins.currentGameState == GameState.GameRunning)
            income = handData.income;
    }

    #endregion TheUnityMonobehavioursStart
    public override void OnChangeGameState(GameState gameState)
    {
        base.OnChangeGameState(gameState);
    }
    #region EvdarelOverrideAndConnectedMethods

    public override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// Called when the Game is full restarted
    /// </summary>
    public override void OnGameDataLoad()
    {
        base.OnGameDataLoad();
        // The weapon collection has to be copied before the first dummy tool is built, because
        // GetADummyToolinHand reads from it.
        HandDataRetrieve();
    }
    public override void OnDataChange()
    {
        base.OnDataChange();
    }

    public override void OnGameStart()
    {
        base.OnGameStart();
    }
    #endregion EvdarelOverrideAndConnectedMethods
    #region EvdarelOwnMethods

    public void HandDataRetrieve()
    {
        // Assigning an array shares the reference, so later changes to entries in handData's array
        // also show here.
        weaponDataCollection = handData.weaponDataCollection;

        GetADummyToolinHand(0);
    }

    public void GetADummyToolinHand(int index)
    {
        // Only one dummy tool is kept: the previous one is destroyed before the new one is made.
        if (dummyToolInHand != null)
            Destroy(dummyToolInHand);

        // index must be within weaponDataCollection; HandDataRetrieve always passes 0, so the
        // collection needs at least one entry.
        dummyToolInHand = Instantiate(weaponDataCollection[index].weaponObj, refPosForDummyHand.position, Quaternion.identity);
        dummyToolInHand.transform.SetParent(refPosForDummyHand);

        // These are read after SetParent, so the bobbing and rotating components get values
        // relative to refPosForDummyHand.
        Vector3 dummyToolLocalPos = dummyToolInHand.transform.localPosition;
        Vector3 dummyToolTargetRot = dummyToolInHand.transform.localEulerAngles;

        dummyToolInHand.AddComponent<KoiBobbing>().Setup(1, 0.1f, 1.0f, dummyToolLocalPos, 0.5f);
        dummyToolInHand.AddComponent<KoiRotating>().Setup(180.0f, 0.0f, 0.0f, dummyToolLocalPos, 0.5f);
        dummyToolInHand.layer = LayerMask.NameToLayer("Default");
    }
    #endregion EvdarelOwnMethods
}
