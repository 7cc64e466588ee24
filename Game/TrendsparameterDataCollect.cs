/*
 * Declares XML tables read by XmlSerializer: a table of attribute rows, a table of growth
 * parameter rows and an equipment list. Each collect class exposes its rows through an overridden
 * Datas property backed by the inherited _Datas list. Each keyed row class maps its ID attribute
 * onto the inherited key. Every field of TrendsbaseData is an int copied from the attribute of the
 * same name, and it stays 0 when that attribute is absent.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

#region 成长参数对应基础属性

[XmlRoot("Root")]
[XmlInclude(typeof(TrendsbaseData))]
public class TrendsbaseDataCollect : ViSealedXMLDataCollectBase<TrendsbaseData>
{
    /// <summary>
    /// Each TrendsbaseData element directly under Root, with no wrapper, becomes one item of the
    /// backing list.
    /// </summary>
    [XmlElement(ElementName = "TrendsbaseData")]
    public override List<TrendsbaseData> Datas { get { return _Datas; } set { _Datas = value; } }

}

[XmlType("TrendsbaseData")]
public class TrendsbaseData:ViSealedXMLDataKey
{
    /// <summary>
    /// The ID attribute is stored through the inherited _key field, so the row's key equals its ID.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    [XmlAttribute("MaxHP")]
    public int MaxHP;

    /// <summary>
    /// Each Growth field is a separate attribute stored beside its base value; this class only
    /// holds the pair and applies neither to the other.
    /// </summary>
    [XmlAttribute("MaxHPGrowth")]
    public int MaxHPGrowth;

    [XmlAttribute("PhyAttack")]
    public int PhyAttack;

    [XmlAttribute("PhyAttackGrowth")]
    public int PhyAttackGrowth;

    [XmlAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttribute("MagAttackGrowth")]
    public int MagAttackGrowth;

    [XmlAttribute("PhyDefence")]
    public int PhyDefence;

    [XmlAttribute("PhyDefenceGrowth")]
    public int PhyDefenceGrowth;

    [XmlAttribute("MagDefence")]
    public int MagDefence;

    [XmlAttribute("MagDefenceGrowth")]
    public int MagDefenceGrowth;

    [XmlAttribute("HitRate")]
    public int HitRate;

    [XmlAttribute("DodgeRate")]
    public int DodgeRate;

    [XmlAttribute("CritRate")]
    public int CritRate;

    [XmlAttribute("CritDefenceRate")]
    public int CritDefenceRate;

    /// <summary>
    /// This and the later Scale, Add and Dec fields are integers, so the XML must give whole
    /// numbers; a value such as 1.5 makes deserialization throw.
    /// </summary>
    [XmlAttribute("PhyDefenceDecScale")]
    public int PhyDefenceDecScale;

    [XmlAttribute("MagDefenceDecScale")]
    public int MagDefenceDecScale;

    [XmlAttribute("RealHurt")]
    public int RealHurt;

    [XmlAttribute("RealHurtDec")]
    public int RealHurtDec;

    [XmlAttribute("CritHurtAdd")]
    public int CritHurtAdd;

    [XmlAttribute("CritHurtDec")]
    public int CritHurtDec;

    [XmlAttribute("BloodRate")]
    public int BloodRate;

    [XmlAttribute("ReturnHurtRate")]
    public int ReturnHurtRate;

    [XmlAttribute("DebuffTimeDecRate")]
    public int DebuffTimeDecRate;

    [XmlAttribute("CureAdd")]
    public int CureAdd;

    [XmlAttribute("CuredAdd")]
    public int CuredAdd;

    [XmlAttribute("BreakDefence")]
    public int BreakDefence;

    [XmlAttribute("Break")]
    public int Break;

    [XmlAttribute("PhyDefenceDec")]
    public int PhyDefenceDec;

    [XmlAttribute("MagDefenceDec")]
    public int MagDefenceDec;

    [XmlAttribute("MaxHPScale")]
    public int MaxHPScale;

    [XmlAttribute("PhyDefenceScale")]
    public int PhyDefenceScale;

    [XmlAttribute("MagDefenceScale")]
    public int MagDefenceScale;

    [XmlAttribute("Hit")]
    public int Hit;

    [XmlAttribute("Dodge")]
    public int Dodge;

    [XmlAttribute("CritVal")]
    public int CritVal;

    [XmlAttribute("CritDefence")]
    public int CritDefence;

    [XmlAttribute("CommAttackAdd")]
    public int CommAttackAdd;

    [XmlAttribute("SkillAdd")]
    public int SkillAdd;

    [XmlAttribute("PhyAttackAdd")]
    public int PhyAttackAdd;

    [XmlAttribute("MagAttackAdd")]
    public int MagAttackAdd;

    [XmlAttribute("HurtAdd")]
    public int HurtAdd;

    [XmlAttribute("MagAttackDec")]
    public int MagAttackDec;

    [XmlAttribute("CommAttackDec")]
    public int CommAttackDec;

    [XmlAttribute("SkillDec")]
    public int SkillDec;

    [XmlAttribute("PhyAttackDec")]
    public int PhyAttackDec;

    [XmlAttribute("HurtDec")]
    public int HurtDec;

    [XmlAttribute("AttackSpeedScale")]
    public int AttackSpeedScale;

    [XmlAttribute("HPResume")]
    public int HPResume;

    [XmlAttribute("CDDec")]
    public int CDDec;
}


#endregion

#region 成长参数
/// <summary>
/// Reads growth parameter rows, one per TrendsparameterData element under Root. Each row is keyed
/// by ID and holds six int values.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(TrendsparameterData))]
public class TrendsparameterDataCollect : ViSealedXMLDataCollectBase<TrendsparameterData>
{
    [XmlElement(ElementName = "TrendsparameterData")]
    public override List<TrendsparameterData> Datas { get { return _Datas; } set { _Datas = value; } }

}

[XmlType("TrendsbaseData")]
public class TrendsparameterData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    /// <summary>
    /// Star, Rank and the Fate and Beast pairs each default to 0 when a row omits them.
    /// </summary>
    [XmlAttribute("Star")]
    public int Star;

    [XmlAttribute("Rank")]
    public int Rank;

    [XmlAttribute("FateLv")]
    public int FateLv;

    [XmlAttribute("FateStar")]
    public int FateStar;

    [XmlAttribute("BeastLv")]
    public int BeastLv;

    [XmlAttribute("BeastStar")]
    public int BeastStar;
}

#endregion

#region EquipData
/// <summary>
/// Reads an equipment table, one EquipData element per item under Root, through the same overridden
/// Datas pattern as the tables above.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(EquipData))]
public class EquipDataCollect : ViSealedXMLDataCollectBase<EquipData>
{
    [XmlElement(ElementName = "EquipData")]
    public override List<EquipData> Datas { get { return _Datas; } set { _Datas = value; } }

}
#endregion
