using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SwordBrokenPartsManage : TorsaraBehaviour
{
    public bool isDead;
    public float defaultLengthScale; //Default length scale is the size of the weapon w.r.t 1.
    public BoxCollider bc;
    public TrailRenderer tr;
    private Ramp currentRamp;
    public SwordMeshBreakingSystem[] swordMeshBreakingSystems;
    private float fractionAlive;
    private bool isReady;
    public AnimationCurve acForSwordWidthMul;

    [Header("Strike")]
    public int hitTimesRemaining;
    public DestroyTarget destroyTarget;
    public ParticleSystem slashedParticles;
    public Animator meshDestroyAnimation;
    public List<Renderer> hitableMeshes;
    public WeaponDataEvdarel weaponDataEvdarel;
    #region TheUnityMonobehavioursStart

    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();

        // Breaking setup waits 0.5 s after Start, so DamageSwordBy before then finds no mesh
        // systems.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            InitiateBreakingSystem();
        });
    }

    // Update is called once per frame
    private void Update()
    {
        //------------------- FOR TERMINATING THE PROCESS OF SWORD SIZE ADDITION AND DEATH SWORD ----------------
        if (isDead)
        {
            if (currentRamp != null)
            {
                currentRamp.isAllowedToCollectAnything = false;
            }
        }
    }
    #endregion TheUnityMonobehavioursStart
    #region MainMethods

    public void InitiateBreakingSystem()
    {
        swordMeshBreakingSystems = GetComponentsInChildren<SwordMeshBreakingSystem>();
        // Enemy health above 100 is scaled by 1/100 and split evenly; health 700 with 3 parts
        // gives 2 per part.
        var healthEach = ((GameManager.Ins.enemyData.health - 100.0f) / 100.0f) / swordMeshBreakingSystems.Length;
        for (int i = 0; i < swordMeshBreakingSystems.Length; i++)
        {
            var sm = swordMeshBreakingSystems[i];
            sm.AssignHealthValue(healthEach);
        }

        tr = GetComponent<TrailRenderer>();
        // Enabled then disabled in the same frame, leaving the trail off until something enables
        // it.
        tr.enabled = true;
        tr.enabled = false;
    }

    public void SwordSizeAddition(float value)
    {
    }

    public void raycastMeshOnHitJustForExtraEffect(RaycastHit raycastHit)
    {
        meshDestroyAnimation.transform.position = raycastHit.point;
    }

    /// <summary>
    /// Starts the shrink-to-death tween and damages the first breaking part still alive.
    /// </summary>
    public void DamageSwordBy(float value)
    {
        var defaultWidth = tr.widthMultiplier;
        actionIcon = new KAction_Tween(actionIcon);

        actionIcon.RunAction("Sword Preparing (240)", () =>
        {
            DOVirtual.Float(0.0f, 1.0f, 1.0f, (progression) =>
            {
                transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(0.7f, 1.0f, 0.7f), progression);
                tr.widthMultiplier = Mathf.Lerp(defaultWidth, 0.0f, progression);
            }).OnComplete(DeathSword);
        });

        currentRamp = null;

        // Parts already broken are passed over; the first one still alive takes the damage.
        for (int i = 0; i < swordMeshBreakingSystems.Length; i++)
        {
            var sm = swordMeshBreakingSystems[i];
            if (sm.fractionAlive <= 0.0f)
            {
                Debug.LogWarning($"Matchedd! Counter is: {i}");
                continue;
            }
            else
            {
                sm.DamageSwordBy(value);
                break; //As we don't want to damage the sword unit that has been completely damaged, so we break or if we dont then also its logically ok as we time up after vibration ends.
            }
        }
    }

    /// <summary>
    /// Drops the sword under gravity with a solid collider and a 7x longer trail, then completes
    /// the level.
    /// </summary>
    public void DeathSword()
    {
        actionIcon.RunAction("Sword Death", () =>
        {
            isDead = true;

            var rb = GetComponent<Rigidbody>();
            rb.useGravity = true;
            bc.isTrigger = false;
            tr.time *= 7.0f;

            // Unparented so the fall is not moved by the former parent.
            transform.SetParent(null);
            this.gameObject.AddComponent<ForceFallingTrigger>();

            GameManager.Ins.LevelCompleted();
        });
    }

    /// <summary>
    /// Sword entering in collectables and just destroyed into ashes
    /// </summary>
    /// <param name="ramp"></param>
    public override void OnRampStart(Ramp ramp)
    {
        base.OnRampStart(ramp);

        currentRamp = ramp;

        //--------------------------- Reducing Sword Mesh -----------------------
        ramp.acForSwordWidthMul = acForSwordWidthMul;
    }
    #endregion MainMethods
}
