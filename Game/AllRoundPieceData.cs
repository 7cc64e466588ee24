/*
 * Maps an XML document whose root holds repeated AllRoundPieceData elements into a keyed list.
 * Each entry reads its ID, note, slot number, item ID and availability cap from attributes.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 全民碎片 礼包碎片
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(AllRoundPieceData))]
public class AllRoundPieceDataCollect : ViSealedXMLDataCollectBase<AllRoundPieceData>
{
    /// <summary>
    /// Each AllRoundPieceData child of the root becomes one list entry, stored in the base class
    /// field.
    /// </summary>
    [XmlElement(ElementName = "AllRoundPieceData")]
    public override List<AllRoundPieceData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 全民碎片 礼包碎片
/// </summary>
[XmlType("AllRoundPieceData")]
public class AllRoundPieceData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("Note")]
    public string  Note;
    [XmlAttribute("SlotNum")]
    public int SlotNum;
    [XmlAttribute("ItemID")]
    public int ItemID;
    [XmlAttribute("MaxAvaliable")]
    public int MaxAvaliable;
}
