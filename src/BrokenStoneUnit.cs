/*
 * TorsaraBehaviour subclass overriding Awake and Start, with a public method that returns a list
 * of MeshFilter components.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrokenStoneUnit : TorsaraBehaviour
{
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public List<MeshFilter> CreateBrokenMeshesList()
	{
		return default(List<MeshFilter>);
	}

	private void Update()
	{
	}
}
