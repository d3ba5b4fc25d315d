/*
 * Switches off this object's BoxCollider, so it stops colliding and triggering.
 */
using UnityEngine;

public class BoxColliderRelatedFun : MonoBehaviour
{
    public void DisableCollider()
    {
        GetComponent<BoxCollider>().enabled = false;
    }
}
