// Stand-in for Unity's runtime services (UnityEngine: Debug, Time, Input, Application, PlayerPrefs,
// Handheld, LayerMask, the script attributes): not Unity. Input is set by the host; the log goes to
// the console and to Application.logMessageReceived; the device's vibration is only counted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static void Write(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            Application.Raise(message, type);
        }

        public static void Log(object message) => Write(message?.ToString() ?? "Null", LogType.Log);
        public static void LogWarning(object message) => Write(message?.ToString() ?? "Null", LogType.Warning);
        public static void LogError(object message) => Write(message?.ToString() ?? "Null", LogType.Error);
        public static void LogException(Exception exception) => Write(exception.ToString(), LogType.Exception);

        /// <summary>Scene-view drawing: there is no scene view here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Raise(string message, LogType type) => logMessageReceived?.Invoke(message, "", type);

        /// <summary>
        /// Always false in this stub, whereas Unity gives true when the player runs inside the
        /// Editor.
        /// </summary>
        public static bool isEditor => false;
    }

    public static class Time
    {
        static float frameDelta;
        internal static bool inFixedStep;

        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;

        internal static void Advance(float unscaled)
        {
            frameDelta = unscaled * timeScale;
            time += frameDelta;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            frameDelta = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    /// <summary>Input as the host sets it: mouse position and buttons, named buttons and axes.</summary>
    public static class Input
    {
        static readonly bool[] mouse = new bool[3], mouseBefore = new bool[3];
        static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static void SetMouseButton(int button, bool held) => mouse[button] = held;
        public static void SetButton(string name, bool held) => buttons[name] = held;
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonDown(int button) => mouse[button] && !mouseBefore[button];
        public static bool GetMouseButtonUp(int button) => !mouse[button] && mouseBefore[button];
        /// <summary>
        /// A button or axis name that was never set gives false or 0 here, whereas Unity throws an
        /// ArgumentException for a name that is not set up in its Input Manager.
        /// </summary>
        public static bool GetButton(string name) => buttons.TryGetValue(name, out bool held) && held;
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;

        internal static void EndFrame() => Array.Copy(mouse, mouseBefore, mouse.Length);

        internal static void Reset()
        {
            Array.Clear(mouse, 0, mouse.Length);
            Array.Clear(mouseBefore, 0, mouseBefore.Length);
            buttons.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Saved values, kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        /// <summary>
        /// Does nothing here, so values stay in memory only for the life of the process, whereas
        /// Unity writes its PlayerPrefs to disk.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>The device: its vibration is counted.</summary>
    public static class Handheld
    {
        public static int vibrations { get; private set; }

        public static void Vibrate() => vibrations++;
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        /// <summary>
        /// Only Unity's built-in layer names are known here, so a layer named in a project's
        /// settings gives -1, where Unity would give its index.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
    }

    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad = 0,
        BeforeSceneLoad = 1,
        AfterAssembliesLoaded = 2,
        BeforeSplashScreen = 3,
        SubsystemRegistration = 4
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public readonly RuntimeInitializeLoadType loadType;

        public RuntimeInitializeOnLoadMethodAttribute() : this(RuntimeInitializeLoadType.AfterSceneLoad) { }
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type[] types;

        public RequireComponent(Type type) { types = new[] { type }; }
    }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height) { }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>Java bridge types of the Android player: types only.</summary>
    public class AndroidJavaObject { }
    public class AndroidJavaClass : AndroidJavaObject { }
}
