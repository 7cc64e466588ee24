/// <summary>
/// Table row for a quality colour: format string, icons, ranks and item cost.
/// </summary>
public class ColorStruct : ViSealedData
{
    //Base
    public string ColorFormatStr;
    public string Icon;
    public int SubRank;
    public int CostForItem;//品质只有物品表可以引用
    public int Rank;
    public string ClientShowIcon;
}
