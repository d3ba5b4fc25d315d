/*
 * Stores vine mesh data along with a list of hex rings. Each ring knows its vertex positions, the
 * matching mesh vertex indices and one chosen pair of vertices. Each ring first picks that pair
 * with its search method. The normal pass then walks neighbouring rings and, from the chosen
 * vertices, builds a direction that it writes into a normals array the size of the mesh's vertex
 * list.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public class VineMeshGenerator : MonoBehaviour
{
    private Mesh vineMesh;
    private MeshRenderer vinemeshRenderer;
    private MeshFilter vineMeshFilter;
    [SerializeField]private List<Vector3> vineVertices;
    [SerializeField]private List<int> vineTriangles;
    [SerializeField]private List<Vector2> vineUvs;

    [SerializeField]private Vector2 vineUvCoordinateBounds;

    private int createdVerticesCount;

    public List<HexPosesIntoVertices> hexPosesIntoVertices;

    private bool meshGenerated;

    [System.Serializable]
    public class HexPosesIntoVertices
    {
        /// <summary>
        /// Read as two halves: the first hexVerts.Count / 2 entries and the rest. Both the search
        /// and the normal pass index within one half by wrapping modulo that half size.
        /// </summary>
        public List<Vector3> hexVerts;
        public List<int> hexVertsIndices;
        public List<Vector2> hexUvs;
        public Vector2Int vertexIndicesToAverageNormal;

        public void SetTheVerticesForAverageNormalFromInside()
        {
            bool foundVertsFromInside = false;

            for (int i = 0; i < hexVerts.Count / 2; i++)
            {
                for (int j = hexVerts.Count / 2; j < hexVerts.Count; j++)
                {
                    // With 12 vertices, half is 6 and quarter is 3. For j = 6 the comparison
                    // vertex is 6 + (9 % 6) = 9, and for i = 0 the edge runs to vertex 1. The
                    // first pair whose directions are more than 90° apart is kept.
                    if (Vector3.Angle(
                            (hexVerts[j] - hexVerts[hexVerts.Count / 2 + (j + hexVerts.Count / 4) % (hexVerts.Count / 2)]).normalized ,
                            (hexVerts[i] - hexVerts[(i + 1) % (hexVerts.Count/2)]).normalized) > 90f)
                    {
                        vertexIndicesToAverageNormal = new Vector2Int(i, j);
                        // Both breaks end the search at the first match. If nothing matches, the
                        // earlier pair is left unchanged.
                        foundVertsFromInside = true;
                        break;
                    }
                }

                if(foundVertsFromInside) break;
            }
        }
    }

    public Vector3[] vineNormals;
    
    private void Start()
    {
    }

    private void Update()
    {
        
    }


    public void VineMeshUpdate(HexesHierarchySystem hexesHierarchySystem)
    {

    }

    public void CreateinitialVineMeshFromHexes(HexesHierarchySystem hexesHierarchySystem)
    {

    }

    public void VerticesAddFromAllHexes(HexesHierarchySystem hexesHierarchySystem)
    {

    }


    public void AddTrisFromHexClass(HexPosesIntoVertices hexFrom, HexPosesIntoVertices hexTo)
    {

    }

    public void CorrectAverageNormalsFromHexVertices(Mesh mesh)
    {
        // Entries that no ring pair writes stay zero. The results are only stored in vineNormals,
        // and the mesh's own normals are not set here.
        vineNormals = new Vector3[mesh.vertices.Length];

        // Fewer than two rings means no writes at all. The last ring is written only through the
        // pair before it.
        for (int i = 0; i < hexPosesIntoVertices.Count-1; i++)
        {
            var currentHex = hexPosesIntoVertices[i];
            var nextHex = hexPosesIntoVertices[i+1];

            // Works in world space. It takes the negated cross product of the step from this
            // ring's vertex x to the next ring's vertex x and the step from vertex x to the chosen
            // vertex in the second half. The expression y % half + half maps j back into that
            // half, so with half 6, j = 8 stays 8.
            var correctNormalDirection = 
                -Vector3.Cross(
                    (transform.TransformPoint(nextHex.hexVerts[currentHex.vertexIndicesToAverageNormal.x])-
                        transform.TransformPoint(currentHex.hexVerts[currentHex.vertexIndicesToAverageNormal.x])).normalized,
                    (transform.TransformPoint(currentHex.hexVerts[
                        (currentHex.vertexIndicesToAverageNormal.y % (currentHex.hexVerts.Count / 2)) +
                        currentHex.hexVerts.Count / 2]) -
                     transform.TransformPoint(currentHex.hexVerts[currentHex.vertexIndicesToAverageNormal.x])).normalized);
            
            Debug.DrawRay(
                transform.TransformPoint(currentHex.hexVerts[currentHex.vertexIndicesToAverageNormal.x]),
                correctNormalDirection,
                Color.blue,
                9999f);

            vineNormals[currentHex.hexVertsIndices[currentHex.vertexIndicesToAverageNormal.x]] = correctNormalDirection;
            // The next ring is indexed with the current ring's x, so both rings must list their
            // vertices in the same order.
            vineNormals[nextHex.hexVertsIndices[currentHex.vertexIndicesToAverageNormal.x]] = correctNormalDirection;


        }
    }
}
