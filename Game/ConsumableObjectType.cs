/// <summary>
/// 结算奖励(ConsumeItems.ItemType, 一个字节)的类型常量, 取值与ResValueType相同
/// </summary>
public static class ConsumableObjectType
{
    /// <summary>
    /// Each constant is the int value of a ResValueType member, so a reward's type byte, widened to
    /// int, can be compared directly with these.
    /// </summary>
    public const int GOLD = (int)ResValueType.RES_VALUE_JINBI;
    public const int CASH_GAME = (int)ResValueType.RES_VALUE_YUANBAO;
    public const int EXP = (int)ResValueType.RES_VALUE_TEAM_EXP;
    public const int TOWER_COIN = (int)ResValueType.RES_VALUE_TOWER_COIN;
    public const int COT_CHARACTERTEMPLATE = (int)ResValueType.RES_VALUE_HERO;
    public const int AT_WARHORSEEXP = (int)ResValueType.RES_VALUE_HERO_EXP;
    public const int AT_EQUIP = (int)ResValueType.RES_VALUE_EQUIP;
}
