/*
 * Activates one entry of visualObjs at Start, either the preset index or a random one; Range
 * excludes Length, so every entry can be picked.
 */
using System;
using UnityEngine;

public class PickARandomVisual : MonoBehaviour
{
    public GameObject[] visualObjs;
    public int index;
    public bool pickDefinedOne;

    private void Start()
    {
        if(pickDefinedOne == false)
        {
            index = UnityEngine.Random.Range(0, visualObjs.Length);
        }

        visualObjs[index].SetActive(true);
    }

    private void Update()
    {
        
    }
}
