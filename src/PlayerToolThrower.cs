/*
 * Holds a spawn point, a hand animation controller and a tool index for throwing; ThrowWeapon and
 * Update have empty bodies, and Awake and Start only call the base class.
 */
using UnityEngine;

public class PlayerToolThrower : TorsaraBehaviour
{
    public int toolindex;
    private CollectionWeaponCustom collectionWeaponCustom;
    public GameObject spawnPoint;
    public HandAnimController playerHandAnimController;

    #region TheUnityMonobehavioursStart
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    private void Update()
    {
    }
    #endregion TheUnityMonobehavioursStart

    public void ThrowWeapon()
    {
    }
}
