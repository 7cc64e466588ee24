// Stand-in for HOTween (Holoville.HOTween, the tweening library): the game names only its enums, as
// the settings of the SWS waypoint movers (stubs/ThirdParty/SWS.cs), which ease with them.
namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        // The mover's own AnimationCurve (animEaseType) gives the ease.
        AnimationCurve,
    }

    // An axis to lock; None locks nothing.
    [System.Flags]
    public enum Axis
    {
        None = 0,
        X = 2,
        Y = 4,
        Z = 8,
    }

    public enum PathType
    {
        Linear,
        Curved,
    }
}
