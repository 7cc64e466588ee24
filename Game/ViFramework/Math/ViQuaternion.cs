/// <summary>
/// 旋转四元数
/// </summary>
public struct ViQuaternion
{
    public ViQuaternion(float w, float x, float y, float z)
    {
        this.w = w;
        this.x = x;
        this.y = y;
        this.z = z;
    }

    //绕单位轴axis旋转angle弧度
    public static ViQuaternion FromAxisAngle(ViVector3 axis, float angle)
    {
        // Half-angle form. The result is a unit quaternion only when axis has length 1.
        float s = ViMathDefine.Sin(angle * 0.5f);
        return new ViQuaternion(ViMathDefine.Cos(angle * 0.5f), axis.x * s, axis.y * s, axis.z * s);
    }

    //旋转向量: v' = v + 2w(q×v) + 2q×(q×v)
    public static ViVector3 operator *(ViQuaternion q, ViVector3 v)
    {
        var u = new ViVector3(q.x, q.y, q.z);
        // The commented formula is computed with two cross products: t is 2(u×v), and u×t supplies
        // the last term. This relies on the quaternion being unit.
        var t = ViVector3.Cross(u, v) * 2.0f;
        return v + t * q.w + ViVector3.Cross(u, t);
    }

    public float w;
    public float x;
    public float y;
    public float z;
}
