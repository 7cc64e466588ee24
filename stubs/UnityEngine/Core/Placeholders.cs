// Stand-in for the Unity engine: blank placeholders for the assets the repo doesn't hold.
// A placeholder object answers Find of a missing child with a new blank child, and a script added to it
// gets blank objects for its null serialized GameObject/Component fields and empty serialized arrays/lists.
using System;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static int s_depth;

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
                        if (ft == typeof(GameObject))
                            f.SetValue(c, NewChild(c.transform, f.Name));
                        else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters)
                        {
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
