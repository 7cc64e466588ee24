using UnityEngine;

public class ViRoundArea : ViArea
{
    /// <summary>
    /// Squared radius, so tests compare squared distances and need no square root.
    /// </summary>
    float       _radius2;

    public      ViRoundArea         () { }

    /// <summary>
    /// _range keeps the plain radius for the range-widened test, the squared value the plain one.
    /// </summary>
    public      void                Init    (float radius)  { _radius2 = radius * radius; _range = radius; }
    /// <summary>
    /// Only x and y are compared, so height is ignored. The comparison is strict, so a point
    /// exactly on the circle is outside.
    /// </summary>
    public override bool            InArea  (ViVector3 pos) { return ViMath2D.Length2(_center.x, _center.y, pos.x, pos.y) < _radius2; }
    /// <summary>
    /// The radius grows by range, so the limit is (r + range)². With r = 3 and range = 1 the limit
    /// is 16, a distance of 4.
    /// </summary>
    public override bool            InArea  (ViVector3 pos, float range) { return ViMath2D.Length2(_center.x, _center.y, pos.x, pos.y) < (_range + range) * (_range + range); }
};

//用于空间划分的矩形

public struct ViRotRect
{
    public      float       Len         ;		//长
    public      float       HalfWidth   ;		//半宽

    /// <summary>
    /// Unit direction, so the Dot product below gives the distance along the rectangle directly.
    /// </summary>
    ViVector3               _dir        ;       //为了效率和精度不进行角度计算，而是存储归一化后的向量

    public      ViVector3   Dir         { get { return _dir; } set { _dir = value; _dir.Normalize(); } }

    /// <summary>
    /// The rectangle starts at center and runs Len along _dir, HalfWidth to each side. Points on
    /// the edge count as inside.
    /// </summary>
    public bool             In          (ViVector3 center, ViVector3 pos)
    {
        ViVector3 tmp = pos - center;
        float k = ViVector3.Dot(tmp, _dir);
        // k is the distance along _dir. Points behind center or past Len are outside.
        if (k < 0 || k > Len) return false;
        ViVector3 v = _dir * k;
        // n is the perpendicular offset from the axis, compared in squared form.
        ViVector3 n = tmp - v;
        float s = n.sqrMagnitude;
        if (s > HalfWidth * HalfWidth) return false;
        return true;
    }

    public bool             In          (ViVector3 center, ViVector3 pos, float range)
    {
        ViVector3 tmp = pos - center;
        float k = ViVector3.Dot(tmp, _dir);
        // Range extends only the far end. With Len 10 and range 2, k may reach 12, but any
        // negative k is still outside.
        if (k < 0 || k > Len + range) return false;
        ViVector3 v = _dir * k;
        ViVector3 n = tmp - v;
        float s = n.sqrMagnitude;
        // The width grows by range on each side. With HalfWidth 1 and range 2, the squared limit
        // is 9.
        if (s > (HalfWidth + range) * (HalfWidth + range)) return false;
        return true;
    }
};
