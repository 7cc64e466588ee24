// Stand-in for the Unity engine: Resources. The repo holds no assets: a text asset is read from
// Data/Resources/<path>.* under the data root when present; anything else loads as a blank placeholder
// (a GameObject prefab placeholder for prefabs, laid out by Resources/<path>.prefab.txt when present). The same path and type give the same object again.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            // Asking for plain Object returns a GameObject placeholder, whereas Unity returns
            // whatever asset is stored at the path.
            Type type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
            if (s_loaded.TryGetValue((path, type), out Object cached) && cached) return cached;
            // A path with no asset still gets a fresh placeholder, which is then cached, where
            // Unity's Load returns null.
            Object asset = Placeholder(path, type);
            if (asset != null) s_loaded[(path, type)] = asset;
            return asset;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs at once and the request is already complete on return; Unity loads in
            // the background over later frames.
            ResourceRequest r = new ResourceRequest { m_asset = Load(path, type) };
            r.Complete();
            return r;
        }

        /// <summary>
        /// Only drops cache entries holding this object, so the next Load builds a new one; unlike
        /// Unity, nothing is freed.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            List<(string, Type)> keys = new List<(string, Type)>();
            foreach (var kv in s_loaded)
                if (ReferenceEquals(kv.Value, assetToUnload)) keys.Add(kv.Key);
            foreach (var k in keys) s_loaded.Remove(k);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Frees nothing and finishes at once, unlike Unity, which unloads unreferenced assets.
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static Object Placeholder(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(GameObject))
            {
                GameObject prefab = Placeholders.NewPrefab(name);
                PrefabLayouts.Apply(prefab, path);
                PrefabData.Loaded(prefab, path);
                return prefab;
            }
            if (typeof(Component).IsAssignableFrom(type))
                return Placeholders.NewPrefab(name).AddComponent(type);
            if (type == typeof(TextAsset)) return new TextAsset(ReadResource(path)) { name = name };
            if (type.IsAbstract || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                                       System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static byte[] ReadResource(string path)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                    return File.ReadAllBytes(f);
            return new byte[0];
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }

        public string text => System.Text.Encoding.UTF8.GetString(m_bytes);
        public byte[] bytes => m_bytes;
        public override string ToString() => text;
    }

    public struct LayerMask
    {
        // The project's layer table isn't in the repo: Unity's built-in layers, and each other name
        // gets the next free user layer (8..31) the first time it is asked for.
        static readonly List<string> s_layers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
        };

        int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        /// <summary>
        /// Unity returns -1 for any name missing from the layer table; here, -1 comes only for null
        /// or empty names or when all 32 slots are taken.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = s_layers.IndexOf(layerName);
            if (i >= 0) return i;
            if (s_layers.Count >= 32) return -1;
            s_layers.Add(layerName);
            return s_layers.Count - 1;
        }

    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
