// Stand-in for the Unity engine: asset bundles. A bundle file that exists opens (a missing one gives
// null, as in the engine), but its contents can't be read here: it lists no names, and each asset
// asked for is a blank placeholder of the asked type, named as asked.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        private static readonly HashSet<string> sOpen = new HashSet<string>();
        private string mPath;

        // Null when the file is missing or the same file is already open.
        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            string full = Path.GetFullPath(path);
            if (!sOpen.Add(full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.mPath = full;
            bundle.name = Path.GetFileName(path);
            return bundle;
        }

        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)Blank(typeof(T), name);
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            AssetBundleRequest request = new AssetBundleRequest { asset = LoadAsset<T>(name) };
            request.Complete();
            return request;
        }

        // Closes the file; the assets already loaded stay unless unloadAllLoadedObjects.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (mPath != null) sOpen.Remove(mPath);
            mPath = null;
        }

        // A blank asset of the asked type: a placeholder prefab for a GameObject.
        private static Object Blank(Type type, string name)
        {
            string shortName = Path.GetFileNameWithoutExtension(name);
            Object asset = type == typeof(GameObject) || type == typeof(Object)
                ? Placeholders.NewPrefab(shortName)
                : (Object)Activator.CreateInstance(type, true);
            asset.name = shortName;
            return asset;
        }
    }
}
