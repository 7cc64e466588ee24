/// <summary>
/// Table row for an attribute: its percent flag and icon name.
/// </summary>
public class AttributeNameStruct : ViSealedData
{
    //Base
    public int type;// public 语言文字，表格的主键
    public ViEnum32<BoolValue> IsPercent;
    public string iconName;
}
