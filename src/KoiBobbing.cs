/*
 * Setup sets the rate, height, smoothing, rest position and delay; until it is called, smoothing
 * is 0 and Update leaves the object where it is. After the delay, Update eases the local position
 * toward a point on a sine wave every frame.
 */
using UnityEngine;

/// <summary>
/// Bobs the object up and down around a local position.
/// </summary>
public class KoiBobbing : MonoBehaviour
{
    private float cyclesPerSecond;
    private float height;
    private float smoothing;
    private Vector3 localBasePosition;
    private float startDelay;
    private float timer;

    public void Setup(float bobCyclesPerSecond, float bobHeight, float bobSmoothing, Vector3 basePosition, float delay)
    {
        cyclesPerSecond = bobCyclesPerSecond;
        height = bobHeight;
        smoothing = bobSmoothing;
        localBasePosition = basePosition;
        startDelay = delay;
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer < startDelay)
            return;

        // Example: with 0.5 cycles per second and height 1, the target peaks 1 unit above the base
        // 0.5 s after the delay.
        Vector3 target = localBasePosition + Vector3.up * Mathf.Sin((timer - startDelay) * cyclesPerSecond * 2 * Mathf.PI) * height;
        // Smoothing is the fraction closed each frame, so the motion depends on frame rate; a
        // value of 1 snaps straight to the target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, smoothing);
    }
}
