/*
 * Shared enumerations for mesh use, axis choice, tap and swipe kinds, sign filtering, scene
 * loading, scene transitions and movement methods.
 */
using UnityEngine;

public enum MeshUsingType
{
    ORDINARY,
    CUTTING,
    DEFORMING
}

public enum KV_Axis
{
    /// <summary>
    /// ALL comes first, so an unset KV_Axis field defaults to ALL.
    /// </summary>
    ALL,
    X,
    Y,
    Z
}

public enum KV_TappingType
{
    /// <summary>
    /// NONE comes first, so an unset KV_TappingType defaults to it.
    /// </summary>
    NONE,
    TAP_START,
    TAP_END,
    SINGLE_TAP,
    TAP_N_HOLD
}

public enum KV_SwippingType
{
    SWIPE_UP,
    SWIPE_DOWN,
    SWIPE_LEFT,
    SWIPE_RIGHT
}

public enum AcceptedValueType
{
    BOTH,
    ONLY_POSITIVE,
    ONLY_NEGETIVE,
    NONE
}

public enum LoadSceneType
{
    LOAD_BY_NAME,
    LOAD_BY_INDEX
}

public enum KV_Scene_Transition_Type
{
    FADE,
    HORIZONTAL_SLIDE,
    VERTICAL_SLIDE
}

public enum MovingMethod
{
    TRANSFORM_POSITION,
    RIGIDBODY,
    TRAVEL_PATH
}
