// Stand-in for the Unity engine: blank placeholders for the assets the repo doesn't hold.
// A placeholder object answers Find of a missing child with a new blank child, and a script added to it
// gets objects for its null serialized GameObject/Component fields: its direct child named like the field
// when there is one, else (in a prefab's layout) the prefab's only component of the field's type, else a new
// blank child of the field's name; null serialized arrays/lists get empty ones (see PrefabLayouts).
using System;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static int s_depth;
        // While a prefab's layout is being added, the scripts waiting to have their references filled.
        internal static System.Collections.Generic.List<Component> s_pending;

        // A blank object standing for a prefab (not in the scene until instantiated).
        internal static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name, true);
            go.m_placeholder = true;
            return go;
        }

        internal static GameObject NewChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name, parent.gameObject.m_isAsset);
            go.m_placeholder = true;
            go.layer = parent.gameObject.layer;
            go.transform.SetParent(parent, false);
            return go;
        }

        // The one component of type t under tr (null when none or several).
        static Component Single(Transform tr, Type t)
        {
            var held = new System.Collections.Generic.List<Component>();
            Collect(tr, t, held);
            return held.Count == 1 ? held[0] : null;
        }

        static void Collect(Transform tr, Type t, System.Collections.Generic.List<Component> held)
        {
            foreach (Component k in tr.gameObject.m_components)
                if (t.IsInstanceOfType(k) && !k.m_destroyed) held.Add(k);
            foreach (Transform ch in tr.m_children) Collect(ch, t, held);
        }

        static Transform Named(Transform tr, string name)
        {
            foreach (Transform ch in tr.m_children)
                if (ch.name == name && !ch.gameObject.m_destroyed) return ch;
            return null;
        }

        // The component of type t on go (its transform for Transform), added when go holds none.
        internal static Component On(GameObject go, Type t)
            => t == typeof(Transform) ? go.transform : go.GetComponent(t) ?? go.AddComponent(t);

        internal static bool IsSerialized(FieldInfo f)
            => !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized
               && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        internal static void FillReferences(Component c)
        {
            if (s_depth > 3) return;
            s_depth++;
            try
            {
                for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Fields))
                    {
                        if (!IsSerialized(f) || f.GetValue(c) as Object != null) continue;
                        Type ft = f.FieldType;
                        Transform named = Named(c.transform, f.Name);
                        if (ft == typeof(GameObject))
                            f.SetValue(c, named != null ? named.gameObject : NewChild(c.transform, f.Name));
                        else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters)
                        {
                            if (named != null) { f.SetValue(c, On(named.gameObject, ft)); continue; }
                            // In a prefab's layout, the prefab's only component of that type is the one the reference points at.
                            Component held = c.gameObject.m_isAsset && ft != typeof(Transform) ? Single(c.transform.root, ft) : null;
                            if (held != null && held != c) { f.SetValue(c, held); continue; }
                            GameObject child = NewChild(c.transform, f.Name);
                            f.SetValue(c, ft == typeof(Transform) ? child.transform : child.AddComponent(ft));
                        }
                        else if (f.GetValue(c) == null && ft.IsArray)
                            f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (f.GetValue(c) == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                            f.SetValue(c, Activator.CreateInstance(ft));
                    }
            }
            finally { s_depth--; }
        }
    }
}
