/*
 * Reads the attribute name table, whose root element is AttributeNameData and whose records are
 * row elements, each mapping an ID to a Name and a GroupID.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot("AttributeNameData"), XmlInclude(typeof(NameData))]//XmlIncludde 和类名要与配置表名字对应
public class AttributeNameCollect : ViSealedXMLDataCollectBase<NameData>
{
    [XmlElement(ElementName="row")]
    public override List<NameData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("row")]
public class NameData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Name")]
    public string Name;

	[XmlAttribute("GroupID")]
	public int GroupID;
}
