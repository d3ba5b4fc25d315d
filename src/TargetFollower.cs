using UnityEngine;

/// <summary>
/// Keeps this object (the camera) on one point, looking at another.
/// </summary>
public class TargetFollower : MonoBehaviour
{
    private Transform positionPoint;
    private Transform lookPoint;

    public void SetCamera(Transform cameraPositionPoint, Transform cameraLookPoint)
    {
        positionPoint = cameraPositionPoint;
        lookPoint = cameraLookPoint;
    }

    private void LateUpdate()
    {
        if (positionPoint == null)
            return;

        transform.position = positionPoint.position;
        transform.LookAt(lookPoint);
    }
}
