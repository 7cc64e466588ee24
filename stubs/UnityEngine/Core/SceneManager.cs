// Stand-in for the Unity engine: scenes. The repo holds no scene files, so a loaded scene starts empty
// (objects marked DontDestroyOnLoad stay). Loading happens at the end of the frame, as in Unity.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_name;
        internal int m_handle;

        public string name => m_name;
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in EngineHost.SceneGameObjects())
                if (go.transform.parent == null && !go.m_dontDestroyOnLoad) roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene s_active = new Scene { m_name = "", m_handle = 1 };
        static string s_pending;

        public static Scene GetActiveScene() => s_active;

        public static void LoadScene(string sceneName)
        {
            s_pending = sceneName;
        }

        // Called by the frame loop after the frame's destroys.
        internal static void FinishPendingLoad()
        {
            if (s_pending == null) return;
            string name = s_pending;
            s_pending = null;
            foreach (GameObject root in s_active.GetRootGameObjects()) root.DestroyNow();
            s_active = new Scene { m_name = name, m_handle = s_active.m_handle + 1 };
            Time.s_levelLoadTime = Time.s_time;
        }

        internal static void Reset()
        {
            s_active = new Scene { m_name = "", m_handle = 1 };
            s_pending = null;
        }
    }
}

namespace UnityEngine
{
    public static partial class Application
    {
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}
