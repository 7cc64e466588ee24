// Stand-in for the Unity engine: UnityEngine.Object (names, instance ids, destroy, instantiate, find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        readonly int m_instanceId = System.Threading.Interlocked.Decrement(ref s_nextId);
        string m_name = "";
        internal bool m_destroyed;
        internal bool m_destroyPending;

        public virtual string name
        {
            get => m_name;
            set => m_name = value ?? "";
        }

        // Unity's "fake null": a destroyed object compares equal to null and is false.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.m_destroyed;

        public static implicit operator bool(Object exists) => Alive(exists);

        public static bool operator ==(Object x, Object y)
        {
            bool xa = Alive(x), ya = Alive(y);
            if (!xa || !ya) return !xa && !ya;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && !Alive(this);
        }

        public override int GetHashCode() => m_instanceId;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        // Unity destroys at the end of the current frame (or after t seconds).
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineHost.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);

        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, unlike Unity, which refuses to destroy an
        /// asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!Alive(obj)) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { m_destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Cloner.Clone(original, null, false, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
            => Cloner.Clone(original, parent, false, position, rotation);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
            => Cloner.Clone(original, parent, instantiateInWorldSpace, null, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Cloner.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Cloner.Clone(original, parent, false, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)Cloner.Clone(original, parent, worldPositionStays, null, null);

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineHost.SceneObjectsOfType(type)) return o;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }
}
