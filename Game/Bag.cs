/// <summary>
/// 背包: 奖励物品(Item.Type)的资源类型, 取值与ResValueType相同
/// </summary>
public class Bag
{
    /// <summary>
    /// Casting a member to int gives the matching ResValueType number, so the two can be compared
    /// directly.
    /// </summary>
    public enum EnumItemType
    {
        COIN = (int)ResValueType.RES_VALUE_JINBI,
        ZUANSHI = (int)ResValueType.RES_VALUE_YUANBAO,
        DQB = (int)ResValueType.RES_VALUE_DAQIANBI,
    }
}
