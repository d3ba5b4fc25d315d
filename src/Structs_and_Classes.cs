/*
 * Plain data holders: serializable inventory and snapshot types, float holders for vectors and
 * quaternions, a pooling contract, editor button colors and a conditional-hide inspector
 * attribute.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public struct Inventory
{
    public List<GameObject> playerVisuals;
    public List<GameObject> collectionRampWeapons;
    public List<GameObject> executionWeapons;
    public MovebleInventory Movebleinventory;
}

public class KV_Vector
{
    public float x, y, z;
}

[Serializable]
public class NT
{
    public Vector3 position;
    public Quaternion rotation;
    public float testFlot;
    public GameplayData gameplayData;
    public int testInt;
}

public class KV_Quaternion
{
    public float x, y, z, w;
}

/// <summary>
/// Implementers expose their owning PoolingSystemEvdarel, a running flag and an index, along with
/// setup, instantiate and reset hooks.
/// </summary>
public interface IPoolingObj
{
    PoolingSystemEvdarel poolingSystemEvdarel
    {
        get; set;
    }


    bool isRunning
    {
        get;
        set;
    }
    int index { get; set; }


    void InitialTasks();
    void InstantiateFun();
    void ResetFun();
}

public class EditorButtonStyle
{
    public Color buttonColor;
    public Color buttonTextColor;

}

/// <summary>
/// Can mark fields, properties, classes or structs, and because Inherited is true, subclasses of a
/// marked class carry it too.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
public class ConditionalHideAttribute : PropertyAttribute
{
    public string ConditionalSourceField;
    public bool HideInInspector;
}
