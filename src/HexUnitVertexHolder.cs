/*
 * Bends one vertex object's local y onto a sine curve scaled by a stored radius, leaving x and z
 * as they are.
 */
using UnityEngine;

public class HexUnitVertexHolder : MonoBehaviour
{
    public GameObject vertexHolder;
    [SerializeField] private float radius;

    public GameObject visual;
    public bool visualOff;

    

    private void Start()
    {

    }

    void Update()
    {
        
    }

    public void SetRadiusTo(float rad)
    {
        radius = rad;

        // The new y is radius × sin(y / radius). With radius 2 and y 1 this gives about 0.959. The
        // current y is fed back in, so calling again with the same radius moves it to about 0.923.
        // A radius of zero makes y NaN.
        vertexHolder.transform.localPosition = new Vector3(
            vertexHolder.transform.localPosition.x,
            Mathf.Sin(vertexHolder.transform.localPosition.y / radius) * radius,
            vertexHolder.transform.localPosition.z);
    }
}
