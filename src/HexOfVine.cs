/*
 * Moves a group of hex vertex holders together. One call sets the local z of every holder's vertex
 * object. The other stores a radius and hands it to each holder so it can reshape its own vertex.
 */
using System.Collections.Generic;
using UnityEngine;

public class HexOfVine : MonoBehaviour
{
    public GameObject hexholder;
    public List<HexUnitVertexHolder> hexUnitVertexHolders;

    public float hexZOffset;

    [SerializeField] private float hexRadius;

    private void Start()
    {

    }

    private void Update()
    {
        
    }

    public void SetHexAtOffset(float f)
    {
        hexZOffset = f;

        // Only z is replaced here, and the holders' radius step only changes y, so the two setters
        // can be called in either order without undoing each other.
        hexUnitVertexHolders.ForEach(hexUnitVertexholder =>
        {
            hexUnitVertexholder.vertexHolder.transform.localPosition = new Vector3(
                hexUnitVertexholder.vertexHolder.transform.localPosition.x,
                hexUnitVertexholder.vertexHolder.transform.localPosition.y,
                hexZOffset);
        });
    }

    public void SetHexRadiusTo(float f)
    {
        hexRadius = f;

        hexUnitVertexHolders.ForEach(hexunitvertexholder =>
        {
            // Each holder bends its own vertex. This class only stores the radius and forwards it.
            hexunitvertexholder.SetRadiusTo(f);
        });
    }

}
