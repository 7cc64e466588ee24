using UnityEngine;

/// <summary>
/// Between the server's positions and directions (ViVector3) and the engine's (Vector3), axis for axis.
/// </summary>
public static class MathConvert
{
    public static Vector3 Convert(ViVector3 value)
    {
        return new Vector3(value.x, value.y, value.z);
    }

    public static ViVector3 Convert(Vector3 value)
    {
        return new ViVector3(value.x, value.y, value.z);
    }
}
