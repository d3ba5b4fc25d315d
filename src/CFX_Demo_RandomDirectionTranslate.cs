/*
 * Moves the object every frame along a direction chosen once in Start, optionally adding a gravity
 * drift.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 10;
	public Vector3 baseDir;
	public Vector3 axis;
	public bool gravity;

    private Vector3 dir;
	
	void Start()
	{
		// With an object named "CFX Demo New Dir" present, the direction runs from the camera to
		// this object and is not normalized, so the object moves faster the farther it is from the
		// camera.
		if (GameObject.Find("CFX Demo New Dir"))
		{
			this.dir = gameObject.transform.position - Camera.main.transform.position;
		}else
			this.dir = (this.baseDir + new Vector3(Random.Range(-this.axis.x, this.axis.x), Random.Range(-this.axis.y, this.axis.y), Random.Range(-this.axis.z, this.axis.z))).normalized;
	}
	
	void Update()
	{
		base.transform.position += this.dir * this.speed * Time.deltaTime;
		// This adds a constant downward drift rather than an acceleration.
		if (this.gravity)
			base.transform.position += Physics.gravity * Time.deltaTime;
	}
}
