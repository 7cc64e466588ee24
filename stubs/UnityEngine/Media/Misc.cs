// Stand-in for the Unity engine: the profiler switch and the UI namespace. The profiler records
// nothing here.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
    }
}

namespace UnityEngine.UI
{
    // The game's files only import this namespace (for uGUI, which they no longer use); Graphic,
    // the base of its drawn elements, is what makes the namespace exist.
    public abstract class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }
}
