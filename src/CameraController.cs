/*
 * Stores the camera's follow mode, set from an int: 0 is justTarget.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public FollowState followState;

    public void SetFollowState(int state)
    {
        followState = (FollowState)state;
    }

    public enum FollowState
    {
        justTarget
    }
}
