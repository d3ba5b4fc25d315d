/*
 * Runs the player during ramp play. At startup it finds the scene's TargetFollower and gives it
 * this player's camera position and look points. A right mouse press triggers a time boost through
 * the inventory. On entering a ramp the player remembers it. On leaving, the player ends any
 * active boost, resets the animator and gives the body back to physics.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class PlayerBase : TorsaraBehaviour
{
    public Transform playerVfxHolder;
    public Transform weaponVfxHolder;
    public Transform camera_Position_Point;
    public Transform camera_Look_Point;
    public Inventory playerInventory;
    public float Speed;
    public float SpeedMultiplier;
    public List<float> DistanceValues;
    public float DistanceIndex;
     [HideInInspector]public Ramp currentRamp;
     private TargetFollower cameraFollower;
     private Rigidbody rig;
    public override void Awake()
    {
        rig = GetComponent<Rigidbody>();
        cameraFollower = FindObjectOfType<TargetFollower>();
    }
    public override void Start()
    {
        cameraFollower.SetCamera(camera_Position_Point,camera_Look_Point);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
            playerInventory.Movebleinventory.TimeBoost();
    }
    public override void OnRampStart(Ramp ramp)
    {
        currentRamp = ramp;
    }
    public override void OnRampEnd(Ramp ramp)
    {
        if (playerInventory.Movebleinventory.IsBoostActiveded)
        {
            playerInventory.Movebleinventory.EndBoost();
        }
        // The Animator must be on the first child; the "Empty" trigger is set whether or not a
        // boost was active.
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("Empty");
        // Turning off kinematic mode lets gravity and collisions move the body again once the ramp
        // is left.
        rig.isKinematic = false;
    }
     
    public override void OnGameOver()
    {
    }
}
