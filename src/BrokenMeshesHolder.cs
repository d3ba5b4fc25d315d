/*
 * Unity component holding an array of rigidbodies, a private list of positions and a GameObject
 * reference; every method body here is empty, so calling them does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class BrokenMeshesHolder : MonoBehaviour
{
	private void Start()
	{
        
    }

	private void Update()
	{
        
	}

	public void EnablePhysicsFalling()
	{
        
    }

	public void DisablePhysicsFalling()
	{
        
    }

	public void InitialTasks()
	{
        
    }

	public void ResetBrokenMeshes()
	{
        
    }

    /// <summary>
    /// Public, so Unity serializes it and it can be assigned in the Inspector.
    /// </summary>
    public Rigidbody[] brokenMeshesRbs;

    private List<Vector3> initialPoses;

    public GameObject CG;
}
