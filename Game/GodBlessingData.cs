/*
 * Loads blessing records from XML, each giving five flat stat values plus a needed count and a
 * master power value. GetAttr turns the five stats into an AttributeList on its first call and
 * keeps that list for later calls. NeedNum and MasterPower do not go into the list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 神灵解放数据集合
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(GodBlessingData))]
public class GodBlessingDataCollect : ViSealedXMLDataCollectBase<GodBlessingData>
{
    [XmlElement(ElementName = "GodBlessingData")]
    public override List<GodBlessingData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 神灵解放数据
/// </summary>
[XmlType("GodBlessingData")]
public class GodBlessingData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("Life")]
    public int Life;
    [XmlAttribute("PhysicAttack")]
    public int PhysicAttack;
    [XmlAttribute("MagicAttack")]
    public int MagicAttack;
    [XmlAttribute("PhysicDef")]
    public int PhysicDef;
    [XmlAttribute("MagicDef")]
    public int MagicDef;
    [XmlAttribute("NeedNum")]
    public int NeedNum;
    [XmlAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// Stays null until GetAttr first runs; after that, the cached list is returned even if the
    /// stat fields change.
    /// </summary>
    private AttributeList m_kAttr = null;

    /// <summary>
    /// 读取加成属性
    /// </summary>
    public AttributeList GetAttr()
    {
        if (m_kAttr == null)
        {
            m_kAttr = new AttributeList();
            // Each stat is passed against one property index with a factor of 1d; for example,
            // Life goes to MaxHP and PhysicDef goes to PhyDefence.
            m_kAttr.Add(PropertyIndex.MaxHP, Life, 1d);
            m_kAttr.Add(PropertyIndex.PhyAttack, PhysicAttack, 1d);
            m_kAttr.Add(PropertyIndex.MagAttack, MagicAttack, 1d);
            m_kAttr.Add(PropertyIndex.PhyDefence, PhysicDef, 1d);
            m_kAttr.Add(PropertyIndex.MagDefence, MagicDef, 1d);
        }
        return m_kAttr;
    }
}
