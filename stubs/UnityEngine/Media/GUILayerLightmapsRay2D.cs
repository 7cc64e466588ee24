// Stand-in for the Unity engine: the legacy GUI layer component of a camera. It holds no state;
// code only looks it up on a camera object and destroys it.
namespace UnityEngine
{
    public class GUILayer : Behaviour
    {
    }
}

namespace UnityEngine
{
    public enum LightmapsMode { NonDirectional, CombinedDirectional }

    // Lightmaps are not drawn; the mode the code sets is kept.
    public static class LightmapSettings
    {
        public static LightmapsMode lightmapsMode { get; set; }
    }

    public struct Ray2D
    {
        public Vector2 origin;
        public Vector2 direction;
    }
}
