/*
 * Shows or hides one sword piece by switching its first child's mesh renderer and collider
 * together. Awake caches the renderer, while the collider is looked up again on each call.
 */
using UnityEngine;

public class SwordBrokenPartUnit : TorsaraBehaviour
{
    public GameObject brokenPart;
    private MeshRenderer mr;
    #region TheUnityMonobehavioursStart
    public override void Awake()
    {
        base.Awake();

        mr = transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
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
    public void EnableUnit()
    {
        mr.enabled = true;
        // Enabled units act as triggers, so they report overlaps without pushing bodies;
        // DisableUnit turns the trigger off as it disables the collider.
        transform.GetChild(0).GetComponent<Collider>().isTrigger = true;
        transform.GetChild(0).GetComponent<Collider>().enabled = true;
    }

    public void DisableUnit()
    {
        mr.enabled = false;
        transform.GetChild(0).GetComponent<Collider>().isTrigger = false;
        transform.GetChild(0).GetComponent<Collider>().enabled = false;
    }
    #endregion MainMethods
}
