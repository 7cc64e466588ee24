/*
 * Holds map definitions read from XML: each MapData row has a note, an opening task ID, a
 * background picture and a list of Data points. Each point carries its own ID, opening task,
 * trigger reference, and picture, name and arrow settings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(MapData))]
public class MapDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "MapData")]
    public List<MapData> list = new List<MapData>();
}

[XmlType("MapData")]
public class MapData : ViSealedXMLData2
{
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("OpenTaskID")]
    public int OpenTaskID;
    [XmlAttribute("MapPic")]
    public string MapPic;
    [XmlElement(ElementName = "Data")]
    public List<Data> Datas;
}

[XmlType("Data")]
public class Data
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("OpenTaskID")]
    public int OpenTaskID;
    [XmlAttribute("TriggerObjectStructID")]
    public string TriggerObjectStructID;
    [XmlAttribute("Pic")]
    public string Pic;
    /// <summary>
    /// Position and size values stay raw strings; nothing here parses them.
    /// </summary>
    [XmlAttribute("PicPos")]
    public string PicPos;
    [XmlAttribute("PicSize")]
    public string PicSize;
    [XmlAttribute("PicDepth")]
    public int PicDepth;
    [XmlAttribute("NamePic")]
    public string NamePic;
    [XmlAttribute("NamePos")]
    public string NamePos;
    [XmlAttribute("ArrowPos")]
    public string ArrowPos;
}
