/*
 * While the right mouse button is held, orbits this object horizontally around rotationCenter and
 * keeps it facing that point.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it.
    /// </summary>
    public static bool rotating;
    public float speed = 5;
    public Transform rotationCenter;
	
	void Update()
	{
		if (Input.GetMouseButtonDown(1))
		{
			rotating = true;
		}else 
		if (Input.GetMouseButtonUp(1))
		{
			rotating = false;
		}
		
		if (rotating)
		{
			float x = Input.GetAxis("Mouse X");
            base.transform.RotateAround(this.rotationCenter.position, Vector3.up, x * this.speed);
			base.transform.LookAt(this.rotationCenter);
		}
	}
}
