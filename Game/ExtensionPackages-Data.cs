/*
 * Describes downloadable resource packages read from XML. The root holds package entries, each
 * giving a URL, file name, byte size, reward and task reference, plus a nested list of named file
 * lists.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

//资源数据
[XmlRoot("Root")]
[XmlInclude(typeof(DownLoadData))]
public class ExtensionPackagesDatas : ViSealedXMLData
{
    /// <summary>
    /// Initialized here, so an XML with no package elements yields an empty list rather than null.
    /// </summary>
    [XmlElement(ElementName = "ExtensionPackageData")]
    public List<DownLoadData> Datas = new List<DownLoadData>();
}

//每项资源的数据
/// <summary>
/// ExtensionPackages-Data.
/// </summary>
[XmlType("ExtensionPackageData")]
public class DownLoadData : ViSealedXMLData2
{
    [XmlAttribute("URL")]
    public string URL;
    [XmlAttribute("FileName")]
    public string FileName;
    /// <summary>
    /// Stored as a long, so sizes beyond int range still parse.
    /// </summary>
    [XmlAttribute("Size")]
    public long Size;
    [XmlAttribute("RewardID")]
    public int RewardID;
    [XmlAttribute("OpenTask")]
    public int OpenTask;
    [XmlElement(ElementName = "FileList")]
    public List<FileListData> Items;
}

/// <summary>
/// Resources list.
/// </summary>
[XmlType("FileList")]
public class FileListData
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("FileListName")]
    public string FileListName;
}
