using System;
using UnityEngine;
using UnityEngine.UI;

public class MeshSensorToCutObj : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Unity still calls an empty Update every frame.
	/// </summary>
	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnTriggerStay(Collider other)
	{
	}

	private void OnTriggerExit(Collider other)
	{
	}

	public void Restart()
	{
	}

	/// <summary>
	/// The renderer of the object the sword hit, or null when it has none.
	/// </summary>
	public Renderer SwordHitsAnotherTargetObject(RaycastHit raycastHit)
	{
		return raycastHit.transform.GetComponent<Renderer>();
	}

	public Slider sliderRot;

	public Slider sliderMove;

	/// <summary>
	/// The caller assigns this, and it may be null.
	/// </summary>
	public Action actionAfterMeshCut;

	public Action actionBeforeMeshCut;

	private MeshCutterEvdarel meshCutterEvdarel;
}
