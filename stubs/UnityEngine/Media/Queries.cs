// Stand-in for the Unity engine: the camera's rays and the colliders' world bounds.
namespace UnityEngine
{
    public partial class Camera
    {
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }

    public partial class Collider
    {
        /// <summary>
        /// The box is built from the transform even when the collider is disabled or its GameObject
        /// inactive; Unity returns an empty bounds then.
        /// </summary>
        public Bounds bounds { get { return Physics.WorldBounds(transform, LocalCenter, LocalSize); } }
    }

    public static partial class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        // The world axis-aligned box around a local box under a transform.
        internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 h = size * 0.5f;
            Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
                b.Encapsulate(t.TransformPoint(corner));
            }
            return b;
        }
    }
}
