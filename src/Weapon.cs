/*
 * A weapon component tied to a CollectibleObject. Awake caches that component, FireOn stores the
 * layer mask, optional animator and direction point and sets the fire flag, and FireOFF clears the
 * flag. Fire calls MoonEvent on this GameObject with the name "Weapon/Fire" and a null argument.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RequireComponent ensures a CollectibleObject is present, so the GetComponent call in Awake finds
/// one.
/// </summary>
[RequireComponent(typeof(CollectibleObject))]
public class Weapon : TorsaraBehaviour
{
    public WeaponType weaponType;
    public GameObject vfx;
    public GameObject canvas;
    public Image fillImage;
    public AnimationCurve weaponDroppingCurve;
    public WeaponData weaponData;
    public BulletData bulletData;
    public Transform[] bulletSpawnPoints;
    public bool fireIsOn;
    float fireCoolDown;
    Transform directionPoint;
    public LayerMask layerMask;
    [HideInInspector] public CollectibleObject collectableObject;
    Animator anim;

    [HideInInspector] public BulletData preservedBulletData;
    [HideInInspector] public WeaponData preservedWeaponData;

    public override void OnEnable() { }
    public override void Awake()
    {
        collectableObject = GetComponent<CollectibleObject>();
    }
    public override void Start() { }
    void Update()
    {
    }

    void FixedUpdate()
    {
    }
    void LateUpdate()
    {
    }
    public void FireOn(LayerMask layerMask, Animator anim = null, Transform directionPoint = null)
    {
        fireIsOn = true;
        this.directionPoint = directionPoint;
        // A null animator keeps the one already stored, but a null direction point overwrites the
        // stored point.
        if (anim != null) this.anim = anim;
        this.layerMask = layerMask;
    }
    public void FireOFF()
    {
        fireIsOn = false;
    }
    public void MakeThisGunCollectable()
    {
    }
    public void MakeThisGunCollected()
    {
    }

    public void Fire()
    {
        this.gameObject.MoonEvent("Weapon/Fire",null);
    }
    void MeleeAttack()
    {

    }
}
