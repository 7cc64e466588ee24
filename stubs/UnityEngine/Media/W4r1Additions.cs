// Stand-in for the Unity engine: the legacy GUI layer component of a camera. It holds no state;
// code only looks it up on a camera object and destroys it.
namespace UnityEngine
{
    public class GUILayer : Behaviour
    {
    }
}
