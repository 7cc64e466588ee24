/*
 * A 3D float vector with z pointing up. Horizontal helpers such as DistanceH and DistanceH2 ignore
 * z and are used by routes and distance notifiers. Equality is exact componentwise float
 * comparison.
 */
using System;

/// <summary>
/// 三维向量。z轴朝上，水平面为xy
/// </summary>
[Serializable]
public struct ViVector3
{
    public static readonly ViVector3 ZERO = new ViVector3(0, 0, 0);
    public static readonly ViVector3 UNIT_Z = new ViVector3(0, 0, 1);

    public ViVector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float Length { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
    public float Length2 { get { return x * x + y * y + z * z; } }
    /// <summary>
    /// Same value as Length2.
    /// </summary>
    public float sqrMagnitude { get { return Length2; } }

    //单位化，零向量不变
    public void Normalize()
    {
        float len = Length;
        // Only an exact zero length is skipped, so very short vectors are still scaled up to unit
        // length.
        if (len > 0)
        {
            x /= len;
            y /= len;
            z /= len;
        }
    }

    public static float Dot(ViVector3 a, ViVector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static ViVector3 Cross(ViVector3 a, ViVector3 b)
    {
        return new ViVector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }
    public static float Distance2(ViVector3 a, ViVector3 b) { return (a - b).Length2; }
    //水平距离
    public static float DistanceH(ViVector3 a, ViVector3 b) { return (float)Math.Sqrt(DistanceH2(a, b)); }
    /// <summary>
    /// z is ignored, giving the distance in the horizontal xy plane.
    /// </summary>
    public static float DistanceH2(ViVector3 a, ViVector3 b) { return ViMath2D.Length2(a.x, a.y, b.x, b.y); }
    //夹角(弧度)
    public static float Angle(ViVector3 a, ViVector3 b)
    {
        float len = a.Length * b.Length;
        if (len <= 0) return 0;
        // Rounding can push the ratio slightly past ±1; clamping keeps Acos from returning NaN. If
        // either vector has zero length, the angle is 0.
        return (float)Math.Acos(ViMathDefine.Clamp(Dot(a, b) / len, -1.0f, 1.0f));
    }

    public static ViVector3 operator +(ViVector3 a, ViVector3 b) { return new ViVector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static ViVector3 operator -(ViVector3 a, ViVector3 b) { return new ViVector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static ViVector3 operator -(ViVector3 a) { return new ViVector3(-a.x, -a.y, -a.z); }
    public static ViVector3 operator *(ViVector3 a, float f) { return new ViVector3(a.x * f, a.y * f, a.z * f); }
    public static ViVector3 operator *(float f, ViVector3 a) { return new ViVector3(a.x * f, a.y * f, a.z * f); }
    public static ViVector3 operator /(ViVector3 a, float f) { return new ViVector3(a.x / f, a.y / f, a.z / f); }
    /// <summary>
    /// The comparison is exact, with no tolerance.
    /// </summary>
    public static bool operator ==(ViVector3 a, ViVector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
    public static bool operator !=(ViVector3 a, ViVector3 b) { return !(a == b); }

    /// <summary>
    /// Equals matches only a boxed ViVector3 and then uses the exact == comparison.
    /// </summary>
    public override bool Equals(object obj) { return obj is ViVector3 && this == (ViVector3)obj; }
    public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
    public override string ToString() { return x + " " + y + " " + z; }

    public float x;
    public float y;
    public float z;
}
