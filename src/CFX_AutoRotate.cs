using UnityEngine;

#pragma warning disable 114,108

// Rotate any GameObject which this script is attached to.
public class CFX_AutoRotate : MonoBehaviour
{
	// Vector3 rotation value, set in inspector
	public Vector3 rotation;
	
	// Local or World space
	public Space space = Space.World;					
	
    // Perform rotation on update frame
    void Update()
	{
        // Rotate using set space, World or Local 
		if (space == Space.World)
		{
			// Values are scaled by 50, so 1 means 50 degrees per second. x turns about
			// Vector3.left. The three turns are applied x, y, z in order.
			transform.Rotate(Vector3.left * Time.deltaTime * rotation.x * 50, Space.World);
			transform.Rotate(Vector3.up * Time.deltaTime * rotation.y * 50, Space.World);
			transform.Rotate(Vector3.forward * Time.deltaTime * rotation.z * 50, Space.World);
		}
		else if (space == Space.Self)
		{
			transform.Rotate(Vector3.left * Time.deltaTime * rotation.x * 50, Space.Self);
			transform.Rotate(Vector3.up * Time.deltaTime * rotation.y * 50, Space.Self);
			transform.Rotate(Vector3.forward * Time.deltaTime * rotation.z * 50, Space.Self);
		}
	}
}
