/*
 * Reads the equipment strengthening table. Each record, keyed by ID, describes one strengthening
 * step by Rank, Type and StrengthLevel, along with its coin cost, up to six consumed items and a
 * strength factor. The fields are plain values filled directly from XML attributes, with no logic
 * on top.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(EquipStrengthData))]
public class EquipStrengthDataCollect : ViSealedXMLDataCollectBase<EquipStrengthData>
{
    [XmlElement(ElementName = "EquipStrengthData")]
    public override List<EquipStrengthData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("EquipStrengthData")]
public class EquipStrengthData : ViSealedXMLDataKey
{
    /// <summary>
    /// Keyed by ID, so Rank, Type and StrengthLevel are plain data and no lookup by them happens
    /// here.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Rank")]
    public int Rank;

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("StrengthLevel")]
    public int StrengthLevel;

    [XmlAttribute("Coin")]
    public int Coin;

    /// <summary>
    /// The six ConsumeItemID and ConsumeItemCount fields pair up by their numeric suffix, so each
    /// ID goes with the count that carries the same number.
    /// </summary>
    [XmlAttribute("ConsumeItemID1")]
    public int ConsumeItemID1;

    [XmlAttribute("ConsumeItemCount1")]
    public int ConsumeItemCount1;

    [XmlAttribute("ConsumeItemID2")]
    public int ConsumeItemID2;

    [XmlAttribute("ConsumeItemCount2")]
    public int ConsumeItemCount2;

    [XmlAttribute("ConsumeItemID3")]
    public int ConsumeItemID3;

    [XmlAttribute("ConsumeItemCount3")]
    public int ConsumeItemCount3;

    [XmlAttribute("ConsumeItemID4")]
    public int ConsumeItemID4;

    [XmlAttribute("ConsumeItemCount4")]
    public int ConsumeItemCount4;

    [XmlAttribute("ConsumeItemID5")]
    public int ConsumeItemID5;

    [XmlAttribute("ConsumeItemCount5")]
    public int ConsumeItemCount5;

    [XmlAttribute("ConsumeItemID6")]
    public int ConsumeItemID6;

    [XmlAttribute("ConsumeItemCount6")]
    public int ConsumeItemCount6;

    [XmlAttribute("EquipStrengthFactor")]
    public int EquipStrengthFactor;
}
