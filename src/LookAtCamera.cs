/*
 * Holds a custom-camera flag and camera reference; Start and Update have empty bodies.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    // Fields
    public bool useCustomCamera;
    public Camera camera;

    private void Start() { }

    private void Update() { }
}
