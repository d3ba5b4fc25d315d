using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class HexesHierarchySystem : MonoBehaviour
{
    public GameObject hexOfVinePrefab;
    /// <summary>
    /// Starts as an empty list rather than null, so it can be iterated before anything is added.
    /// </summary>
    public List<HexOfVine> hexOfVines = new List<HexOfVine>();
    public GameObject rootobj;
    public float hexRadius;
    public AnimationCurve vineRadiusCurve;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public void CreatHexesFromGameobjectList(List<GameObject> goList)
    {



    }
}
