/*
 * Builds a physics rope as a chain of rope units linked by configurable joints. Both end units are
 * pinned so the chain hangs between them. One builder spaces units evenly between two world points
 * and scales them by the object's x scale. The other lays them along local z at a fixed spacing.
 * The positioned build can take its points from two reference objects set beforehand.
 */
using System.Collections.Generic;
using UnityEngine;

public class RopeEvdarel : MonoBehaviour
{
 public float radius;
 public float length;

 public int steps;

 public GameObject ropeUnitPrefab;
 public GameObject ropeEndPrefab;
 public List<RopeUnit> ropeUnits;

 public GameObject rootPosRef;
 public GameObject tailPosRef;


 private void Start()
 {
  
 }

 private void Update()
 {
  
 }

 public void CreateRopeFromTo(Vector3 from,Vector3 to)
 {
  
  
  
  // Both ends use the end prefab. Their scale and the radius and length passed on are multiplied
  // by lossyScale.x alone, so only the x axis of the parent scale counts.
  var rootRopeUnit = Instantiate(ropeEndPrefab);
  rootRopeUnit.transform.SetParent(transform);
  rootRopeUnit.transform.position = from;
  rootRopeUnit.transform.localScale *= (transform.lossyScale.x);
  
  var tailRopeUnit = Instantiate(ropeEndPrefab);
  tailRopeUnit.transform.SetParent(transform);
  tailRopeUnit.transform.position = to;
  tailRopeUnit.transform.localScale *= (transform.lossyScale.x);
  
  var end1Rope = rootRopeUnit.GetComponent<RopeUnit>();
  // Passing isRoot locks the root's joint motion. The tail gets a null previous body, so its joint
  // has no connected body.
  end1Rope.InitializeRopeUnit(radius*transform.lossyScale.x,length*transform.lossyScale.x, null, true);
  
  var end2Rope = tailRopeUnit.GetComponent<RopeUnit>();
  end2Rope.InitializeRopeUnit(radius*transform.lossyScale.x,length*transform.lossyScale.x);

  
  
  

  // A joint with no connected body is attached to the world, so locking all three axes pins the
  // tail in place.
  var cjofTail = tailRopeUnit.GetComponent<RopeUnit>().cj;
  cjofTail.connectedBody = null;
  cjofTail.xMotion = ConfigurableJointMotion.Locked;
  cjofTail.yMotion = ConfigurableJointMotion.Locked;
  cjofTail.zMotion = ConfigurableJointMotion.Locked;
  
  ropeUnits = new List<RopeUnit>();
  ropeUnits.Add(end1Rope);
  
  
  
  // Creates steps − 2 middle units at fractions i / (steps − 1). With steps 5 they sit at 0.25,
  // 0.5 and 0.75 of the way, and the finished list holds 5 units. With steps of 2 or fewer there
  // are no middle units, and the tail joins the root directly.
  for (int i = 1; i < steps-1; i++)
  {
   var ropeUnitStep = Instantiate(ropeUnitPrefab);
   
   
   
   ropeUnitStep.transform.SetParent(transform);
   
   ropeUnitStep.transform.position = Vector3.Lerp(from, to, (float)i / (steps-1));
   ropeUnitStep.transform.localScale *= transform.lossyScale.x;
   
   ropeUnits.Add(ropeUnitStep.GetComponent<RopeUnit>());

   
   
   // After the Add, Count − 2 is the unit before this one, so the first middle unit hangs from the
   // root and each later one from its predecessor.
   ropeUnitStep.GetComponent<RopeUnit>().InitializeRopeUnit(radius*transform.lossyScale.x,length*transform.lossyScale.x, ropeUnits[ropeUnits.Count - 2].rb);

  }

  // A second joint on the tail holds the last unit, so the chain hangs between its two locked ends.
  var cjToChain = tailRopeUnit.AddComponent<ConfigurableJoint>();
  // The last unit in the list before the tail is added: the final middle unit, or the root if
  // there are none.
  cjToChain.connectedBody = ropeUnits[ropeUnits.Count - 1].rb;
  cjToChain.xMotion = cjToChain.yMotion = cjToChain.zMotion = ConfigurableJointMotion.Locked;
  ropeUnits.Add(end2Rope);
  
  
 }
 
 
 public void CreateRopeAsRootTailRef()
 {
  // rootPosRef and tailPosRef must be assigned, in the inspector or through SetRootAndTail, before
  // this is called.
  CreateRopeFromTo(rootPosRef.transform.position,tailPosRef.transform.position);
 }
 
 /// <summary>
 /// Same chain without world positions. The ends keep the position they were created at, sizes are
 /// not scaled, and middle units are spaced 0.78 apart along local z.
 /// </summary>
 public void CreatRope()
 {
  
  
  var rootRopeUnit = Instantiate(ropeEndPrefab);
  rootRopeUnit.transform.SetParent(transform);
  
  
  var tailRopeUnit = Instantiate(ropeEndPrefab);
  tailRopeUnit.transform.SetParent(transform);
  
  var end1Rope = rootRopeUnit.GetComponent<RopeUnit>();
  end1Rope.InitializeRopeUnit(radius,length, null, true);
  
  var end2Rope = tailRopeUnit.GetComponent<RopeUnit>();
  end2Rope.InitializeRopeUnit(radius,length);

  
  
  

  var cjofTail = tailRopeUnit.GetComponent<RopeUnit>().cj;
  cjofTail.connectedBody = null;
  cjofTail.xMotion = ConfigurableJointMotion.Locked;
  cjofTail.yMotion = ConfigurableJointMotion.Locked;
  cjofTail.zMotion = ConfigurableJointMotion.Locked;
  

  
  ropeUnits = new List<RopeUnit>();
  ropeUnits.Add(end1Rope);
  
  
  for (int i = 1; i < steps-1; i++)
  {
   var ropeUnitStep = Instantiate(ropeUnitPrefab);
    
   
   
   ropeUnitStep.transform.SetParent(transform);
   
   ropeUnitStep.transform.localPosition = new Vector3(0,0,i*0.78f);

   
   ropeUnits.Add(ropeUnitStep.GetComponent<RopeUnit>());

   
   
   ropeUnitStep.GetComponent<RopeUnit>().InitializeRopeUnit(radius,length, ropeUnits[ropeUnits.Count - 2].rb);

  }
  
  
  var cjToChain = tailRopeUnit.AddComponent<ConfigurableJoint>();
  cjToChain.connectedBody = ropeUnits[ropeUnits.Count - 1].rb;
  cjToChain.xMotion = cjToChain.yMotion = cjToChain.zMotion = ConfigurableJointMotion.Locked;
  ropeUnits.Add(end2Rope);
 }

 /// <summary>
 /// Only stores the references. A rope is built from them once CreateRopeAsRootTailRef is called.
 /// </summary>
 public void SetRootAndTail(GameObject r, GameObject t)
 {
  this.rootPosRef = r;
  this.tailPosRef = t;
 }
}
