/*
 * Maps XML rows to per-hero enchant records. The collect class binds each "EnchantHeroData"
 * element under Root to an EnchantHeroData. Each record holds four numbered slots, and each slot
 * has a property string, an icon and an OpenStar value. GetType turns a slot's string into a
 * PropertyIndex through AttributeList.GetType.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(EnchantHeroData))]
public class EnchantHeroDataCollect : ViSealedXMLDataCollectBase<EnchantHeroData>
{
    [XmlElement(ElementName = "EnchantHeroData")]
    public override List<EnchantHeroData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlTypeAttribute("EnchantHeroData")]
public class EnchantHeroData : ViSealedXMLDataKey
{
    [XmlAttributeAttribute("Note")]
    public string Note;

    [XmlAttributeAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    [XmlAttributeAttribute("HeroID")]
    public int HeroID;

    [XmlAttributeAttribute("Slot1")]
    public string Slot1;

    [XmlAttributeAttribute("Icon1")]
    public string Icon1;

    /// <summary>
    /// Each OpenStarN goes with SlotN and IconN of the same number and is stored as read, with no
    /// checks here.
    /// </summary>
    [XmlAttributeAttribute("OpenStar1")]
    public int OpenStar1;

    [XmlAttributeAttribute("Slot2")]
    public string Slot2;

    [XmlAttributeAttribute("Icon2")]
    public string Icon2;

    [XmlAttributeAttribute("OpenStar2")]
    public int OpenStar2;

    [XmlAttributeAttribute("Slot3")]
    public string Slot3;

    [XmlAttributeAttribute("Icon3")]
    public string Icon3;

    [XmlAttributeAttribute("OpenStar3")]
    public int OpenStar3;

    [XmlAttributeAttribute("Slot4")]
    public string Slot4;

    [XmlAttributeAttribute("Icon4")]
    public string Icon4;

    [XmlAttributeAttribute("OpenStar4")]
    public int OpenStar4;

    /// <summary>
    /// slot is 0-based, so 0 to 3 map to Slot1 through Slot4. Any other value returns
    /// PROPERTY_INDEX_NULL.
    /// </summary>
    public PropertyIndex GetType(int slot)
    {
        switch (slot)
        {
            // Whatever AttributeList.GetType returns for the slot string is passed back as is; for
            // example, GetType(2) resolves Slot3.
            case 0: return AttributeList.GetType(Slot1);
            case 1: return AttributeList.GetType(Slot2);
            case 2: return AttributeList.GetType(Slot3);
            case 3: return AttributeList.GetType(Slot4);
        }
        return PropertyIndex.PROPERTY_INDEX_NULL;
    }
}
