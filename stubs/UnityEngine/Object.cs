// Stand-in for the Unity engine (UnityEngine.Object): see README.md.
namespace UnityEngine
{
    public class Object
    {
        public string name;
    }
}
