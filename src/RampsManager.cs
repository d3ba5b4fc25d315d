using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the ramp object data for each set of rules and makes ramp objects and block walls from
/// their prefabs.
/// </summary>
public class RampsManager : TorsaraBehaviour
{
    public static RampsManager Instance;

    public List<RampObject_Data> rampObjectDatas;
    public GameObject blockPrefab;

    public override void Awake()
    {
        Instance = this;
    }

    public RampObject_Data GetRampObjectData(RampRules rampRules)
    {
        return rampObjectDatas.Find(data => data.rampRules == rampRules);
    }

    public GameObject GetObject(RampRules rampRules)
    {
        return Instantiate(GetRampObjectData(rampRules).rampObjectPrefab);
    }

    public GameObject GetBlock()
    {
        return Instantiate(blockPrefab);
    }
}
