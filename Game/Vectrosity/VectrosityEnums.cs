/*
 * Settings for drawing vector lines: brightness with fog or none, which ends get caps, how segment
 * joins are drawn, continuous or separate segments, and visibility mode.
 */
namespace Vectrosity
{
    public enum Brightness
    {
        Fog = 0,
        None = 1,
    }

    public enum EndCap
    {
        Front = 0,
        Both = 1,
        Mirror = 2,
        Back = 3,
        None = 4,
    }

    public enum Joins
    {
        Fill = 0,
        Weld = 1,
        None = 2,
    }

    public enum LineType
    {
        Continuous = 0,
        Discrete = 1,
    }

    public enum Visibility
    {
        Dynamic = 0,
        Static = 1,
        Always = 2,
        None = 3,
    }
}
