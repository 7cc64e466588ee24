// Stand-in for the Unity engine: navigation. The world has no baked navigation mesh, so it is taken
// as open ground everywhere: every point is on it, paths are straight lines, and there are no edges.
namespace UnityEngine
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public bool hit { get; internal set; }
    }

    public class NavMeshPath
    {
        private Vector3[] mCorners = new Vector3[0];

        public Vector3[] corners { get { return mCorners; } }
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;

        internal void Set(Vector3[] corners, NavMeshPathStatus status)
        {
            mCorners = corners;
            this.status = status;
        }

        public void ClearCorners() { mCorners = new Vector3[0]; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // The engine's built-in areas; the project's own area names are not known here.
        private static readonly string[] sAreas = { "Walkable", "Not Walkable", "Jump" };

        public static int GetAreaFromName(string areaName)
        {
            return System.Array.IndexOf(sAreas, areaName);
        }

        public static int GetNavMeshLayerFromName(string layerName) { return GetAreaFromName(layerName); }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, hit = true };
            return true;
        }

        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity), distance = float.PositiveInfinity };
            return false;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.Set(new[] { sourcePosition, targetPosition }, NavMeshPathStatus.PathComplete);
            return true;
        }

        // Nothing blocks the way, so the trace reaches the target without hitting an edge.
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition, normal = Vector3.zero, distance = Vector3.Distance(sourcePosition, targetPosition), hit = false };
            return false;
        }
    }
}
