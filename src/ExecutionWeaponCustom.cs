/*
 * Drives a sword-like weapon that strikes along a raycast while the left mouse button is held.
 * Each strike takes one of two paths. While swordBrokenPartsManage still has hits counted, the
 * strike spends one to play effects and, at the end of a cycle, explodes that manager's target.
 * Otherwise it takes an idle sword unit, flies it to the hit point with DOTween and has
 * meshCutterEvdarel cut the struck mesh. WeaponDataRetrieve, run on OnDataChange, sets range, fire
 * rate, power and durability. Trigger contacts with enemy weapons wear durability down until the
 * execution stage is ended.
 */
using DG.Tweening;
using UnityEngine;

public class ExecutionWeaponCustom : TorsaraBehaviour {
    public int power;
    public float range;
    public float fireRate;
    public Transform weaponDirection;

    public float weaponHealth;
    public MeshSensorToCutObj meshSensorToCutObj;
    public MeshCutterEvdarel meshCutterEvdarel;
    public WeaponDataEvdarel weaponDataForExecution;
    public SwordBrokenPartsManage swordBrokenPartsManage;
    public HandAnimController handAnimController;
    public PlayerControllerCustom playerControllerCustom;
    public SwordMeshUnitsAlignAndManage[] swordMeshUnitsAlignAndManage;



    private RaycastHit raycastHit;
    private float nextStrikeTime;

    public int Power => (int)UpgradedValueOf(weaponDataForExecution.power, UpgradeManager.UpgradeTypesEnum.Power, UpgradeManager.WeaponTypesEnum.ExecutionWeapon);
    public float RangeFloat => UpgradedValueOf(weaponDataForExecution.range, UpgradeManager.UpgradeTypesEnum.Range, UpgradeManager.WeaponTypesEnum.ExecutionWeapon);
    public float FireRate => UpgradedValueOf(weaponDataForExecution.fireRate, UpgradeManager.UpgradeTypesEnum.Firerate, UpgradeManager.WeaponTypesEnum.ExecutionWeapon);

    public override void Awake() {
        base.Awake();
    }

    public override void Start() {
        base.Start();

        meshSensorToCutObj.gameObject.SetActive(false);
    }

    private void Update() {
        // The sword does nothing at zero or negative power, and it needs the mouse held,
        // durability left and fireRate seconds since the last hit before casting.
        if (power <= 0) return;
        if (Input.GetMouseButton(0) && weaponHealth > 0 && Time.time >= nextStrikeTime) {
            // The ray leaves weaponDirection along its up axis and reaches at most range. A miss
            // leaves nextStrikeTime alone, so the next frame tries again.
            if (Physics.Raycast(weaponDirection.position, weaponDirection.up, out raycastHit, range)) {
                // The cooldown starts as soon as something is hit, before any unit is looked for:
                // with fireRate 0.25 at time 10.0, no strike can start before 10.25, even if this
                // one stops at the early return below.
                nextStrikeTime = Time.time + fireRate;
                Debug.Log("Raycast Found");
                Debug.Log(weaponHealth);
                // While the broken-parts counter is positive, hits only play effects. When it
                // reaches 1, the target (if any is left) explodes and the counter is set to 2 and
                // then decremented, so the next cycle begins at 1.
                if (swordBrokenPartsManage.hitTimesRemaining > 0) {
                    if (swordBrokenPartsManage.hitTimesRemaining == 1) {
                        swordBrokenPartsManage.destroyTarget?.Explode(15);
                        // Turning the particle object off and on again sends it through its enable
                        // step once more, which restarts it at every cycle end.
                        swordBrokenPartsManage.slashedParticles.gameObject.SetActive(false);
                        swordBrokenPartsManage.slashedParticles.gameObject.SetActive(true);
                        swordBrokenPartsManage.hitTimesRemaining = 2;
                        swordBrokenPartsManage.destroyTarget = null;
                    }

                    swordBrokenPartsManage.meshDestroyAnimation.gameObject.SetActive(false);
                    swordBrokenPartsManage.meshDestroyAnimation.gameObject.SetActive(true);
                    swordBrokenPartsManage.hitTimesRemaining -= 1;
                    swordBrokenPartsManage.raycastMeshOnHitJustForExtraEffect(raycastHit);
                }
                else {
                    SwordMeshUnitsAlignAndManage swordUnit = null;
                    // The search runs from the last unit backwards. A frame with no unit ready for
                    // a cut makes no strike.
                    for (var i = swordMeshUnitsAlignAndManage.Length - 1; i >= 0; i--) {
                        if (swordMeshUnitsAlignAndManage[i].isReadyForMeshCut) {
                            swordUnit = swordMeshUnitsAlignAndManage[i];
                            break;
                        }
                    }
                    if (swordUnit == null) return;

                    // The hand animation plays as soon as a unit is available, even when the
                    // sensor below returns null and the strike goes no further.
                    handAnimController.AnimateHand();

                    // A null result ends the strike here. A found mesh is added to hitableMeshes
                    // before the unit moves.
                    var meshSensorToCutter = meshSensorToCutObj.SwordHitsAnotherTargetObject(raycastHit);
                    if (meshSensorToCutter != null) {
                        swordBrokenPartsManage.hitableMeshes.Add(meshSensorToCutter);

                        var swordWithSpeed = 50.0f;
                        var shrinkSwordDistance = 10.0f;
                        var crumbleSpeed = 5.0f;

                        // g is a temporary pivot at the weapon whose up axis points against the
                        // surface normal, into the struck surface. The unit is parented to it
                        // later, and it is destroyed when the last swing ends.
                        var g = new GameObject();
                        g.transform.position = weaponDirection.position;
                        g.transform.up = -raycastHit.normal;
                        var worldRaycastHitUpAxis = g.transform.up;


                        swordUnit.gameObject.SetActive(true);
                        swordUnit.weaponDirection = weaponDirection;
                        swordUnit.raycastHit = raycastHit;
                        swordUnit.swordAnimation();
                        swordUnit.powerScailing = power;
                        var tfer = swordUnit.transform;
                        // Because this axis points into the surface, the unit is placed
                        // shrinkSwordDistance, 10 units, past the hit point.
                        tfer.position = raycastHit.point + worldRaycastHitUpAxis * shrinkSwordDistance;
                        tfer.up = worldRaycastHitUpAxis;

                        var hitObjectWeapon = raycastHit.transform.GetComponent<WeaponBase>();
                        if (hitObjectWeapon != null) {
                            Debug.Log("Calling Swords Mesh Cutting System! STEP-2");

                            var hitNormal = raycastHit.normal;
                            var hitPoint = raycastHit.point;

                            // destPos lies another 10 units in, 20 past the hit, so time = 20 /
                            // (50 + 30) = 0.25 seconds.
                            var destPos = tfer.position + tfer.up * shrinkSwordDistance;

                            var time = (hitPoint - destPos).magnitude / (swordWithSpeed + 30.0f);

                            // The unit is then pulled back 100 units out along the normal and
                            // moved onto the hit point over that 0.25 seconds.
                            tfer.position = hitPoint + hitNormal * 100.0f;
                            tfer.up = worldRaycastHitUpAxis;
                            tfer.DOMove(hitPoint, time);

                            swordUnit.UnhitableMesh =
                                hitObjectWeapon.swordMeshUnitsAlignAndManage.UnhitableMesh;
                            swordUnit.hitableMesh = hitObjectWeapon.swordMeshUnitsAlignAndManage.hitableMesh;
                            // The unit takes the struck weapon's mesh lists and stats before that
                            // weapon is told it was hit by this unit.
                            swordUnit.AssignStatsOfSword(hitObjectWeapon);
                            hitObjectWeapon.OnHitWeapon(swordUnit);

                            // This shifts the stored hit point 50 units into the surface before
                            // the cut. The field keeps the shifted point until the next raycast
                            // overwrites it.
                            raycastHit.point = raycastHit.point + worldRaycastHitUpAxis * 50.0f;
                            meshCutterEvdarel.CreatingTexturesForObject(swordUnit,
                                raycastHit, null);

                            Debug.Log("Swords Mesh Cutting Created");
                            swordUnit.weaponScript = this;
                            // The hit sound comes from the shared ammo data and plays only when
                            // one is set.
                            var swordGotHitAudio = Ammos.ammoData.bulletHitSound;

                            if (swordGotHitAudio != null) {
                                Sound.PlaySoundObj(swordGotHitAudio, true);
                            }
                        }
                        else {
                            // On a target that is not a weapon, the unit stops 10 units short of
                            // the surface at speed 55 (50 + 5). The cut happens only after the
                            // move finishes, with the hit of this strike.
                            var cutHit = raycastHit;
                            tfer.DOMove(raycastHit.point + worldRaycastHitUpAxis * shrinkSwordDistance,
                                Vector3.Distance(raycastHit.point, tfer.position) /
                                (swordWithSpeed + crumbleSpeed)).OnComplete(() => {
                                    meshCutterEvdarel.CreatingTexturesForObject(swordUnit,
                                        cutHit, null);
                                    swordUnit.weaponScript = this;
                                }
                            );
                        }

                        // Clearing and then setting the parent keeps the unit's world pose as it
                        // moves under the pivot, so the pivot's rotations swing it.
                        tfer.SetParent(null);
                        tfer.SetParent(g.transform);
                        // The pivot first levels to zero rotation in 0.2 seconds. Then,
                        // speed-based, the unit slides toward local (0, 0, 200) at 50 units per
                        // second while the pivot turns to z = swordUnit.randomNum at 50 degrees
                        // per second.
                        g.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.2f).SetEase(Ease.Linear)
                            .OnComplete(() => {
                                tfer.DOLocalMove(new Vector3(0.0f, 0.0f, 200.0f), swordWithSpeed)
                                    .SetSpeedBased().SetEase(Ease.Linear);
                                tfer.DOLocalRotate(new Vector3(0.0f, 0.0f, 0.0f), swordWithSpeed)
                                    .SetSpeedBased().SetEase(Ease.Linear);
                                g.transform.DORotate(new Vector3(0.0f, 0.0f, swordUnit.randomNum),
                                        swordWithSpeed).SetSpeedBased().SetEase(Ease.Linear).OnComplete(() => {
                                            // When the final swing ends, the unit leaves the
                                            // pivot, the pivot is destroyed and every sword unit
                                            // is hidden, which makes them all available for the
                                            // next hit.
                                            tfer.SetParent(null);
                                            Destroy(g);

                                            for (var i = 0; i < swordMeshUnitsAlignAndManage.Length; i++) {
                                                swordMeshUnitsAlignAndManage[i].gameObject.SetActive(false);
                                            }
                                        }
                                    );
                            }
                        );
                    }
                }
            }
        }
    }

    public override void OnEnable()
    {
       
    }

    public override void OnDataChange() {
        WeaponDataRetrieve();
    }

    /// <summary>
    /// Rereading the data also refills durability, so weaponHealth returns to the data's Durability
    /// on every data change. Power adds the execution power increase from poms on top of the
    /// upgraded value.
    /// </summary>
    public void WeaponDataRetrieve() {
        range = RangeFloat;
        fireRate = FireRate;
        power = Power + weaponDataForExecution.poms.playerWeaponData_Execution_Increase_Power;
        
        swordBrokenPartsManage.weaponDataEvdarel.Durability = weaponDataForExecution.Durability;
        weaponHealth = weaponDataForExecution.Durability;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Each entering collider that carries EnemyWeaponObject costs one point, but the zero
        // check below runs for every collider. With durability 3, the third enemy weapon drops
        // health to 0 and ends the stage.
        var weaponPassedThrough = other.GetComponent<EnemyWeaponObject>();
        if (weaponPassedThrough != null)
        {
            weaponHealth -= 1;
        }

        if (weaponHealth > 0) return;
        ExecutionStageManager.EndExecutionLevelAndProceed();
    }

    public override void OnRampStart(Ramp ramp)
    {

    }

    /// <summary>
    /// Each sword unit is hidden. On an object named exactly Fire_Sword, each unit is also cloned
    /// under the same parent. Because the clone is taken from the now hidden unit, it starts
    /// hidden, with emission switched on in the materials of its unhitable and hitable meshes.
    /// </summary>
    public void SwordMeshBuildingGetReady() {
        foreach (var swordUnit in swordMeshUnitsAlignAndManage) {
            var meshCutter = swordUnit.gameObject;
            meshCutter.SetActive(false);
            switch (this.gameObject.name) {
                case "Fire_Sword": {
                    var newClone = Instantiate(meshCutter, meshCutter.transform.parent);
                    var newFireSwordMeshManage = newClone.GetComponent<SwordMeshUnitsAlignAndManage>();
                    foreach (var unhitableMesh in newFireSwordMeshManage.UnhitableMesh)
                        unhitableMesh.material.EnableKeyword("_EMISSION");

                    foreach (var hitableMesh in newFireSwordMeshManage.hitableMesh)
                        hitableMesh.material.EnableKeyword("_EMISSION");

                    break;
                }
            }
        }
    }
}
