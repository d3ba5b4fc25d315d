using UnityEngine;

public static class Sound
{
    /// <summary>
    /// Seconds a played sound object stays before it is destroyed.
    /// </summary>
    public static float soundObjLifetime = 2f;

    /// <summary>
    /// Plays a sound by spawning its sound object.
    /// </summary>
    public static GameObject PlaySoundObj(GameObject soundObj, bool destroyAfterPlaying)
    {
        GameObject played = Object.Instantiate(soundObj);
        if (destroyAfterPlaying)
            Object.Destroy(played, soundObjLifetime);
        return played;
    }
}
