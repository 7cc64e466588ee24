/*
 * Defines XML-mapped rows for six equipment tables: star, strengthen master, star master, rank-up,
 * rank master and unlock. Each of the last five has a section class whose array field collects its
 * repeated child elements in document order. The two master row types turn their five stat columns
 * into an AttributeList that is built on first use and then kept. The rank-master row adds its
 * unlock bonus into a dictionary the caller owns, keyed by property, so several rows can be summed
 * into one result.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


/// <summary>
/// One star-rank row. StarRank, the two material and cost pairs, and the four Stage and Rate pairs
/// each map to an XML attribute of the same name. An attribute missing from a row leaves its field
/// at 0.
/// </summary>
[XmlType("DominateEquipStar")]
public class DominateEquipStar
{
    [XmlAttribute("StarRank")]
    public int StarRank;
    [XmlAttribute("MasterPower")]
    public int MasterPower;
    [XmlAttribute("Material_1")]
    public int Material_1;
    [XmlAttribute("MaterialCost_1")]
    public int MaterialCost_1;
    [XmlAttribute("Material_2")]
    public int Material_2;
    [XmlAttribute("MaterialCost_2")]
    public int MaterialCost_2;
    [XmlAttribute("GoldCost")]
    public int GoldCost;
    [XmlAttribute("Stage_1")]
    public int Stage_1;
    [XmlAttribute("Rate_1")]
    public int Rate_1;
    [XmlAttribute("Stage_2")]
    public int Stage_2;
    [XmlAttribute("Rate_2")]
    public int Rate_2;
    [XmlAttribute("Stage_3")]
    public int Stage_3;
    [XmlAttribute("Rate_3")]
    public int Rate_3;
    [XmlAttribute("Stage_4")]
    public int Stage_4;
    [XmlAttribute("Rate_4")]
    public int Rate_4;
    [XmlAttribute("ShowRate")]
    public int ShowRate;
    [XmlAttribute("Bottom")]
    public int Bottom;
}

[XmlType("DominateEquipStrengthMasterSection")]
public class DominateEquipStrengthMasterSection
{
    /// <summary>
    /// Each repeated DominateEquipStrengthMasterData child becomes one array entry. The XML must
    /// use this element name, not the row's XmlType name.
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStrengthMasterData")]
    public DominateEquipStrengthMaster[] DominateEquipStrengthMasterDatas;
}

[XmlType("DominateEquipStrengthMaster")]
public class DominateEquipStrengthMaster
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("RequireLevel")]
    public int RequireLevel;
    [XmlAttribute("Life")]
    public int Life;
    [XmlAttribute("MagicAttack")]
    public int MagicAttack;
    [XmlAttribute("PhysicalAttack")]
    public int PhysicalAttack;
    [XmlAttribute("MagicDefence")]
    public int MagicDefence;
    [XmlAttribute("PhysicalDefence")]
    public int PhysicalDefence;
    [XmlAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// Cache for GetAttr. It is built from the deserialized fields on the first call and reused
    /// afterwards, so later changes to the stat fields are not reflected in it.
    /// </summary>
    AttributeList m_kAttr;
    /// <summary>
    /// Adds the five stats in the order MaxHP, PhyAttack, MagAttack, PhyDefence, MagDefence, each
    /// with 1f as the third argument. MasterPower and RequireLevel are not included. Every caller
    /// gets the same instance, so modifying it changes what later calls return.
    /// </summary>
    public AttributeList GetAttr()
    {
        if (m_kAttr == null)
        {
            m_kAttr = new AttributeList();
            m_kAttr.Add(PropertyIndex.MaxHP, Life, 1f);
            m_kAttr.Add(PropertyIndex.PhyAttack, PhysicalAttack, 1f);
            m_kAttr.Add(PropertyIndex.MagAttack, MagicAttack, 1f);
            m_kAttr.Add(PropertyIndex.PhyDefence, PhysicalDefence, 1f);
            m_kAttr.Add(PropertyIndex.MagDefence, MagicDefence, 1f);
        }
        return m_kAttr;
    }
}

[XmlType("DominateEquipStarMasterSection")]
public class DominateEquipStarMasterSection
{
    [XmlElement(ElementName = "DominateEquipStarMasterData")]
    public DominateEquipStarMaster[] DominateEquipStarMasterDatas;
}

[XmlType("DominateEquipStarMaster")]
public class DominateEquipStarMaster
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("RequireLevel")]
    public int RequireLevel;
    [XmlAttribute("Life")]
    public int Life;
    [XmlAttribute("MagicAttack")]
    public int MagicAttack;
    [XmlAttribute("PhysicalAttack")]
    public int PhysicalAttack;
    [XmlAttribute("MagicDefence")]
    public int MagicDefence;
    [XmlAttribute("PhysicalDefence")]
    public int PhysicalDefence;
    [XmlAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// Cache for GetAttr, filled on the first call and then reused, the same way as in
    /// DominateEquipStrengthMaster.
    /// </summary>
    AttributeList m_kAttr;
    /// <summary>
    /// Builds the same five-stat list as DominateEquipStrengthMaster.GetAttr from this row's
    /// columns and returns the shared cached instance on later calls.
    /// </summary>
    public AttributeList GetAttr()
    {
        if (m_kAttr == null)
        {
            m_kAttr = new AttributeList();
            m_kAttr.Add(PropertyIndex.MaxHP, Life, 1f);
            m_kAttr.Add(PropertyIndex.PhyAttack, PhysicalAttack, 1f);
            m_kAttr.Add(PropertyIndex.MagAttack, MagicAttack, 1f);
            m_kAttr.Add(PropertyIndex.PhyDefence, PhysicalDefence, 1f);
            m_kAttr.Add(PropertyIndex.MagDefence, MagicDefence, 1f);
        }
        return m_kAttr;
    }
}

[XmlType("DominateEquipRankUpSection")]
public class DominateEquipRankUpSection
{
    [XmlElement(ElementName = "DominateEquipRankUpData")]
    public DominateEquipRankUp[] DominateEquipRankUpDatas;
}

[XmlType("DominateEquipRankUp")]
public class DominateEquipRankUp
{
    [XmlAttribute("EquipRank")]
    public int EquipRank;
    [XmlAttribute("MasterPower")]
    public int MasterPower;
    [XmlAttribute("LevelUpExp")]
    public int LevelUpExp;
    [XmlAttribute("RankMasterLevel")]
    public int RankMasterLevel;
    [XmlAttribute("MaterialID")]
    public int MaterialID;
    [XmlAttribute("MaterialNum")]
    public int MaterialNum;
    [XmlAttribute("MinExp")]
    public int MinExp;
    [XmlAttribute("MaxExp")]
    public int MaxExp;
    /// <summary>
    /// The four stages are flat attribute triples numbered 1 to 4: StageExp, StageNote and
    /// StageRate. They are not nested elements, so each row supplies them as separate columns.
    /// </summary>
    [XmlAttribute("StageExp_1")]
    public int StageExp_1;
    [XmlAttribute("StageNote_1")]
    public int StageNote_1;
    [XmlAttribute("StageRate_1")]
    public int StageRate_1;
    [XmlAttribute("StageExp_2")]
    public int StageExp_2;
    [XmlAttribute("StageNote_2")]
    public int StageNote_2;
    [XmlAttribute("StageRate_2")]
    public int StageRate_2;
    [XmlAttribute("StageExp_3")]
    public int StageExp_3;
    [XmlAttribute("StageNote_3")]
    public int StageNote_3;
    [XmlAttribute("StageRate_3")]
    public int StageRate_3;
    [XmlAttribute("StageExp_4")]
    public int StageExp_4;
    [XmlAttribute("StageNote_4")]
    public int StageNote_4;
    [XmlAttribute("StageRate_4")]
    public int StageRate_4;
}

[XmlType("DominateEquipRankMasterSection")]
public class DominateEquipRankMasterSection
{
    [XmlElement(ElementName = "DominateEquipRankMasterData")]
    public DominateEquipRankMaster[] DominateEquipRankMasterDatas;
}
[XmlType("DominateEquipRankMaster")]
public class DominateEquipRankMaster
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("RankRequire")]
    public int RankRequire;
    [XmlAttribute("Color")]
    public int Color;
    [XmlAttribute("EvoToken")]
    public int EvoToken;
    [XmlAttribute("UnlockValueType")]
    public string UnlockValueType;
    [XmlAttribute("UnlockValueNum")]
    public int UnlockValueNum;
    [XmlAttribute("LicenceName")]
    public int LicenceName;
    [XmlAttribute("MasterPower")]
    public int MasterPower;

    AttributeList _attr = null;

    /// <summary>
    /// Resolves the property named by UnlockValueType and adds UnlockValueNum to that entry of the
    /// caller's dictionary, creating the entry when it is absent. Calling it for several rows
    /// therefore sums their bonuses: rows giving 50 and 30 to the same property leave 80. A name
    /// that resolves to PROPERTY_INDEX_NULL adds nothing.
    /// </summary>
    public void GetAttrRate(ref Dictionary<PropertyIndex, int> List)
    {
        PropertyIndex attrind = AttributeList.GetType(UnlockValueType);
        if (attrind != PropertyIndex.PROPERTY_INDEX_NULL)
        {
            // The ContainsKey check is needed because += on a missing key would read it first and
            // throw KeyNotFoundException.
            if (List.ContainsKey(attrind))
            {
                List[attrind] += UnlockValueNum;
            }
            else
            {
                List[attrind] = UnlockValueNum;
            }
        }
    }
}

[XmlType("DominateEquipUnlockSection")]
public class DominateEquipUnlockSection
{
    [XmlElement(ElementName = "DominateEquipUnlockData")]
    public DominateEquipUnlock[] DominateEquipUnlockDatas;
}

[XmlType("DominateEquipUnlock")]
public class DominateEquipUnlock
{
    /// <summary>
    /// One unlock row that pairs a Type with the UnlockLevel it needs and a MasterPower value. It
    /// has no lookup helpers of its own.
    /// </summary>
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("UnlockLevel")]
    public int UnlockLevel;
    [XmlAttribute("MasterPower")]
    public int MasterPower;
}
