/*
 * Collects the first T component on an object and on each of its descendants, depth-first,
 * skipping objects that have none.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EvdarelExtensionsGeneric<T> where T : MonoBehaviour
{
    public static List<T> GetGoRecursivelyInChildrenOrAType(GameObject obj)
    {
        List<T> list = new List<T>(obj.transform.childCount);
        foreach (GameObject gameObject in obj.GetChildListIncludingThis())
        {
            T component = gameObject.GetComponent<T>();
            if (component)
                list.Add(component);
        }
        return list;
    }
}
