using UnityEngine;

/// <summary>
/// Named events raised on game objects; listeners hear the object, the name and the data.
/// </summary>
public static class MoonEventExtensions
{
    public static System.Action<GameObject, string, object> onMoonEvent;

    public static void MoonEvent(this GameObject gameObject, string eventName, object data)
    {
        onMoonEvent?.Invoke(gameObject, eventName, data);
    }
}
