/*
 * Reads the hero break table, where each BreakData record, keyed by ID, holds a name and frame
 * style, a rate, six slots and power values. Every slot is described by three attributes with the
 * same suffix: the item it needs, how many of that item, and the level required. Nothing here
 * computes with these values; they are read as stored.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(BreakData))]
public class BreakDataCollect : ViSealedXMLDataCollectBase<BreakData>
{
    [XmlElement(ElementName = "BreakData")]
    public override List<BreakData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("BreakData")]
public class BreakData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Name")]
    public string Name;

    [XmlAttribute("FrameStyle")]
    public int FrameStyle;

    [XmlAttribute("DominateRate")]
    public int DominateRate;

    /// <summary>
    /// Slot 1 is SlotItem1, SlotItemNum1 and SlotReqLevel1, and slots 2 to 6 repeat the same
    /// three-field pattern.
    /// </summary>
    [XmlAttribute("SlotItem1")]
    public int SlotItem1;

    [XmlAttribute("SlotItemNum1")]
    public int SlotItemNum1;

    [XmlAttribute("SlotReqLevel1")]
    public int SlotReqLevel1;

    [XmlAttribute("SlotItem2")]
    public int SlotItem2;

    [XmlAttribute("SlotItemNum2")]
    public int SlotItemNum2;

    [XmlAttribute("SlotReqLevel2")]
    public int SlotReqLevel2;

    [XmlAttribute("SlotItem3")]
    public int SlotItem3;

    [XmlAttribute("SlotItemNum3")]
    public int SlotItemNum3;

    [XmlAttribute("SlotReqLevel3")]
    public int SlotReqLevel3;

    [XmlAttribute("SlotItem4")]
    public int SlotItem4;

    [XmlAttribute("SlotItemNum4")]
    public int SlotItemNum4;

    [XmlAttribute("SlotReqLevel4")]
    public int SlotReqLevel4;

    [XmlAttribute("SlotItem5")]
    public int SlotItem5;

    [XmlAttribute("SlotItemNum5")]
    public int SlotItemNum5;

    [XmlAttribute("SlotReqLevel5")]
    public int SlotReqLevel5;

    [XmlAttribute("SlotItem6")]
    public int SlotItem6;

    [XmlAttribute("SlotItemNum6")]
    public int SlotItemNum6;

    [XmlAttribute("SlotReqLevel6")]
    public int SlotReqLevel6;

    [XmlAttribute("BreakPeriodDes")]
    public int BreakPeriodDes;

    [XmlAttribute("BreakDes")]
    public int BreakDes;

    /// <summary>
    /// BasicPower and SlotPower are separate integers kept side by side, and this class derives no
    /// total from them.
    /// </summary>
    [XmlAttribute("BasicPower")]
    public int BasicPower;

    [XmlAttribute("SlotPower")]
    public int SlotPower;
}
