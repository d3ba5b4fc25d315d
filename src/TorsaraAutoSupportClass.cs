/*
 * Logs one notice before the first scene loads, through Unity's runtime-initialise hook; it keeps
 * no state.
 */
using UnityEngine;

#region TorsaraAutoSupportClass

class TorsaraAutoSupportClass
{
    #region Calling the runtime initializers before scenes load

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void OnBeforeSceneLoadRuntimeMethod()
    {
        Debug.Log("Note : TorsaraSupportAvailable");
    }
    #endregion
}

#endregion
