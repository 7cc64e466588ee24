// 物品/奖励类型在各界面里的别名, 取值都与ResValueType(奖励的ItemType)相同

/// <summary>
/// 消耗物品的类型: 主宰装备, 普通物品
/// </summary>
public enum ConsumeType
{
    Item = (int)ResValueType.RES_VALUE_ITEM,
    Master = (int)ResValueType.RES_VALUE_MASTER_EQUIP,
}

/// <summary>
/// 消耗物品的类型: 铭牌
/// </summary>
public enum ConsumeItemType
{
    Nameplate = (int)ResValueType.RES_VALUE_MASTER_PLATE,
}

/// <summary>
/// 货币: 金币, 钻石(元宝), 酒币(爬塔币)
/// </summary>
public enum CurrencyType
{
    CURRENCY_GOLD = (int)ResValueType.RES_VALUE_JINBI,
    CURRENCY_DIAMOND = (int)ResValueType.RES_VALUE_YUANBAO,
    CURRENCY_JIUBI = (int)ResValueType.RES_VALUE_TOWER_COIN,
}

/// <summary>
/// 奖励物品(Item.Type)的大类: 装备数量固定显示1, 点击看装备信息
/// </summary>
public enum ItemBigType
{
    EQUIP = (int)ResValueType.RES_VALUE_EQUIP,
}

/// <summary>
/// 奖励的属性类型: 护符即装备
/// </summary>
public enum PropertyItemType
{
    PropertyType_Amu = (int)ResValueType.RES_VALUE_EQUIP,
}

public class ItemAtt
{
    /// <summary>
    /// 天兽战奖励(Item.Type): 铭文即主宰铭牌, 其余为普通物品
    /// </summary>
    public enum EN_ITEM_TYPE
    {
        EN_EX_TYPE_ITEM = (int)ResValueType.RES_VALUE_ITEM,
        EN_EX_TYPE_INSCRIPTION = (int)ResValueType.RES_VALUE_MASTER_PLATE,
    }
}

/// <summary>
/// 道具表(ItemStruct.m_Type)的别名: 英雄经验道具, 取值同ItemType.HERO_EXP_ITEM
/// </summary>
public enum item_type
{
    item_type_Herro = (int)ItemType.HERO_EXP_ITEM,
}

/// <summary>
/// 道具表(ItemStruct.m_Type)的别名: 英雄升级用的经验道具, 取值同ItemType.HERO_EXP_ITEM
/// </summary>
public enum ITEM_TYPE
{
    ITEM_TYPE_USED_RISE = (int)ItemType.HERO_EXP_ITEM,
}
