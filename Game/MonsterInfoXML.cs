/*
 * Holds monster info rows read from XML, each a list of entries of the same Item type used by
 * reward data (Type, ID, Num).
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(MonsterInfo))]
public class MonsterInfolist : ViSealedXMLData
{
	[XmlElement(ElementName = "MonsterInfo")]
    public List<MonsterInfo> list = new List<MonsterInfo>();
}

[XmlType("MonsterInfo")]
public class MonsterInfo : ViSealedXMLData2
{
    public MonsterInfo()
    {
    }
    [XmlElement(ElementName = "Item")]
    public List<Item> Items;
}
