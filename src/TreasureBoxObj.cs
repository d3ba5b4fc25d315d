/*
 * Shows a money value on a treasure box that scales with building progress. When the box dies, it
 * plays its effects, removes the box after two seconds and raises actionOnTreasureBoxDeath, to
 * which Start attaches BuildingManage's money payout.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class TreasureBoxObj : TorsaraBehaviour
{
    [Header("RampRelated")]
    public RampObject rampObject;
    
    public GameObject canvasBox;
    public TextMeshProUGUI textMesh;
    public Renderer shieldRenderer;
    public Texture shieldTexture;
    public Transform waterVFX;
    Material shieldMaterial;

    [Header("EnemyRelated")]
    public System.Action actionOnTreasureBoxDeath;

    public GameObject BoxAnimVisual;
    public bool isDead;

    public ParticleSystem ChrstBreakParticle;

    public BrokenStoneVisualManage brokenStoneVisualManage;
    
    public float income;
    
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
        
        // The shown value is income times 100 over progressVal, so income 5 at progressVal 50
        // shows ToMoney of 10.
        textMesh.text = Customfun.ToMoney(income*(100/BuildingManage.instance.progressVal));
        
        actionOnTreasureBoxDeath += BuildingManage.instance.GetMoneyOnFactoryComplete;
    }

        
    void Update()
    {
        // Recomputes the string every frame and assigns it only when it has changed.
        if(textMesh.text == Customfun.ToMoney(income * (100/BuildingManage.instance.progressVal)))
            return;
        
        textMesh.text = Customfun.ToMoney(income * (100/BuildingManage.instance.progressVal));
    }
    /// <summary>
    /// These overrides are empty and don't call base, so the TorsaraBehaviour versions don't run
    /// for this object.
    /// </summary>
    public override void OnEnable()
    {
    }
    public override void OnDisable()
    {
    }

    public void TreasureBoxDeath()
    {
        if(waterVFX)
            Instantiate(waterVFX);

        isDead = true;

        // The particle effect and self-destruction are deferred with Invoke, so the death action
        // below runs before either of them.
        Invoke(nameof(DestroySelfAfterTimePassed), 2);

        Invoke(nameof(PlayExplosionPrefibSoundAndSpawnMineObj), 0f);
       
        if (actionOnTreasureBoxDeath != null)
            actionOnTreasureBoxDeath();
    }


    private void DestroySelfAfterTimePassed()
    {
        Destroy(gameObject);
    }

    private void PlayExplosionPrefibSoundAndSpawnMineObj()
    {
        ChrstBreakParticle.Play();
    }

    public override void OnHitRampObject(RampObject rampObject)
    {
        // Ignored until the game is on; the camera follow state is changed only when it isn't
        // already justTarget.
        if(!commonManageOfficial.isGameOn)
            return;
        
        
        base.OnHitRampObject(rampObject);
        rampObject.commonManageOfficialCollisionRelated.TriggerActionOnHitObject(5, this);
        
        
        if (commonManageOfficial.cameraController.followState != CameraController.FollowState.justTarget)
            commonManageOfficial.cameraController.SetFollowState(2);
    }

}
