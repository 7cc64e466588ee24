/// <summary>
/// 头像框的品质 (UIItemTempleteFactory.CreateItemTemplete 的 rank 参数, 取值同品质 rank:
/// 1白 2绿 3蓝 4紫 5橙 6红 7金). 表里查得到品质时以表为准.
/// </summary>
public static class RARITY_LEVEL
{
    public const int RARITY_LEGEND = 5;     // 传说 = 橙; chosen here, no file gives the value
}
