using System.Collections; using System.Collections.Generic; using UnityEngine;

/// <summary>
/// Each Euler angle is drawn on its own range once at start, then never changes.
/// </summary>
public class CFX_Demo_RandomDir : MonoBehaviour
{
    public Vector3 min;						// Set desired Vector3 in inspector
    public Vector3 max;						// Set desired Vector3 in inspector

    void Start()
	{
        float x = Random.Range(min.x, max.x);
		float y = Random.Range(min.y, max.y);
		float z = Random.Range(min.z, max.z);
		transform.rotation = Quaternion.Euler (x, y, z);
	}
}
