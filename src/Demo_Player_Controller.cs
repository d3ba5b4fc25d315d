/*
 * Pairs a PlayerBase with private Rigidbody, current Ramp, collection weapon and last mouse X
 * fields; its Unity callbacks, trigger handler and Create_Visuals have empty bodies.
 */
using UnityEngine;
using DG.Tweening;

public class Demo_Player_Controller : TorsaraBehaviour
{
    public PlayerBase playerBase;
    private Rigidbody rig;
    private Ramp currentRamp;
    private Demo_Collection_Weapon weapon;
    private float lastMouseXPosition;

    public override void Awake()
    {
        
    }

    public override void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void FixedUpdate()
    {
        
    }

    private void LateUpdate()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        
    }

    /// <summary>
    /// GameManager.StartRamp hands Broadcast a callback that calls OnRampStart on a behaviour,
    /// after currentActiveRamp is already set.
    /// </summary>
    public override void OnRampStart(Ramp ramp)
    {
       
    }

    private void Create_Visuals(Ramp ramp)
    {
        
    }
}
