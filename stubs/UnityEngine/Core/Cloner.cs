// Stand-in for the Unity engine: Instantiate's copy of an object tree, with references inside the tree remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // A plain object with no GameObject gets only a shallow member copy here, so any
                // lists or arrays in it stay shared with the original, where Unity copies such
                // objects through serialization.
                Object copy = (Object)s_memberwiseClone.Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(srcGo, map);
            root.name = srcGo.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component src && !(src is Transform)) CopyFields(src, (Component)kv.Value, map);

            Transform rt = root.transform;
            if (parent != null)
            {
                rt.m_parent = parent;
                parent.m_children.Add(rt);
                if (worldSpace)
                {
                    rt.position = srcGo.transform.position;
                    rt.rotation = srcGo.transform.rotation;
                }
            }
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;

            // The clone joins the scene: its scripts wake as an object that becomes active does.
            root.m_isAsset = parent != null && parent.gameObject.m_isAsset;
            Wake(root);
            return map[original];
        }

        static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed && go.activeInHierarchy) mb.Activated();
            foreach (Transform child in go.transform.m_children.ToArray()) Wake(child.gameObject);
        }

        // New objects and components mirroring the tree; inactive (asset) until all fields are copied.
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_activeSelf = src.m_activeSelf;
            dst.m_placeholder = src.m_placeholder;
            dst.tag = src.tag;
            dst.layer = src.layer;
            Transform st = src.transform, dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            map[src] = dst;
            map[st] = dt;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_gameObject = dst;
                dst.m_components.Add(copy);
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                if (copy is MonoBehaviour mb) EngineHost.Register(mb);
                map[c] = copy;
            }
            foreach (Transform child in st.m_children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.m_parent = dt;
                dt.m_children.Add(cc.transform);
                cc.m_isAsset = false;
            }
            return dst;
        }

        // Copies the serialized fields of the game's scripts, and all state of the engine's own components.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Object).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    if (!engineType && !Placeholders.IsSerialized(f)) continue;
                    // Nested serializable values of the game's scripts are copied only four levels
                    // deep in this stub; below that the original reference is shared. Unity's
                    // serialization goes down to a depth of ten.
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, engineType ? 0 : 4));
                }
            }
        }

        // Objects inside the tree become their copies; lists, arrays and [Serializable] classes are copied deeply.
        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = value.GetType();
            if (depth <= 0 || t.IsPrimitive || t.IsEnum || value is string || value is Delegate) return value;
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth - 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)value) copy.Add(CopyValue(e, map, depth - 1));
                return copy;
            }
            if (!t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = s_memberwiseClone.Invoke(value, null);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(Fields))
                        if (!f.IsInitOnly && Placeholders.IsSerialized(f))
                            f.SetValue(copy, CopyValue(f.GetValue(value), map, depth - 1));
                return copy;
            }
            return value;
        }
    }
}
