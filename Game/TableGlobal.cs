/// <summary>
/// 表里通用的取值: 奖励类型(Item.Type), 取值与ResValueType相同
/// </summary>
public class TableGlobal
{
    public enum Type
    {
        // 金币
        REWARD_TYPE_GOLD = (int)ResValueType.RES_VALUE_JINBI,
    }
}
