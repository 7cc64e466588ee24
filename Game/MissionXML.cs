/*
 * Holds mission definitions read from XML, one MissionData per row with name, type, display text
 * IDs, icons, chapter, sequence, drop and power values. Unlike most row types here, MissionData
 * inherits nothing and declares its own ID attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(MissionData))]
public class MissionDatalist : ViSealedXMLData
{
	/// <summary>
	/// The list field is named missionList rather than list, so code written against the other
	/// containers' list field does not fit here.
	/// </summary>
	[XmlElement(ElementName = "MissionData")]
    public List<MissionData> missionList = new List<MissionData>();
}

[XmlType("MissionData")]
public class MissionData
{
    [XmlAttribute("ID")]
    public int ID;//ID
    [XmlAttribute("Name")]
    public string Name;//服务器用不到客户端用
    [XmlAttribute("Note")]
    public string Note;//服务器用不到客户端用
    [XmlAttribute("Type")]
    public int Type;//0战斗 1 对话 2 动画
    [XmlAttribute("IsMovie")]
    public int IsMovie;
    [XmlAttribute("OpenTask")]
    public int OpenTask;//开启任务 0为开启关卡 服务器用
    [XmlAttribute("SpaceDataID")]
    public int SpaceDataID;//服务器用不到客户端用搜索SpaceDataID.xml
    [XmlAttribute("NameID")]
    public int NameID;//任务类型Name;
    [XmlAttribute("NoteID")]
    public int NoteID;//任务类型Desc描述;
    [XmlAttribute("Icon")]
    public string Icon;//任务类型Icon;
    [XmlAttribute("IconName")]
    public string IconName;//小关卡名 按照[关卡ID]显示
    [XmlAttribute("ChapterID")]
    public int ChapterID;
    [XmlAttribute("Sequence")]
    public int Sequence;
    [XmlAttribute("SpaceHero")]
    public int SpaceHero;
    [XmlAttribute("BattleDrop")]
    public int BattleDrop;
    [XmlAttribute("NeedPower")]
    public int NeedPower;
    /// <summary>
    /// UIShow is kept as a string even though its listed values are numbers.
    /// </summary>
    [XmlAttribute("UIShow")]
    public string UIShow;//0通关星级，1关卡扫荡进度，服务器用不到客户端用
    [XmlAttribute("Name1")]
    public string Name1;//小关卡名 自定义剧情页面用
    [XmlAttribute("IconName1")]
    public string IconName1;//小关卡名 [自定义]显示 剧情页面用
}
