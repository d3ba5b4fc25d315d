/*
 * Holds a weapon direction Transform and a private RaycastHit, with empty Awake, Start and Update
 * bodies.
 */
using UnityEngine;
using DG.Tweening;

public class Demo_Execution_Weapon : TorsaraBehaviour
{
    public Transform weaponDirection;
    private RaycastHit raycastHit;
    
    public override void Awake()
    {
        
   }

    public override void Start()
    {
        
    }

    private void Update()
    {
       
    }
}
