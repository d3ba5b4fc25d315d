using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// How a ramp built under these rules lays out its objects: columns of the prefab, or one block
/// wall.
/// </summary>
[System.Serializable]
public class RampObject_Data
{
    public RampRules rampRules;
    public GameObject rampObjectPrefab;
    public Rampobjects_Maker.RampColums_Maker rampColumsMaker;
    public List<int> shuffledColumns;
    public Vector3 spacingBetweenObjects;
    public Vector3Int columnsCount;
    public Vector3 basePosition;
    public Color rampColor;
    public float rampStrenth;
}
