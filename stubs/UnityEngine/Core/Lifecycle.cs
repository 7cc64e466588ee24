// Stand-in for the Unity engine: how activation changes reach scripts (OnEnable/OnDisable/Awake) and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        // The active-in-hierarchy state of every object under root, before a change.
        internal static List<KeyValuePair<GameObject, bool>> Snapshot(GameObject root)
        {
            var list = new List<KeyValuePair<GameObject, bool>>();
            Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<KeyValuePair<GameObject, bool>> list)
        {
            list.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
            foreach (Transform c in go.transform.m_children) Collect(c.gameObject, list);
        }

        // After the change: objects that became active wake their scripts; those that became inactive disable them.
        internal static void Apply(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (var kv in before)
            {
                GameObject go = kv.Key;
                if (go.m_destroyed) continue;
                bool now = go.activeInHierarchy;
                if (now == kv.Value) continue;
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                    if (now)
                    {
                        if (go.activeInHierarchy) mb.Activated();
                    }
                    else mb.Deactivated(true);
                }
            }
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var kv in Snapshot(root))
                if (kv.Value)
                    foreach (Component c in kv.Key.m_components.ToArray())
                        if (c is MonoBehaviour mb) mb.Deactivated(true);
        }
    }

    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();

        // A method of that name taking argCount parameters, declared on the type or any base, at any access level.
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_cache)
            {
                if (s_cache.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(Flags))
                        if (m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters) { found = m; break; }
                s_cache[key] = found;
                return found;
            }
        }

        // Calls a script message (Awake, Update ...); an exception is logged as Unity does and the frame goes on.
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, null);
                if (r is System.Collections.IEnumerator e && mb.gameObject != null && mb.gameObject.activeInHierarchy)
                    EngineHost.StartCoroutine(mb, e, name);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex, mb);
            }
        }

        internal static bool HasMethod(MonoBehaviour mb, string name) => Find(mb.GetType(), name, 0) != null;

        // SendMessage: every script on the object with a method of that name (no parameter, or one taking the value).
        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                MethodInfo m = Find(mb.GetType(), name, 1);
                object[] args = null;
                if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType
                                                : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    args = new[] { value };
                else
                {
                    m = Find(mb.GetType(), name, 0);
                    if (m == null) continue;
                }
                received = true;
                try
                {
                    object r = m.Invoke(mb, args);
                    if (r is System.Collections.IEnumerator e && go.activeInHierarchy) EngineHost.StartCoroutine(mb, e, name);
                }
                catch (TargetInvocationException ex)
                {
                    Debug.LogException(ex.InnerException ?? ex, mb);
                }
            }
            return received;
        }
    }
}
