/*
 * Maps the card-draw XML: a Root element holds CardData entries read into CardDataCollect, each
 * keyed by its Key attribute, and each entry's Normal element holds an array of NormalCard rows
 * whose settings are all read from attributes. The Datas property reads and writes the base-class
 * field _Datas.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

//卡牌数据

[XmlRoot("Root")]
[XmlInclude(typeof(CardData))]
public class CardDataCollect : ViSealedXMLDataCollectBase<CardData>
{
    /// <summary>
    /// XmlSerializer creates instances through a public parameterless constructor.
    /// </summary>
    public CardDataCollect()
    {
    }
    /// <summary>
    /// Because XmlElement sits on a list, the CardData elements appear directly under Root with no
    /// wrapping container element.
    /// </summary>
    [XmlElement(ElementName = "CardData")]
    public override List<CardData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}

[XmlType("CardData")]
public class CardData : ViSealedXMLDataKey
{
    public CardData() { }

    /// <summary>
    /// Left null when an entry has no Normal element.
    /// </summary>
    [XmlElement(ElementName = "Normal")]
    public NormalSection NormalSection;

    [XmlAttribute("Key")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
}

//普通抽卡

[XmlType("NormalSection")]
public class NormalSection
{
    /// <summary>
    /// Each NormalCardData element inside Normal becomes one array entry.
    /// </summary>
    [XmlElement(ElementName = "NormalCardData")]
    public NormalCard[] NormalCardDatas;
}

[XmlType("NormalCard")]
public class NormalCard
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("OpenTask")]
    public int OpenTask;
    [XmlAttribute("OpenVip")]
    public int OpenVip;
    [XmlAttribute("FreeCount")]
    public int FreeCount;
    [XmlAttribute("CDTime")]
    public int CDTime;
    [XmlAttribute("CostType")]
    public int CostType;
    [XmlAttribute("Cost")]
    public int Cost;
	[XmlAttribute("MultiNum")]
    public int MultiNum;
	[XmlAttribute("MultiCost")]
    public int MultiCost;
}
