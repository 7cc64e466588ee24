/*
 * Holds reward bundles read from XML, each a list of Item entries, the type that MonsterInfo
 * reuses.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(RewardData))]
public class RewardDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "RewardData")]
    public List<RewardData> missionList = new List<RewardData>();
}

[XmlType("RewardData")]
public class RewardData : ViSealedXMLData2
{
    public RewardData()
    {
    }
    [XmlElement(ElementName = "Item")]
    public List<Item> Items;
}

[XmlType("Item")]
public class Item
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Num")]
    public int Num;
    /// <summary>
    /// With no XmlAttribute mark, XmlSerializer reads Rank from a child element named Rank, so rows
    /// carrying only attributes leave it 0.
    /// </summary>
    public int Rank;

    /// <summary>
    /// 奖励类型(Type)的取值; 106的奖励按一件显示, 点击看装备信息
    /// </summary>
    public enum RewardType
    {
        HORSE = 106,
    }
}
