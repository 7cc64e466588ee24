/// <summary>
/// 奖励卡片的资源类型, 取值与ResValueType的物品(101)和装备(106)相同
/// </summary>
public enum CardType
{
    ITEM = (int)ResValueType.RES_VALUE_ITEM,
    EQUIP = (int)ResValueType.RES_VALUE_EQUIP,
}
