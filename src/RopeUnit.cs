/*
 * Sizes one rope segment's capsule collider and visual, then either hangs its joint from the
 * previous segment's body or locks the joint's linear motion as a fixed root.
 */
using UnityEngine;

public class RopeUnit : MonoBehaviour
{
    public Rigidbody rb;
    public ConfigurableJoint cj;
    public CapsuleCollider capCol;
    public GameObject visual;


    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void InitializeRopeUnit(float radius = 1f, float length = 1f, Rigidbody rbPreviousUnit = null, bool isRoot = false)
    {
        
        
        capCol.radius = radius;
        capCol.height = length;
        // The visual is scaled against a base of radius 0.5 and height 2. A radius of 0.25 and a
        // length of 1 give a scale of (0.5, 0.5, 0.5).
        visual.transform.localScale = new Vector3(
            radius / 0.5f,
            length / 2f,
            radius / 0.5f
        );
        if (!isRoot)
        {
            // A null previous body leaves the joint attached to the world.
            cj.connectedBody = rbPreviousUnit;
        }
        else
        {
            
            // Only linear motion is locked, and the connected body already on the joint is left as
            // it is.
            cj.xMotion = ConfigurableJointMotion.Locked;
            cj.yMotion = ConfigurableJointMotion.Locked;
            cj.zMotion = ConfigurableJointMotion.Locked;
        }
    }
    
}
