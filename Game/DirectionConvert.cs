/*
 * Builds two vectors from a 3D heading and a roll angle: the heading flattened onto the horizontal
 * plane, and a surface normal that starts perpendicular to the heading and is then rolled about
 * it.
 */
using System;
using UnityEngine;

public static class DirectionConvert
{
    /// <summary>
    /// 方向 平面角度
    /// </summary>
    /// <param name="diretion"></param>
    /// <param name="roll"></param>
    /// <param name="horizDir"></param>
    /// <param name="normal"></param>
    public static void Convert(ViVector3 diretion, float roll,
        out ViVector3 horizDir, out ViVector3 normal)
    {
        horizDir = diretion;
        horizDir.z = 0.0f;
        horizDir.Normalize();
        diretion.Normalize();
        // The cross product with up gives a horizontal axis at right angles to the heading.
        // Turning the heading a half-pi about it tilts it toward up, which gives the unrolled
        // normal.
        var unitZ = ViVector3.Cross(diretion, ViVector3.UNIT_Z);
        unitZ.Normalize();
        var rotX = ViQuaternion.FromAxisAngle(unitZ, ViMathDefine.PI_HALF);

        normal = rotX * diretion;
        var rot = ViQuaternion.FromAxisAngle(diretion, roll);
        normal = rot * normal;
    }
}
