// Stand-in for the Unity engine: colliders, rigidbodies and scene queries. Queries test rays and
// spheres against the box and sphere colliders that exist, are enabled and sit in active objects, on
// the layers the mask names, and against the open ground at y = 0 on the navigation layer (the ground
// the NavMesh stand-in walks on); there is no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public partial class Collider : Component
    {
        internal static readonly List<Collider> sAll = new List<Collider>();

        public Collider() { sAll.Add(this); }

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.zero; } }

        // Distance along the ray (origin, unit dir) where a sphere of the given radius swept along it
        // first touches this collider, with the surface point and normal; false when it does not.
        internal virtual bool Cast(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
        {
            distance = 0f; point = Vector3.zero; normal = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }

        // Slab test in the box's own space; the swept sphere widens the box by its radius.
        internal override bool Cast(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
        {
            distance = 0f; point = Vector3.zero; normal = Vector3.zero;
            Vector3 scale = Physics.Abs(transform.lossyScale);
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = inv * (origin - transform.position);
            Vector3 d = inv * dir;
            Vector3 c = Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) * 0.5f + new Vector3(radius, radius, radius);
            float tMin = 0f, tMax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float oi = o[i] - c[i], di = d[i];
                if (Mathf.Abs(di) < 1e-8f)
                {
                    if (oi < -half[i] || oi > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - oi) / di, t2 = (half[i] - oi) / di;
                float s = -1f;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1f; }
                if (t1 > tMin) { tMin = t1; axis = i; sign = s; }
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax) return false;
            }
            // A ray that starts inside the box does not hit it.
            if (axis < 0) return false;
            Vector3 n = Vector3.zero;
            n[axis] = sign;
            distance = tMin;
            normal = (transform.rotation * n).normalized;
            point = origin + dir * tMin - normal * radius;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, radius * 2f, radius * 2f); } }

        internal override bool Cast(Vector3 origin, Vector3 dir, float castRadius, out float distance, out Vector3 point, out Vector3 normal)
        {
            distance = 0f; point = Vector3.zero; normal = Vector3.zero;
            Vector3 scale = Physics.Abs(transform.lossyScale);
            float r = radius * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z));
            Vector3 c = transform.TransformPoint(center);
            float R = r + castRadius;
            Vector3 oc = origin - c;
            float b = Vector3.Dot(oc, dir);
            float q = Vector3.Dot(oc, oc) - R * R;
            // Starting inside, or moving away, is no hit.
            if (q <= 0f || b > 0f) return false;
            float disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - Mathf.Sqrt(disc);
            Vector3 at = origin + dir * t;
            normal = (at - c).normalized;
            distance = t;
            point = c + normal * r;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static partial class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return SphereCast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = Cast(origin, radius, direction, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, radius, direction, maxDistance, layerMask);
        }

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = Cast(origin, 0f, direction, maxDistance, layerMask);
            int n = Mathf.Min(hits.Length, results.Length);
            System.Array.Copy(hits, results, n);
            return n;
        }

        // Every live, enabled collider in an active object on a layer of the mask that the swept
        // sphere touches within maxDistance, nearest first.
        private static RaycastHit[] Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (direction.sqrMagnitude == 0f) return hits.ToArray();
            Vector3 dir = direction.normalized;
            Collider.sAll.RemoveAll(c => c == null);
            foreach (Collider c in Collider.sAll)
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float distance;
                Vector3 point, normal;
                if (c.Cast(origin, dir, radius, out distance, out point, out normal) && distance <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, point = point, normal = normal, distance = distance });
            }
            // The open ground the NavMesh stand-in takes the world to be (NavMesh.cs), on the navigation layer the
            // scenes' ground meshes sit on: the plane y = 0, met from above.
            int nav = LayerMask.NameToLayer(NavGroundLayer);
            if ((layerMask & (1 << nav)) != 0 && dir.y < 0f && origin.y - radius >= 0f && (origin.y - radius) / -dir.y <= maxDistance)
            {
                float d = (origin.y - radius) / -dir.y;
                hits.Add(new RaycastHit { point = origin + dir * d - Vector3.up * radius, normal = Vector3.up, distance = d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        const string NavGroundLayer = "NavLayer";

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
    }
}
