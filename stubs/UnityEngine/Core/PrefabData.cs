// Stand-in for the Unity engine: the serialized data of a stand-in component in a prefab the repo doesn't
// hold. When such a prefab is loaded, each of its components that implements IPrefabData is told the
// prefab's resource path and its own child path ("." for the root), so that it can read its data from a
// file beside the prefab's layout (PlayMakerFSM: <path>.fsm.txt).
namespace UnityEngine
{
    public interface IPrefabData
    {
        void OnPrefabLoaded(string prefabPath, string childPath);
    }

    internal static class PrefabData
    {
        internal static void Loaded(GameObject prefab, string path) => Tell(prefab.transform, path, ".");

        static void Tell(Transform t, string path, string child)
        {
            foreach (Component c in t.gameObject.m_components.ToArray())
                if (c is IPrefabData data) data.OnPrefabLoaded(path, child);
            foreach (Transform ch in t.m_children.ToArray())
                Tell(ch, path, child == "." ? ch.name : child + "/" + ch.name);
        }
    }
}
