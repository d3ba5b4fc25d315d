using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a built ramp holds: its objects, where it ends, and its colour and strength.
/// </summary>
[System.Serializable]
public class Ramp_data
{
    public Ramp ramp;
    public Vector3 endPosition;
    public List<GameObject> negetiveObject = new List<GameObject>();
    /// <summary>
    /// Objects stacked in each column.
    /// </summary>
    public int objectsLenth = 3;
    public Color ramp_Color;
    public float strength;
    public Rampobjects_Maker.RampColums_Maker rampColumsMaker;
}
