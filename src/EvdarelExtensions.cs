/*
 * Static helpers for GameObjects, vectors, layers and PlayerPrefs; GetChildListIncludingThis calls
 * GetGoRecursively, which walks the hierarchy depth-first and adds each object before its
 * children.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EvdarelExtensions
{
    public static void SavePPInt(this int i, string title)
    {
        PlayerPrefs.SetInt(title, i);
        // Writes the prefs to disk right after each set.
        PlayerPrefs.Save();
    }

    public static void GoDelete(this GameObject go)
    {
        Object.Destroy(go);
    }

    public static Vector3 Vector3IngoringY(this Vector3 v3)
    {
        return new Vector3(v3.x, 0f, v3.z);
    }

    public static List<GameObject> GetChildListIncludingThis(this GameObject go)
    {
        List<GameObject> list = new List<GameObject>();
        EvdarelExtensions.GetGoRecursively(go, list);
        return list;
    }

    public static void GetGoRecursively(GameObject obj, List<GameObject> goList)
    {
        if (goList == null)
        {
            goList = new List<GameObject>(obj.transform.childCount);
        }
        else if (goList.Capacity < goList.Count + obj.transform.childCount)
        {
            goList.Capacity += obj.transform.childCount;
        }
        goList.Add(obj);
        foreach (Transform transform in obj.transform)
        {
            EvdarelExtensions.GetGoRecursively(transform.gameObject, goList);
        }
    }

    public static Vector3 AveragePosOfAVector3List(List<Vector3> vecs)
    {
        Vector3 sum = Vector3.zero;
        foreach (Vector3 vec in vecs)
        {
            sum += vec;
        }
        // An empty list divides by zero and yields NaN components.
        return sum / vecs.Count;
    }

    public static bool LayerCheckInsideLayerMaskOrNot(GameObject go, LayerMask l)
    {
        // For example, layer 8 tests bit 256 of the mask.
        return (l.value & 1 << go.layer) != 0;
    }

    public static Vector3 GetARandomVector3NegToPos()
    {
        // The integer maximum is exclusive, so x and z fall in -3..3 and y in -2..1.
        int x = Random.Range(-3, 4);
        int y = Random.Range(-2, 2);
        int z = Random.Range(-3, 4);
        return new Vector3(x, y, z);
    }
}
