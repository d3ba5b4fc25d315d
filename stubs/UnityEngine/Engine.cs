// Stand-in for the Unity player loop: not Unity. The host (a test or the example) builds a scene in
// code, calls LoadScene, then runs frames: Start, FixedUpdate with physics, Update, Invoke,
// coroutines, tweens, LateUpdate, end-of-frame coroutines and deferred Destroy. As in the engine, an
// exception in one script's callback is logged and the frame goes on. A prefab (Engine.Prefab) is an
// object outside the running scene: it gets no callbacks until it is instantiated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public float wakeTime;
            public bool endOfFrame;
            public Coroutine waitFor;
            public int steppedFrame;
        }

        sealed class PendingCall
        {
            public Object target;
            public string method;
            public float time;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<PendingCall> invokes = new List<PendingCall>();
        static readonly List<PendingCall> destroys = new List<PendingCall>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<Action<float>> tickers = new List<Action<float>>();
        internal static readonly List<Action> resetters = new List<Action>();
        static float fixedAccumulator;

        public static bool SceneLoaded { get; private set; }

        /// <summary>Destroys the running scene and starts building a new one; Awake waits for LoadScene.</summary>
        public static void NewScene()
        {
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null) DestroyNow(g);
            objects.Clear();
            pendingStart.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            foreach (Action reset in resetters) reset();
            Physics.Reset();
            Time.Reset();
            Input.Reset();
            fixedAccumulator = 0f;
            SceneLoaded = false;
        }

        /// <summary>
        /// Runs the load-time initializers and wakes every active object of the scene; what is
        /// destroyed meanwhile with no delay is gone before any Start.
        /// </summary>
        public static void LoadScene()
        {
            // Every LoadScene runs all initializers again, grouped by load type in the order
            // given. Unity runs them once per start of the player, and runs AfterSceneLoad only
            // after the first scene loads.
            RunInitializers(RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded,
                RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad);
            SceneLoaded = true;
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null) WakeTree(g);
            RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
            RunDestroys();
        }

        /// <summary>An object outside the running scene, to be instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.isPrefab = true;
            return prefab;
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in pendingStart.ToList())
            {
                pendingStart.Remove(mb);
                if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            fixedAccumulator += Time.deltaTime;
            // Unlike Unity, no maximum delta time limits the catch-up. A long deltaTime runs every
            // fixed step that fits; for example, Frame(1f) with a 0.02 fixed step runs 50
            // FixedUpdate and physics steps in one frame. The 1e-5 tolerance lets an accumulator
            // that is a rounding error short of one step still run it.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            Broadcast("Update");
            foreach (PendingCall call in invokes.ToList())
            {
                if (call.target.destroyed) invokes.Remove(call);
                else if (Time.time + 1e-5f >= call.time)
                {
                    invokes.Remove(call);
                    Call((MonoBehaviour)call.target, call.method);
                }
            }
            RunRoutines(false);
            foreach (Action<float> tick in tickers.ToList()) tick(Time.deltaTime);
            foreach (ParticleSystem ps in Active<ParticleSystem>()) ps.Tick(Time.deltaTime);
            Broadcast("LateUpdate");
            RunRoutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        static void RunDestroys()
        {
            foreach (PendingCall call in destroys.ToList())
            {
                if (Time.time + 1e-5f < call.time) continue;
                destroys.Remove(call);
                DestroyNow(call.target);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        internal static void Register(GameObject g) => objects.Add(g);

        internal static bool InScene(GameObject g) => !g.destroyed && !g.transform.Root.gameObject.isPrefab;

        internal static List<GameObject> SceneObjects() => objects.Where(InScene).ToList();

        internal static List<T> Active<T>() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static bool Live(GameObject g) => SceneLoaded && InScene(g) && g.activeInHierarchy;

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Active<MonoBehaviour>())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled)
                    Call(mb, message);
        }

        static void RunInitializers(params RuntimeInitializeLoadType[] loadTypes)
        {
            var found = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !a.FullName.StartsWith("System") && !a.FullName.StartsWith("Microsoft"))
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Select(m => (method: m, attribute: m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()))
                .Where(x => x.attribute != null).ToList();
            foreach (RuntimeInitializeLoadType loadType in loadTypes)
                foreach (var x in found.Where(x => x.attribute.loadType == loadType))
                    x.method.Invoke(null, null);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>Calls a message by name; a coroutine result is started. False when there is no receiver.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object[] args = null)
        {
            MethodInfo method = FindMethod(mb.GetType(), name, args?.Length ?? 0);
            if (method == null && args != null) method = FindMethod(mb.GetType(), name, 0);
            if (method == null) return false;
            try
            {
                object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void WakeTree(GameObject root)
        {
            foreach (Transform t in root.transform.Subtree())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components.ToList())
                        Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed || !Live(c.go)) return;
            if (c is MonoBehaviour mb)
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                Enable(mb);
            }
            else c.OnEngineEnable();
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.enabled || mb.enableCalled || !Live(mb.go)) return;
            mb.enableCalled = true;
            Call(mb, "OnEnable");
            if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (!mb.enabled) Disable(mb);
            else if (mb.awoken) Enable(mb);
            else Wake(mb);
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.active == value) return;
            List<Transform> wasActive = g.transform.Subtree().Where(t => t.gameObject.activeInHierarchy).ToList();
            g.active = value;
            if (value)
            {
                if (SceneLoaded) WakeTree(g);
                return;
            }
            foreach (Transform t in wasActive)
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Disable(mb);
                    StopCoroutines(mb);
                }
        }

        internal static Component AddComponent(GameObject g, Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type required in require.types)
                    if (!required.IsAbstract && g.GetComponent(required) == null)
                        AddComponent(g, required);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            g.components.Add(c);
            SerializedFields.InitFields(c);
            Wake(c);
            return c;
        }

        internal static T Instantiate<T>(T original, Transform parent, bool setPose, (Vector3 position, Quaternion rotation)? pose) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return (T)original.CloneObject();
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneNode(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (!(pair.Key is GameObject from)) continue;
                var to = (GameObject)pair.Value;
                foreach (Component c in from.components.Where(c => !(c is Transform)))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.go = to;
                    to.components.Add(copy);
                    map[c] = copy;
                }
            }
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    SerializedFields.CopyFields(c, pair.Value, map);
            Transform root = clone.transform;
            if (parent != null) root.SetParent(parent, false);
            if (setPose)
            {
                root.position = pose.Value.position;
                root.rotation = pose.Value.rotation;
            }
            if (SceneLoaded) WakeTree(clone);
            return (T)map[original];
        }

        static GameObject CloneNode(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { layer = source.layer, tag = source.tag };
            g.active = source.active;
            Transform from = source.transform, to = g.transform;
            to.localPos = from.localPos;
            to.localRot = from.localRot;
            to.localScl = from.localScl;
            map[source] = g;
            map[from] = to;
            foreach (Transform child in from.children)
            {
                Transform childCopy = CloneNode(child.gameObject, map).transform;
                childCopy.parentTransform = to;
                to.children.Add(childCopy);
            }
            return g;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            destroys.Add(new PendingCall { target = obj, time = Time.time + delay });
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                List<Transform> tree = g.transform.Subtree().ToList();
                foreach (Transform t in tree)
                    foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Retire(mb);
                g.transform.parent?.children.Remove(g.transform);
                g.transform.parentTransform = null;
                foreach (Transform t in tree)
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                }
            }
            else if (obj is Transform) Debug.LogError("Can't destroy a Transform component.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Retire(mb);
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Retire(MonoBehaviour mb)
        {
            Disable(mb);
            if (mb.awoken) Call(mb, "OnDestroy");
            StopCoroutines(mb);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            invokes.Add(new PendingCall { target = owner, method = method, time = Time.time + delay });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)owner).ToList()) Finish(r);
        }

        static void Finish(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }

        static void Step(Routine r)
        {
            r.steppedFrame = Time.frameCount;
            r.endOfFrame = false;
            r.waitFor = null;
            r.wakeTime = 0f;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!routines.Contains(r)) return;
                if (!moved)
                {
                    r.stack.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        r.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        r.wakeTime = Time.time + wait.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        r.endOfFrame = true;
                        return;
                    case Coroutine other:
                        r.waitFor = other;
                        return;
                    // Any other yielded value is treated like null here: the routine resumes in
                    // the next frame's pass after Update. Unity instead waits on its other yield
                    // instructions, such as WaitForFixedUpdate, at their own points in the frame.
                    default:
                        return;
                }
            }
            Finish(r);
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.endOfFrame != endOfFrame) continue;
                if (r.owner.destroyed)
                {
                    Finish(r);
                    continue;
                }
                if (!endOfFrame && r.steppedFrame == Time.frameCount) continue;
                if (r.waitFor != null && !r.waitFor.done) continue;
                if (Time.time + 1e-5f < r.wakeTime) continue;
                Step(r);
            }
        }
    }
}
