/*
 * Declares a component referencing a destination prefab, a destination point and the next Ramp;
 * none of its four methods contain statements.
 */
using UnityEngine;
using DG.Tweening;

public class Collector : TorsaraBehaviour
{
	public GameObject destinationPrefab;
	public Transform destinationPoint;
    public Ramp nextRamp;
    
    public override void Awake()
    {

    }

    public override void Start()
    {
       
    }

    private void Update()
    {
        
    }

    public void Create_Collection_Point()
    {
        
    }
}
