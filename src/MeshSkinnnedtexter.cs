/*
 * Holds a SkinnedMeshRenderer and a public vertex array, both exposed in the Inspector.
 */
using UnityEngine;

public class MeshSkinnnedtexter : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public SkinnedMeshRenderer skinnedMeshRenderer;

	public Vector3[] vertices;
}
