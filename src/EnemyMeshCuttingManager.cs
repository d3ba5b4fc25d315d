/*
 * Collects an enemy's cutting units, a MeshCutterEvdarel reference, and game object lists split
 * into upper and lower sets. It also keeps one upper and one lower object, a cut flag, a sort
 * mode, a callback for the cut and a cutting centre point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMeshCuttingManager : MonoBehaviour
{
	
	public EnemymeshCuttingunit[] enemymeshCuttingunits;

	
	public MeshCutterEvdarel meshCutterEvdarel;

	
	public List<GameObject> allObjs;

	
	public List<GameObject> upperObjs;

	
	public List<GameObject> lowerObjs;

	
	public GameObject upperObj;

	
	public GameObject lowerObj;

	
	public bool isCut;

	
	public EnemyMeshCuttingManager.SortUpperAndlowerPartMode sortUpperAndlowerPartModeCurrent;

	
	public Action actionOnEnemyCut;

	
	public Vector3 centerPosOfCutting;

	private bool StaightCutForNow = true;

	
	private void Start()
	{
	}

	
	private void Update()
	{
	}

	
	public void SeparateObjs(List<GameObject> goList, bool addRbs = false)
	{
	}

	
	public void CutMeshesAlongMeshCutterEvdarelTesting()
	{
	}

	
	/// <summary>
	/// Picks how objects are sorted into upper and lower parts: by the blade or by height.
	/// </summary>
	public enum SortUpperAndlowerPartMode
	{
		
		AccordingToBlade,
		
		AccrordingToHeight
	}
}
