/*
 * Declares an editor-icon path contract and an asset that lists level prefabs.
 */
using UnityEngine;

public interface IHierarchyIcon
{
    string EditorIconPath
    {
        get;
    }
}


public class LevelPrefabData : ScriptableObject
{
    public GameObject[] levelDatas;
}
