using UnityEngine;

public class TorsaraApplicationSettings : MonoBehaviour
{
    public static TorsaraApplicationSettings Instance;

    public SettingsData data;

    private void Awake()
    {
        Instance = this;
    }

    [System.Serializable]
    public class SettingsData
    {
        public GameObject brickBreakingVfx;
        /// <summary>
        /// Seconds between a hit on a gate and its block breaking.
        /// </summary>
        public float playerReactionTime;
    }
}
