// Stand-in for Simple Waypoint System (SWS): WaypointManager keeps the scene's paths by name,
// PathManager/BezierPathManager hold a path's waypoints, and splineMove/bezierMove move their
// object along a path over engine time, telling the PlayMaker action that set them up (ActionEvent)
// when the end is reached or the path is gone. Only the members the game's actions use are here.
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

namespace SWS
{
    // Lives on the scene root that holds the paths; registers its child paths under their names.
    public class WaypointManager : MonoBehaviour
    {
        public static readonly Dictionary<string, PathManager> Paths = new Dictionary<string, PathManager>();

        void Awake()
        {
            foreach (PathManager path in GetComponentsInChildren<PathManager>(true))
                Paths[path.name] = path;
        }

        void OnDestroy()
        {
            foreach (PathManager path in GetComponentsInChildren<PathManager>(true))
                if (Paths.TryGetValue(path.name, out PathManager p) && p == path)
                    Paths.Remove(path.name);
        }
    }

    // A path through its waypoints (its children, in order, unless set).
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;

        public virtual List<Vector3> GetPathPoints()
        {
            List<Vector3> points = new List<Vector3>();
            if (waypoints == null || waypoints.Length == 0)
            {
                for (int i = 0; i < transform.childCount; i++)
                    points.Add(transform.GetChild(i).position);
            }
            else
            {
                foreach (Transform w in waypoints)
                    if (w != null) points.Add(w.position);
            }
            return points;
        }
    }

    // A path of cubic bezier segments: the points run anchor, control, control, anchor, ...
    public class BezierPathManager : PathManager
    {
        const int StepsPerSegment = 10;

        public override List<Vector3> GetPathPoints()
        {
            List<Vector3> p = base.GetPathPoints();
            if (p.Count < 4) return p;
            List<Vector3> points = new List<Vector3> { p[0] };
            for (int s = 0; s + 3 < p.Count; s += 3)
            {
                for (int i = 1; i <= StepsPerSegment; i++)
                {
                    float t = (float)i / StepsPerSegment, u = 1f - t;
                    points.Add(p[s] * (u * u * u) + p[s + 1] * (3f * u * u * t) + p[s + 2] * (3f * u * t * t) +
                               p[s + 3] * (t * t * t));
                }
            }
            return points;
        }
    }

    // What splineMove and bezierMove share: the settings and the movement along the points.
    public abstract class WaypointMover : MonoBehaviour
    {
        public enum TimeValue { time, speed }

        /// <summary>
        /// Only none and loop are here, and loop jumps back to the start of the path; the SWS
        /// movers also offer further loop kinds such as pingPong, which this stub has no value for.
        /// </summary>
        public enum LoopType { none, loop }

        public PathType pathType = PathType.Curved;
        public bool onStart;
        public bool moveToPath;
        public bool orientToPath;
        public float lookAhead;
        public float sizeToAdd;
        public TimeValue timeValue = TimeValue.speed;
        public float speed = 5f;
        public EaseType easeType;
        public AnimationCurve animEaseType;
        public LoopType loopType;
        public Axis lockAxis;
        public Axis lockPosition;
        // The PlayMaker action (SimpleWaypointSystemBaseInterface) to tell, by its SendEndEvent
        // and MoverIsInvalidEvent methods, that the end was reached or the path is gone.
        public object ActionEvent;

        List<Vector3> points;
        List<float> lengths;
        int[] waypointAt;
        float travelled, duration, elapsed;
        Vector3 startPosition;
        bool moving;

        protected abstract PathManager Path { get; }

        protected virtual bool CloseLoop => false;

        // The waypoint last passed.
        protected virtual void PassedWaypoint(int index) { }

        void Start()
        {
            if (onStart) StartMove();
        }

        public void StartMove()
        {
            if (Path == null)
            {
                Notify("MoverIsInvalidEvent");
                return;
            }
            List<Vector3> waypoints = Path.GetPathPoints();
            for (int i = 0; i < waypoints.Count; i++)
                waypoints[i] += new Vector3(0f, sizeToAdd, 0f);
            if (CloseLoop && loopType == LoopType.loop && waypoints.Count > 1)
                waypoints.Add(waypoints[0]);
            startPosition = transform.position;
            if (moveToPath)
                waypoints.Insert(0, startPosition);
            else if (waypoints.Count > 0)
                transform.position = Locked(waypoints[0]);
            BuildPoints(waypoints, moveToPath ? 1 : 0);
            duration = timeValue == TimeValue.time ? speed * Mathf.Max(1, waypoints.Count - 1) : 0f;
            travelled = elapsed = 0f;
            moving = points.Count > 1;
            if (!moving) Notify("SendEndEvent");
        }

        public void Stop()
        {
            moving = false;
        }

        /// <summary>
        /// The stub moves the object itself in Update, from Time.deltaTime, while the SWS movers
        /// hand the path to a HOTween tween.
        /// </summary>
        void Update()
        {
            if (!moving) return;
            if (Path == null)
            {
                moving = false;
                Notify("MoverIsInvalidEvent");
                return;
            }
            float total = lengths[lengths.Count - 1];
            if (timeValue == TimeValue.speed)
            {
                travelled = Mathf.Min(total, travelled + speed * Time.deltaTime);
            }
            else
            {
                elapsed += Time.deltaTime;
                float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
                float e = easeType == EaseType.AnimationCurve && animEaseType != null ? animEaseType.Evaluate(t) : t;
                travelled = total * (t >= 1f ? 1f : e);
            }
            int seg = Place(travelled);
            PassedWaypoint(waypointAt[seg]);
            if (travelled < total) return;
            if (loopType == LoopType.loop)
            {
                travelled = elapsed = 0f;
                return;
            }
            moving = false;
            Notify("SendEndEvent");
        }

        // Sets the position for the distance along the path and returns the segment it lies in.
        int Place(float distance)
        {
            int seg = 1;
            while (seg < lengths.Count - 1 && lengths[seg] < distance) seg++;
            float span = lengths[seg] - lengths[seg - 1];
            float f = span > 0f ? (distance - lengths[seg - 1]) / span : 1f;
            Vector3 at = points[seg - 1] + (points[seg] - points[seg - 1]) * Mathf.Clamp01(f);
            if (orientToPath)
            {
                float ahead = Mathf.Min(lengths[lengths.Count - 1], distance + Mathf.Max(lookAhead, 0.01f) * lengths[lengths.Count - 1]);
                int aseg = seg;
                while (aseg < lengths.Count - 1 && lengths[aseg] < ahead) aseg++;
                Vector3 dir = points[aseg] - at;
                if (dir.sqrMagnitude > 1e-8f)
                {
                    Vector3 euler = Quaternion.LookRotation(dir).eulerAngles;
                    if ((lockAxis & Axis.X) != 0) euler.x = transform.eulerAngles.x;
                    if ((lockAxis & Axis.Y) != 0) euler.y = transform.eulerAngles.y;
                    if ((lockAxis & Axis.Z) != 0) euler.z = transform.eulerAngles.z;
                    transform.rotation = Quaternion.Euler(euler);
                }
            }
            transform.position = Locked(at);
            return seg - 1;
        }

        Vector3 Locked(Vector3 p)
        {
            if ((lockPosition & Axis.X) != 0) p.x = startPosition.x;
            if ((lockPosition & Axis.Y) != 0) p.y = startPosition.y;
            if ((lockPosition & Axis.Z) != 0) p.z = startPosition.z;
            return p;
        }

        // The polyline to move along: the waypoints themselves (Linear) or a Catmull-Rom curve
        // through them (Curved); waypointAt maps each polyline segment to its waypoint.
        void BuildPoints(List<Vector3> w, int firstWaypoint)
        {
            const int steps = 8;
            points = new List<Vector3>();
            List<int> owner = new List<int>();
            if (w.Count > 0) points.Add(w[0]);
            for (int i = 0; i + 1 < w.Count; i++)
            {
                int index = Mathf.Max(0, i - firstWaypoint);
                if (pathType == PathType.Linear)
                {
                    points.Add(w[i + 1]);
                    owner.Add(index);
                    continue;
                }
                Vector3 p0 = w[Mathf.Max(i - 1, 0)], p1 = w[i], p2 = w[i + 1], p3 = w[Mathf.Min(i + 2, w.Count - 1)];
                for (int s = 1; s <= steps; s++)
                {
                    float t = (float)s / steps, t2 = t * t, t3 = t2 * t;
                    points.Add(((p1 * 2f) + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 +
                                (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f);
                    owner.Add(index);
                }
            }
            lengths = new List<float> { 0f };
            for (int i = 1; i < points.Count; i++)
                lengths.Add(lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]));
            if (owner.Count == 0) owner.Add(0);
            waypointAt = owner.ToArray();
        }

        void Notify(string method)
        {
            if (ActionEvent != null)
                ActionEvent.GetType().GetMethod(method)?.Invoke(ActionEvent, null);
        }
    }

    public class splineMove : WaypointMover
    {
        public PathManager pathContainer;
        public int currentPoint;
        public bool closeLoop;
        // Waypoint positions are world positions; local is kept as set.
        public bool local;
        public bool repeat;

        protected override PathManager Path => pathContainer;

        protected override bool CloseLoop => closeLoop;

        protected override void PassedWaypoint(int index) => currentPoint = index;
    }

    public class bezierMove : WaypointMover
    {
        public BezierPathManager pathContainer;

        protected override PathManager Path => pathContainer;
    }
}
