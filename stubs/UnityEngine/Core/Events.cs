// Stand-in for the Unity engine: UnityEngine.Events and the small marker namespaces the build names.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
