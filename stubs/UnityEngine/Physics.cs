// Stand-in for Unity's physics (UnityEngine: Rigidbody, colliders, joints, Physics.Raycast): not
// Unity, not PhysX. Bodies move by velocity, gravity and drag; colliders are world-aligned boxes;
// rays hit the nearest box; overlapping boxes raise OnTriggerEnter/Stay/Exit on the objects of both
// colliders and their parents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ConfigurableJointMotion { Locked, Limited, Free }

    public class Rigidbody : Component
    {
        Vector3 force;

        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) force += f;
            else velocity += f / mass;
        }

        /// <summary>
        /// A body moves by velocity alone: nothing here stops or pushes it on contact, unlike
        /// Unity, where non-trigger colliders collide and raise OnCollisionEnter.
        /// </summary>
        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += force / mass * dt;
                if (useGravity) velocity += Physics.gravity * dt;
                velocity *= 1f / (1f + drag * dt);
                transform.position += velocity * dt;
            }
            force = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>World box of the local box given by center and size.</summary>
        protected Bounds WorldBox(Vector3 center, Vector3 size)
        {
            // The box spans the transformed corners along world axes, so a rotated collider gives
            // a larger box than Unity's oriented one; a unit cube turned 45 degrees about y is
            // about 1.41 wide in x and z.
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
            return Bounds.FromMinMax(min, max);
        }

        public virtual Bounds bounds => WorldBox(Vector3.zero, Vector3.one);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds => WorldBox(center, size);
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        public override Bounds bounds => WorldBox(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));
    }

    public class MeshCollider : Collider
    {
        public override Bounds bounds
        {
            get
            {
                Mesh mesh = GetComponent<MeshFilter>()?.mesh;
                return mesh == null ? base.bounds : WorldBox(mesh.bounds.center, mesh.bounds.size);
            }
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
    }

    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion xMotion = ConfigurableJointMotion.Free;
        public ConfigurableJointMotion yMotion = ConfigurableJointMotion.Free;
        public ConfigurableJointMotion zMotion = ConfigurableJointMotion.Free;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Vector2 textureCoord { get; set; }
        public Transform transform => collider?.transform;
        /// <summary>
        /// This repeats the first coordinate, unlike Unity, which reads the mesh's second UV set.
        /// </summary>
        public Vector2 textureCoord2 => textureCoord;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        static List<Collider> Colliders() => Engine.Active<Collider>().Where(c => c.enabled).ToList();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                if (!HitBox(c.bounds, origin, dir, out float distance, out int axis) || distance > nearest) continue;
                nearest = distance;
                found = true;
                Bounds b = c.bounds;
                Vector3 point = origin + dir * distance, normal = Vector3.zero;
                normal[axis] = dir[axis] > 0 ? -1 : 1;
                int u = axis == 0 ? 2 : 0, v = axis == 1 ? 2 : 1;
                hitInfo = new RaycastHit
                {
                    point = point,
                    normal = normal,
                    distance = distance,
                    collider = c,
                    textureCoord = new Vector2(Fraction(point[u], b.min[u], b.size[u]), Fraction(point[v], b.min[v], b.size[v]))
                };
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        static float Fraction(float p, float min, float size) => size == 0 ? 0 : (p - min) / size;

        /// <summary>Entry distance of a ray into a box; a ray starting inside the box does not hit it.</summary>
        static bool HitBox(Bounds b, Vector3 origin, Vector3 dir, out float distance, out int axis)
        {
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < b.min[i] || origin[i] > b.max[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (b.min[i] - origin[i]) / dir[i], t2 = (b.max[i] - origin[i]) / dir[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tMin) { tMin = t1; axis = i; }
                tMax = Math.Min(tMax, t2);
            }
            distance = tMin;
            return tMin >= 0 && tMin <= tMax;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>()) body.Step(dt);
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs are tested without needing any Rigidbody, unlike Unity, where a
                    // trigger event needs a Rigidbody on at least one side.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    Rigidbody body = a.attachedRigidbody;
                    if (body != null && body == b.attachedRigidbody) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in now)
                Notify(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1 && pair.Item2) Notify(pair, "OnTriggerExit");
            touching = now;
        }

        static void Notify((Collider a, Collider b) pair, string message)
        {
            Send(pair.a, pair.b, message);
            Send(pair.b, pair.a, message);
        }

        static void Send(Collider self, Collider other, string message)
        {
            // Messages go to the scripts of every ancestor, while Unity sends them only to the
            // collider's own object and to that of its attached Rigidbody.
            for (Transform t = self.transform; t != null; t = t.parent)
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (mb.isActiveAndEnabled && self.enabled && other.enabled) Engine.Call(mb, message, new object[] { other });
        }

        internal static void Reset() => touching.Clear();
    }
}
