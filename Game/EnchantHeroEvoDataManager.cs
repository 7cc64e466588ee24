/*
 * Maps the enchant base table for XmlSerializer and turns a row's five combat stats into an
 * attribute lookup. Each EnchantBaseData row holds level, stats, experience and cost values.
 * GetAttrValue builds an AttributeList from the stats once and answers every later query from that
 * cached list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(EnchantBaseData))]
public class EnchantBaseDataCollect : ViSealedXMLDataCollectBase<EnchantBaseData>
{
    [XmlElement(ElementName = "EnchantBaseData")]
    public override List<EnchantBaseData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlTypeAttribute("EnchantBaseData")]
public class EnchantBaseData : ViSealedXMLDataKey
{
    [XmlAttributeAttribute("Level")]
    public int Level;

    [XmlAttributeAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    [XmlAttributeAttribute("MaxHP")]
    public int MaxHP;

    [XmlAttributeAttribute("PhyAttack")]
    public int PhyAttack ;

    [XmlAttributeAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttributeAttribute("PhyDefence")]
    public int PhyDefence;

    [XmlAttributeAttribute("MagDefence")]
    public int MagDefence;

    [XmlAttributeAttribute("NeedExp")]
    public int NeedExp;

    [XmlAttributeAttribute("LimitBreak")]
    public int LimitBreak = 0;

    [XmlAttributeAttribute("CostGold")]
    public int CostGold;

    [XmlAttributeAttribute("CostDiamond")]
    public int CostDiamond;

    [XmlAttributeAttribute("BasicPower")]
    public int BasicPower;

    /// <summary>
    /// Filled by the first GetAttrValue call; later edits to the stat fields are not reflected in
    /// it.
    /// </summary>
    AttributeList _Attr;
    public int GetAttrValue(PropertyIndex Type)
    {
        if (_Attr == null) 
        {
            // Each stat is added with the same third argument 1. NeedExp, LimitBreak, the costs
            // and BasicPower are left out, so queries for other types depend on what
            // AttributeList.Get returns for an entry it lacks.
            _Attr = new AttributeList();
            _Attr.Add(PropertyIndex.MaxHP, MaxHP, 1);
            _Attr.Add(PropertyIndex.PhyAttack, PhyAttack, 1);
            _Attr.Add(PropertyIndex.MagAttack, MagAttack, 1);
            _Attr.Add(PropertyIndex.PhyDefence, PhyDefence, 1);
            _Attr.Add(PropertyIndex.MagDefence, MagDefence, 1);
        }
        return _Attr.Get(Type);
    }
}
