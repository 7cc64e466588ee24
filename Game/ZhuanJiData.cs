/*
 * Loads ZhuanJiData records from XML, keyed by their ID attribute. Each record ties a hero ID to
 * integer AoyiName, ShortIntroduction and Introduction values and a Cardpainting string.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 传记数据集合
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(ZhuanJiData))]
public class ZhuanJiDataCollect : ViSealedXMLDataCollectBase<ZhuanJiData>
{
    [XmlElement(ElementName = "ZhuanJiData")]
    public override List<ZhuanJiData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 传记数据
/// </summary>
[XmlType("ZhuanJiData")]
public class ZhuanJiData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("HeroID")]
    public int HeroID;
    /// <summary>
    /// AoyiName and both introduction fields are read as integers rather than text, so the XML must
    /// hold numbers in those attributes.
    /// </summary>
    [XmlAttribute("AoyiName")]
    public int AoyiName;
    [XmlAttribute("ShortIntroduction")]
    public int ShortIntroduction;
    [XmlAttribute("Introduction")]
    public int Introduction;
    [XmlAttribute("Cardpainting")]
    public string Cardpainting;
}
