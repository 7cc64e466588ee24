/*
 * Holds rows read from XML that pair a PlayerLevel with a text note; the attribute is spelled
 * lowercase "note", and XmlSerializer matches names case-sensitively.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(LoseHelpOpenData))]
public class LoseHelpOpenDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "LoseHelpOpenData")]
    public List<LoseHelpOpenData> list = new List<LoseHelpOpenData>();
}

[XmlType("LoseHelpOpenData")]
public class LoseHelpOpenData : ViSealedXMLData2
{
    /// <summary>
    /// 玩家等级
    /// </summary>
    [XmlAttribute("PlayerLevel")]
    public int PlayerLevel;

    /// <summary>
    /// 文本
    /// </summary>
    [XmlAttribute("note")]
    public string note;
}
