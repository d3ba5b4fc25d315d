/*
 * Wraps a LineRenderer with a default shooting length, a cooldown time and private length and
 * timer fields; Awake, Start, Update and SetLineLength run no statements.
 */
using UnityEngine;

public class Demo_Collection_Weapon : TorsaraBehaviour
{
    public LineRenderer lineRenderer;
    public float defaultShootingLength;
    public float coolDownTime;
    private float actualLength;
    private float currentShootingTime;

    public override void Awake()
    {
       
    }


    public override void Start()
    {
        
    }


    void Update()
    {
        
    }


    public void SetLineLength(float lenght)
    {
        
    }
}
