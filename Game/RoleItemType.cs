/// <summary>
/// 主宰界面头像的物品种类，作 UICommon.GetConsumeItems 的类型参数：
/// 主宰装备与主宰神兽(英雄模板)，与 ResValueType 的同名资源值一致。
/// </summary>
public enum RoleItemType
{
    HeroItem = (int)ResValueType.RES_VALUE_HERO,
    BossItem = (int)ResValueType.RES_VALUE_MASTER_EQUIP,
}
