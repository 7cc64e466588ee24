/*
 * Reads the equipment factor table, where each record pairs a Craft value with base and attach
 * factors.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(EquipFactorData))]
public class EquipFactorDataCollect : ViSealedXMLDataCollectBase<EquipFactorData>
{
    [XmlElement(ElementName = "EquipFactorData")]
    public override List<EquipFactorData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("EquipFactorData")]
public class EquipFactorData : ViSealedXMLDataKey
{
    /// <summary>
    /// Records are keyed by the Value attribute rather than an ID, so lookups by key use that
    /// Value.
    /// </summary>
    [XmlAttribute("Value")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Craft")]
    public int Craft;

    [XmlAttribute("BaseFactor")]
    public int BaseFactor;

    [XmlAttribute("AttachFactor")]
    public int AttachFactor;
}
