/*
 * Tracks the health of one sword part. On damage, it tweens the share still alive from its old
 * value to its new one over one second and passes each step to
 * swordMeshUnitsAlignAndManage.ActivateUnitByFraction. SwordBrokenPartsManage assigns the health
 * before any damage is applied.
 */
using DG.Tweening;
using UnityEngine;

public class SwordMeshBreakingSystem : TorsaraBehaviour
{
    public SwordMeshUnitsAlignAndManage swordMeshUnitsAlignAndManage;
    public float swordHealthGiven;
    public float swordHealth;
    public float fractionAlive;

    #region TheUnityMonobehavioursStart
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    private void Update()
    {
    }
    #endregion TheUnityMonobehavioursStart
    #region MainMethods
    /// <summary>
    /// Each part starts full: health equals the given value and fractionAlive is 1.
    /// </summary>
    public void AssignHealthValue(float val)
    {
        swordHealthGiven = val;
        swordHealth = val;
        fractionAlive = 1.0f;
    }

    public void DamageSwordBy(float value)
    {
        // The share is recomputed before subtracting, so the tween starts at the share before the
        // hit; for example, with 10 given and 10 left, damage of 4 tweens from 1.0 to 0.6.
        fractionAlive = swordHealth / swordHealthGiven;
        swordHealth -= value;

        actionIcon = new KAction_Tween(actionIcon);

        actionIcon.RunAction("Sword Preparing (236)", () =>
        {
            DOVirtual.Float(fractionAlive, swordHealth / swordHealthGiven, 1.0f, (progression) =>
            {
                swordMeshUnitsAlignAndManage.ActivateUnitByFraction(progression);
                // fractionAlive follows the tween, so SwordBrokenPartsManage sees the part as
                // broken only once the value reaches 0 or below.
                fractionAlive = progression;
            });
        });
    }
    #endregion MainMethods
}
