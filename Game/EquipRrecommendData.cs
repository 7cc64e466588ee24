/*
 * Reads the per-hero equipment recommendation table. Each record, keyed by HeroID, carries a note
 * and a list of nested Equip elements that deserialize into the Equips array.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(EquipRrecommendData))]
public class EquipRrecommendDataCollect : ViSealedXMLDataCollectBase<EquipRrecommendData>
{
    [XmlElement(ElementName = "EquipRrecommendData")]
    public override List<EquipRrecommendData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("EquipRrecommendData")]
public class EquipRrecommendData : ViSealedXMLDataKey
{
    [XmlAttribute("HeroID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("HeroNote")]
    public string HeroNote;

    [XmlElement(ElementName = "Equip")]
    public Equip[] Equips;
}

/// <summary>
/// Equip is a plain nested entry with no key of its own and appears only inside a recommendation
/// record.
/// </summary>
[XmlType("Equip")]
public class Equip
{
    [XmlAttribute("id")]
    public int Id;

    [XmlAttribute("EquipNote")]
    public string EquipNote;
}
