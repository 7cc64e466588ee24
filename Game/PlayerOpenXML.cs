/*
 * Holds rows read from XML tying a PlayerLevel to a note and an icon name; it matches
 * LoseHelpOpenData except for the capitalized "Note" attribute and the added Icon.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(PlayerOpenData))]
public class PlayerOpenDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "PlayerOpenData")]
    public List<PlayerOpenData> list = new List<PlayerOpenData>();
}

[XmlType("PlayerOpenData")]
public class PlayerOpenData : ViSealedXMLData2
{
    /// <summary>
    /// 玩家等级
    /// </summary>
    [XmlAttribute("PlayerLevel")]
    public int PlayerLevel;
    
    /// <summary>
    /// 文本
    /// </summary>
    [XmlAttribute("Note")]
    public string Note;

    /// <summary>
    /// 图标
    /// </summary>
    [XmlAttribute("Icon")]
    public string Icon;
}
