/// <summary>
/// 消耗物品(ConsumeItems.ItemType)的类型常量
/// </summary>
public class ItemEnumeration
{
    public class ConsumeItemTypeEnum
    {
        /// <summary>
        /// 普通物品, 即ResValueType.RES_VALUE_ITEM
        /// </summary>
        public const int CIT_Normal = (int)ResValueType.RES_VALUE_ITEM;
    }
}
