/// <summary>
/// 物品记录的显示分类(ItemStruct.m_viewType); 宝石与背包页签的GEMLET相同
/// </summary>
public class ItemRecord
{
    public enum ViewTypeEnum
    {
        BaoShi = 4,
        /// <summary>
        /// 不在背包五个页签(1-5)里的武器类物品
        /// </summary>
        WuQi = 6,
    }
}
