/// <summary>
/// 物品表的显示分类(ItemStruct.m_viewType), 决定背包里的页签: 材料1 消耗2 碎片3 宝石4 多选5
/// </summary>
public enum ItemGameType
{
    MATERIAL = 1,
    USE = 2,
    CHIP_ITEM = 3,
    GEMLET = 4,
    MULTIPLE = 5,
}
