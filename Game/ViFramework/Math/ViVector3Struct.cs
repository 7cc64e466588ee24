/// <summary>
/// 数据表里的坐标，单位为厘米
/// </summary>
public struct ViVector3Struct
{
    public int X;
    public int Y;
    public int Z;

    //数值不换算单位
    public ViVector3 ToViVector() { return new ViVector3(X, Y, Z); }
}

/// <summary>
/// 数据表里的数值范围
/// </summary>
public struct ViValueRange
{
    public int Inf;
    public int Sup;
}
