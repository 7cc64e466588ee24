/// <summary>
/// 铭牌/铭文属性的常量类型 (StaticConstType): 固定值, 随机区间.
/// </summary>
public enum ConstAttrType
{
    StaticConstType_FixedValue = 1,
    StaticConstType_RandRange = 2,
}
