// Stand-in for Unity's rendering side (UnityEngine: renderers, materials, textures, meshes, camera,
// particle systems, animator, canvas group): not Unity and no renderer. They hold the values the
// scripts set and read; bounds come from meshes; particles are counted with their lifetimes. As in
// the engine, a renderer's first read of material gives it its own copy of the material.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        [NonSerialized] bool ownMaterial;

        public bool enabled = true;

        public Material material
        {
            get
            {
                if (mats.Length == 0) mats = new[] { new Material() };
                else if (!ownMaterial)
                {
                    mats = (Material[])mats.Clone();
                    mats[0] = new Material(mats[0]);
                }
                ownMaterial = true;
                return mats[0];
            }
            set
            {
                if (mats.Length == 0) mats = new Material[1];
                mats[0] = value;
            }
        }

        /// <summary>
        /// The stored array itself is returned and its materials are not copied, unlike Unity,
        /// whose materials getter hands out per-renderer copies in a new array.
        /// </summary>
        public Material[] materials { get => mats; set => mats = value; }

        public virtual Bounds bounds
        {
            get
            {
                Mesh mesh = GetComponent<MeshFilter>()?.mesh;
                if (mesh == null) return new Bounds(transform.position, Vector3.zero);
                Bounds local = mesh.bounds;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 p = transform.TransformPoint(local.center + Vector3.Scale(local.extents,
                        new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
                return Bounds.FromMinMax(min, max);
            }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public float widthMultiplier = 1f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly List<string> keywords = new List<string>();

        public Material() { }

        public Material(Material source)
        {
            foreach (var p in source.properties) properties[p.Key] = p.Value;
            keywords.AddRange(source.keywords);
            name = source.name;
        }

        internal override Object CloneObject() => new Material(this) { name = name + "(Clone)" };

        T Get<T>(string key, T fallback) => properties.TryGetValue(key, out object v) ? (T)v : fallback;

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => Get(name, 0f);
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name, null);
        public void SetTextureOffset(string name, Vector2 value) => properties[name + "_ST.offset"] = value;
        public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", Vector2.zero);
        public void SetTextureScale(string name, Vector2 value) => properties[name + "_ST.scale"] = value;
        public Vector2 GetTextureScale(string name) => Get(name + "_ST.scale", new Vector2(1, 1));
        public void EnableKeyword(string keyword) { if (!keywords.Contains(keyword)) keywords.Add(keyword); }
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public int updateCount { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        internal override Object CloneObject()
        {
            var copy = new Texture2D(width, height) { name = name + "(Clone)" };
            copy.SetPixels(GetPixels());
            return copy;
        }

        public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        /// <summary>
        /// Apply only counts the call; no pixel data goes anywhere.
        /// </summary>
        public void Apply() => updateCount++;
    }

    public class Sprite : Object { }

    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];

        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public Bounds bounds { get; private set; }

        public Vector3[] vertices
        {
            get => (Vector3[])verts.Clone();
            set
            {
                verts = (Vector3[])value.Clone();
                bounds = verts.Length == 0 ? default
                    : Bounds.FromMinMax(verts.Aggregate(Vector3.Min), verts.Aggregate(Vector3.Max));
            }
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1920 by 1080 here, whatever the display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>A perspective camera; the main one is the first enabled camera tagged "MainCamera".</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((pos.x / Screen.width * 2 - 1) * tan * aspect, (pos.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public enum ParticleSystemSimulationSpace { Local, World, Custom }

    /// <summary>Plays for its duration; emitted particles live for their start lifetime.</summary>
    public class ParticleSystem : Component
    {
        readonly List<float> particles = new List<float>();
        bool playing;
        float elapsed;
        ParticleSystemSimulationSpace space;
        Transform customSpace;
        float duration = 5f, startLifetime = 5f;
        bool loop;

        public bool playOnAwake = true;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public ParticleSystemSimulationSpace simulationSpace { get => system.space; set => system.space = value; }
            public Transform customSimulationSpace { get => system.customSpace; set => system.customSpace = value; }
            public float duration { get => system.duration; set => system.duration = value; }
            public float startLifetime { get => system.startLifetime; set => system.startLifetime = value; }
            public bool loop { get => system.loop; set => system.loop = value; }
        }

        public MainModule main => new MainModule(this);
        public bool isPlaying => playing;
        public int particleCount => particles.Count;

        /// <summary>
        /// Play only starts the clock; no particles appear unless Emit is called, unlike Unity,
        /// whose emission module spawns them while the system plays.
        /// </summary>
        public void Play()
        {
            playing = true;
            elapsed = 0f;
        }

        public void Stop() => playing = false;

        public void Emit(int count)
        {
            for (int i = 0; i < count; i++) particles.Add(startLifetime);
        }

        public bool IsAlive(bool withChildren = true) =>
            playing || particles.Count > 0
            || withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false));

        internal override void OnEngineEnable()
        {
            if (playOnAwake) Play();
        }

        internal void Tick(float dt)
        {
            for (int i = particles.Count - 1; i >= 0; i--)
                if ((particles[i] -= dt) <= 0) particles.RemoveAt(i);
            if (!playing) return;
            elapsed += dt;
            if (elapsed < duration) return;
            if (loop) elapsed = 0f;
            else playing = false;
        }
    }

    /// <summary>Holds its parameters; a trigger stays set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => bools[name] = true;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
