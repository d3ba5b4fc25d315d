/*
 * Setup stores the degrees per second for each axis and a start delay. After the delay, Update
 * turns the object every frame by those speeds times the frame time.
 */
using UnityEngine;

/// <summary>
/// Spins the object in place about its local axes.
/// </summary>
public class KoiRotating : MonoBehaviour
{
    private Vector3 degreesPerSecond;
    private float startDelay;
    private float timer;

    public void Setup(float xDegreesPerSecond, float yDegreesPerSecond, float zDegreesPerSecond, Vector3 localPosition, float delay)
    {
        degreesPerSecond = new Vector3(xDegreesPerSecond, yDegreesPerSecond, zDegreesPerSecond);
        startDelay = delay;
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer < startDelay)
            return;

        // Example: (0, 90, 0) makes a quarter turn each second.
        transform.Rotate(degreesPerSecond * Time.deltaTime);
    }
}
