/*
 * Builds one quad mesh each frame from the world positions of two loop0 points and two loop1
 * points, after placing the two loop child objects at plus and minus widthMul. A manager supplies
 * the point lists, loop objects, widthMul and next link. Start must run first because it creates
 * the single Mesh that every later GenerateMesh call overwrites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SwordMeshUnit : MonoBehaviour
{
    public List<GameObject> loop0Points, loop1Points;
    public GameObject loop0Obj, loop1Obj;
    public List<Vector3> verticesList;
    public List<int> trisList;
    public List<Vector2> uvsList;
    MeshRenderer meshRenderer;
    MeshFilter meshFilter;
    Mesh mesh;
    public float widthMul = 1; //to enahcne width from this.limit
    public SwordMeshUnit swordMeshUnitNext; // this is added for filling material
    public float taperWodthfactorFrom, taperWodthfactorTo;
    public bool isDead;
    Material matCurrent;
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        meshFilter = GetComponent<MeshFilter>();
        mesh = new Mesh();
    }

    
    // to automate few things 
    void Update()
    {
        MaintainMesh();
    }


    public void MaintainMesh()
    {
        if (loop0Obj && loop1Obj)
            RePositionObjsAccordingToWidth();
        AssignVertices();
        GenerateMesh();
    }
    
    public void RePositionObjsAccordingToWidth()
    {
        // For example, widthMul 1.1 puts loop0 at y 1.1 and loop1 at y -1.1, each scaled 2.2 by
        // 2.2.
        loop0Obj.transform.localPosition = new Vector3(0, widthMul, 0);
        loop0Obj.transform.localScale = new Vector3(widthMul * 2, widthMul * 2, 1);
        loop1Obj.transform.localPosition = new Vector3(0, -widthMul, 0);
        loop1Obj.transform.localScale = new Vector3(widthMul * 2, widthMul * 2, 1);
    }

    public void AssignTaperWidthValues(float a, float b) // this is for enhancing meshwith avoiding sword thickness conflict
    {
        taperWodthfactorFrom = a;
        taperWodthfactorTo = b;
    }
    
    public void AssignVertices()
    {
        verticesList.Clear();
        trisList.Clear();
        uvsList.Clear();
        if (loop0Points != null)
        {
            if (loop0Points.Count >= 2)
            {
                int i = 0;
                foreach (GameObject g in loop0Points)
                {
                    // Only the first two loop0 points become vertices 0 and 1; the count check on
                    // loop1 below stops at vertices 2 and 3.
                    if  
                        (i <= 1)  // uses only 2 points
                            verticesList.Add(g.transform.position);
                    i = i + 1;
                }
                float distance;
                distance = Vector3.Distance(loop0Points[0].transform.position, loop0Points[1].transform.position);

                foreach (GameObject g in loop1Points)//its same for loop1/BottomLoop
                {
                    if (verticesList.Count <= 3)
                        verticesList.Add(g.transform.position);
                }

                trisList.Add(0);
                trisList.Add(3);
                trisList.Add(2);
                trisList.Add(2);
                trisList.Add(1);
                trisList.Add(0);

                uvsList.Add(new Vector2(0, 0));
                // U is ten times the gap between the two loop0 points, so a gap of 0.5 gives u
                // from 0 to 5; v is 0 on the loop0 vertices and 1 on the loop1 vertices.
                uvsList.Add(new Vector2(distance * 10, 0));
                uvsList.Add(new Vector2(0, 1));
                uvsList.Add(new Vector2(distance * 10, 1));
            }
        }
    }

    public void GenerateMesh()
    {
        // Vertices go in before triangles so that indices 0 to 3 are in range when the triangles
        // are set.
        mesh.vertices = verticesList.ToArray();
        mesh.triangles = trisList.ToArray();
        mesh.uv = uvsList.ToArray();
        meshFilter.mesh = mesh;
    }

    /// <summary>
    /// Marks the unit dead, turns off its collider through BoxColliderRelatedFun and adds a
    /// Rigidbody so physics moves it from then on.
    /// </summary>
    public void BreakAway()
    {
        isDead = true;
        gameObject.GetComponent<BoxColliderRelatedFun>().DisableCollider();
        gameObject.AddComponent<Rigidbody>();
    }

    public void MatFillStart()
    {
        // The tween runs from 0 to the value Customfun.Map returns for the rock progress with
        // ranges -1.9 to 0.5 and 0 to 1, over one second at a constant rate.
        float targetVal = Customfun.Map(BuildingManage.instance.brokenStoneVisualManage.brokenRockMatProgress, -1.9f, 0.5f, 0, 1);
        // Renderer.material gives this renderer its own material instance, cached so that each
        // tween step writes _Fill on that instance.
        matCurrent = meshRenderer.material;
        DOTween.To(() => 0f, x => MatFill(x), targetVal, 1).SetEase(Ease.Linear);
    }
    void MatFill(float f)
    {
        matCurrent.SetFloat("_Fill", f);
    }

}
