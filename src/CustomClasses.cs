/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class CustomClasses : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
