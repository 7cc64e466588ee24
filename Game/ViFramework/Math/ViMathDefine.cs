/*
 * Float helpers built on System.Math: constants, min, max and clamp, 2D squared distance and
 * rotation, angle wrapping into [-PI, PI), and yaw-to-direction conversion. ViAngle.Normalize is
 * the shared wrapping used by the angle cursor and any ViAngle value.
 */
using System;

/// <summary>
/// 数学常量与函数
/// </summary>
public static class ViMathDefine
{
    public const float PI = (float)Math.PI;
    public const float PI_X2 = PI * 2.0f;
    public const float PI_HALF = PI * 0.5f;

    public static float Max(float a, float b) { return a > b ? a : b; }
    public static float Min(float a, float b) { return a < b ? a : b; }
    /// <summary>
    /// Clamp checks inf before sup, so with inf &gt; sup any value below inf returns inf.
    /// </summary>
    public static float Clamp(float value, float inf, float sup) { return value < inf ? inf : (value > sup ? sup : value); }
    public static float Sin(float angle) { return (float)Math.Sin(angle); }
    public static float Cos(float angle) { return (float)Math.Cos(angle); }
}

/// <summary>
/// 平面几何
/// </summary>
public static class ViMath2D
{
    //两点距离的平方
    public static float Length2(float x0, float y0, float x1, float y1)
    {
        float dx = x1 - x0;
        float dy = y1 - y0;
        return dx * dx + dy * dy;
    }

    //绕原点逆时针旋转angle弧度
    public static void Rotate(ref float x, ref float y, float angle)
    {
        float c = ViMathDefine.Cos(angle);
        float s = ViMathDefine.Sin(angle);
        // newX is held in a temporary because the new y still needs the old x.
        float newX = x * c - y * s;
        y = x * s + y * c;
        x = newX;
    }
}

/// <summary>
/// 角度(弧度)，规范在[-PI, PI)
/// </summary>
public struct ViAngle
{
    public ViAngle(float value)
    {
        _value = value;
        Normalize(ref _value);
    }

    public float Value { get { return _value; } }

    public static void Normalize(ref float angle)
    {
        // IEEERemainder gives a result in [-PI, PI]. For example, 4.0 becomes about -2.283, and
        // exactly PI is folded to -PI on the next line.
        angle = (float)Math.IEEERemainder(angle, ViMathDefine.PI_X2);
        if (angle >= ViMathDefine.PI) angle -= ViMathDefine.PI_X2;
    }

    private float _value;
}

/// <summary>
/// 有位置和水平朝向的空间对象；yaw为从x轴起逆时针的弧度
/// </summary>
public abstract class ViGeographicObject
{
    public abstract float BodyRadius { get; }
    public abstract float Yaw { get; set; }
    public abstract ViVector3 Position { get; set; }

    /// <summary>
    /// Atan2 takes y first and returns the counterclockwise angle from the x axis in (-PI, PI].
    /// </summary>
    public static float GetDirection(float x, float y) { return (float)Math.Atan2(y, x); }
    public static void GetRotate(float yaw, ref float x, ref float y)
    {
        // Any incoming x and y are ignored and replaced with the unit direction of yaw.
        x = ViMathDefine.Cos(yaw);
        y = ViMathDefine.Sin(yaw);
    }
}

/// <summary>
/// 空间对象的标记接口
/// </summary>
public interface ViGeographicInterface
{
}
