using System;
// 游戏路点.
public class WayPointStruct : ViSealedData
{
    //Base
    public int GroupID;//路点组编号，副本编号
    public string GroupName;//路点组名称
    public int Index;//路点编号
    public ViVector3Struct Pos;//路点坐标
}
