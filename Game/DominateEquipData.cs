/*
 * Maps the equipment XML: a Root element holds ZhuZaiEquipData entries, each carrying nine
 * optional section elements that each wrap an array of row objects read from attributes.
 * DominateEquip also turns its two stat columns into AttributeList objects on demand. Each getter
 * builds its list once, caches it in a private field, and returns that same instance afterwards.
 * The two stat types always come from BasicValueType_1 and BasicValueType_2. Base, star, strength
 * and break values are paired against those types by slot.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 主宰装备数据
/// </summary>
[XmlInclude(typeof(ZhuZaiEquipData))]
[XmlRoot("Root")]
public class ZhuZaiEquipDataCollect : ViSealedXMLDataCollectBase<ZhuZaiEquipData>
{
    public ZhuZaiEquipDataCollect()
    {
    }
    /// <summary>
    /// The ZhuZaiEquipData elements sit directly under Root, because XmlElement on a list drops the
    /// wrapping container.
    /// </summary>
    [XmlElement(ElementName = "ZhuZaiEquipData")]
    public override List<ZhuZaiEquipData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}
/// <summary>
/// A section element missing from an entry leaves the matching field null, so callers that reach
/// into a section need to handle that case.
/// </summary>
[XmlType("ZhuZaiEquipData")]
public class ZhuZaiEquipData : ViSealedXMLDataKey
{
    public ZhuZaiEquipData() { }

    /// <summary>
    /// 基础装备
    /// </summary>
    [XmlElement(ElementName = "DominateEquip")]
    public DominateEquipSection DominateEquipSection;
    /// <summary>
    /// 装备强化
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStrength")]
    public DominateEquipStrengthSection DominateEquipStrengthSection;
    /// <summary>
    /// 装备精制
    /// </summary>
    [XmlElement(ElementName = "DominateEquipBreak")]
    public DominateEquipBreakSection DominateEquipBreakSection;
    /// <summary>
    /// 装备升星
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStar")]
    public DominateEquipStarSection DominateEquipStarSection;
    /// <summary>
    /// 专精强化
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStrengthMaster")]
    public DominateEquipStrengthMasterSection DominateEquipStrengthMasterSection;
    /// <summary>
    /// 专精升星
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStarMaster")]
    public DominateEquipStarMasterSection DominateEquipStarMasterSection;
    /// <summary>
    /// 装备进阶
    /// </summary>
    [XmlElement(ElementName = "DominateEquipRankUp")]
    public DominateEquipRankUpSection DominateEquipRankUpSection;
    /// <summary>
    /// 专精进阶
    /// </summary>
    [XmlElement(ElementName = "DominateEquipRankMaster")]
    public DominateEquipRankMasterSection DominateEquipRankMasterSection;
    /// <summary>
    /// 分解
    /// </summary>
    [XmlElement(ElementName = "DominateEquipUnlock")]
    public DominateEquipUnlockSection DominateEquipUnlockSection;

    /// <summary>
    /// The value is read from the Key attribute and stored in the base-class field _key.
    /// </summary>
    [XmlAttribute("Key")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
}

/// <summary>
/// 基础装备
/// </summary>
[XmlType("DominateEquipSection")]
public class DominateEquipSection
{
    /// <summary>
    /// Each DominateEquipData element inside DominateEquip becomes one array entry.
    /// </summary>
    [XmlElement(ElementName = "DominateEquipData")]
    public DominateEquip[] DominateEquipDatas;
}

[XmlType("DominateEquip")]
public class DominateEquip
{
    [XmlAttribute("Name")]
    public int Name;
    [XmlAttribute("Icon")]
    public string Icon;
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("EquipRank")]
    public int EquipRank;
    [XmlAttribute("Color")]
    public int Color;
	[XmlAttribute("EvoToken")]
    public int EvoToken;
    /// <summary>
    /// The _1 and _2 columns form two parallel stat slots. BasicValueType_n names the stat.
    /// BasicValue_n, StarValueUp_n, StrengthValueUp_n and BreakValueUp_n each give that stat's
    /// amount for one of the four lists built below.
    /// </summary>
    [XmlAttribute("BasicValue_1")]
    public int BasicValue_1;
    [XmlAttribute("BasicValue_2")]
    public int BasicValue_2;
    [XmlAttribute("BasicValueType_1")]
    public string BasicValueType_1;
    [XmlAttribute("BasicValueType_2")]
    public string BasicValueType_2;
    [XmlAttribute("StarValueUp_1")]
    public int StarValueUp_1;
    [XmlAttribute("StarValueUp_2")]
    public int StarValueUp_2;
    [XmlAttribute("StrengthValueUp_1")]
    public int StrengthValueUp_1;
    [XmlAttribute("StrengthValueUp_2")]
    public int StrengthValueUp_2;
    [XmlAttribute("BreakValueUp_1")]
    public int BreakValueUp_1;
    [XmlAttribute("BreakValueUp_2")]
    public int BreakValueUp_2;


    /// <summary>
    /// This is private, so XmlSerializer ignores it. It stays null until GetBaseAttr first runs.
    /// </summary>
    private AttributeList m_BaseAttr;
    /// <summary>
    /// Builds the base stat list on the first call and returns the cached instance on every later
    /// call. Changing BasicValue or BasicValueType fields after that first call has no effect on
    /// the result, and anything that alters the returned list alters what later calls return.
    /// Example: suppose BasicValueType_1 maps to a real index, BasicValueType_2 maps to
    /// PROPERTY_INDEX_NULL, and BasicValue_1 is 120. The list then holds the single entry (index,
    /// 120.0, 1.0).
    /// </summary>
    public AttributeList GetBaseAttr()
    {
        if (m_BaseAttr == null)
        {
            m_BaseAttr = new AttributeList();

            // A type string that AttributeList.GetType maps to PropertyIndex.PROPERTY_INDEX_NULL is skipped, so
            // an entry may yield an empty list rather than failing.
            PropertyIndex index = AttributeList.GetType(BasicValueType_1);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                // The int column is widened to double to match what AttributeList.Add takes.
                m_BaseAttr.Add(index, (double)BasicValue_1, 1d);
            }

            // The same local is reused for the second slot, so the second lookup must come after
            // the first Add.
            index = AttributeList.GetType(BasicValueType_2);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_BaseAttr.Add(index, (double)BasicValue_2, 1d);
            }
        }

        return m_BaseAttr;
    }

    /// <summary>
    /// Cache for GetStarAttr, null until its first call.
    /// </summary>
    private AttributeList m_StarAttr;
    /// <summary>
    /// Same build-once pattern as GetBaseAttr, but each slot's amount is StarValueUp_n. The stat
    /// types are still taken from BasicValueType_n, so star gains land on the same two stats as the
    /// base values.
    /// </summary>
    public AttributeList GetStarAttr()
    {
        if (m_StarAttr == null)
        {
            m_StarAttr = new AttributeList();

            PropertyIndex index = AttributeList.GetType(BasicValueType_1);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_StarAttr.Add(index, (double)StarValueUp_1, 1d);
            }

            index = AttributeList.GetType(BasicValueType_2);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_StarAttr.Add(index, (double)StarValueUp_2, 1d);
            }
        }

        return m_StarAttr;
    }

    /// <summary>
    /// Cache for GetStrengthAttr, null until its first call.
    /// </summary>
    private AttributeList m_StrengthAttr;
    /// <summary>
    /// Same build-once pattern, pairing BasicValueType_n with StrengthValueUp_n. An unmapped type
    /// string drops that slot here just as it does in the base list.
    /// </summary>
    public AttributeList GetStrengthAttr()
    {
        if (m_StrengthAttr == null)
        {
            m_StrengthAttr = new AttributeList();

            PropertyIndex index = AttributeList.GetType(BasicValueType_1);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_StrengthAttr.Add(index, (double)StrengthValueUp_1, 1d);
            }

            index = AttributeList.GetType(BasicValueType_2);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_StrengthAttr.Add(index, (double)StrengthValueUp_2, 1d);
            }
        }

        return m_StrengthAttr;
    }

    /// <summary>
    /// Cache for GetBreakAttr, null until its first call.
    /// </summary>
    private AttributeList m_BreakAttr;
    /// <summary>
    /// Same build-once pattern, pairing BasicValueType_n with BreakValueUp_n. If both type strings
    /// are unmapped, the result is an empty list rather than null.
    /// </summary>
    public AttributeList GetBreakAttr()
    {
        if (m_BreakAttr == null)
        {
            m_BreakAttr = new AttributeList();

            PropertyIndex index = AttributeList.GetType(BasicValueType_1);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_BreakAttr.Add(index, (double)BreakValueUp_1, 1d);
            }

            index = AttributeList.GetType(BasicValueType_2);
            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                m_BreakAttr.Add(index, (double)BreakValueUp_2, 1d);
            }
        }

        return m_BreakAttr;
    }
}

/// <summary>
/// 强化
/// </summary>
[XmlType("DominateEquipStrengthSection")]
public class DominateEquipStrengthSection
{
    /// <summary>
    /// Each DominateEquipStrengthData element inside DominateEquipStrength becomes one row.
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStrengthData")]
    public DominateEquipStrength[] DominateEquipStrengthDatas;
}

/// <summary>
/// Every value is a plain int attribute. The four Stage_n and Rate_n attributes come as numbered
/// pairs, and nothing here relates them to each other or checks their ranges.
/// </summary>
[XmlType("DominateEquipStrength")]
public class DominateEquipStrength
{
    /// <summary>
    /// 强化等级
    /// </summary>
    [XmlAttribute("StrengthRank")]
    public int StrengthRank;
    /// <summary>
    /// 专精等级
    /// </summary>
    [XmlAttribute("MasterPower")]
    public int MasterPower;
    /// <summary>
    /// 金币消耗
    /// </summary>
    [XmlAttribute("GoldCost")]
    public int GoldCost;
    /// <summary>
    /// 强化上限
    /// </summary>
    [XmlAttribute("StrengthBreak")]
    public int StrengthBreak;
    /// <summary>
    /// 强化阶段1
    /// </summary>
    [XmlAttribute("Stage_1")]
    public int Stage_1;
    /// <summary>
    /// 强化概率1
    /// </summary>
    [XmlAttribute("Rate_1")]
    public int Rate_1;
    /// <summary>
    /// 强化阶段2
    /// </summary>
    [XmlAttribute("Stage_2")]
    public int Stage_2;
    /// <summary>
    /// 强化概率2
    /// </summary>
    [XmlAttribute("Rate_2")]
    public int Rate_2;
    /// <summary>
    /// 强化阶段3
    /// </summary>
    [XmlAttribute("Stage_3")]
    public int Stage_3;
    /// <summary>
    /// 强化概率3
    /// </summary>
    [XmlAttribute("Rate_3")]
    public int Rate_3;
    /// <summary>
    /// 强化阶段4
    /// </summary>
    [XmlAttribute("Stage_4")]
    public int Stage_4;
    /// <summary>
    /// 强化概率4
    /// </summary>
    [XmlAttribute("Rate_4")]
    public int Rate_4;
    /// <summary>
    /// 外发的概率
    /// </summary>
    [XmlAttribute("ShowRate")]
    public int ShowRate;
}

/// <summary>
/// 精制
/// </summary>
[XmlType("DominateEquipBreakSection")]
public class DominateEquipBreakSection
{
    /// <summary>
    /// Each DominateEquipBreakData element inside DominateEquipBreak becomes one row.
    /// </summary>
    [XmlElement(ElementName = "DominateEquipBreakData")]
    public DominateEquipBreak[] DominateEquipBreakDatas;
}

/// <summary>
/// Holds one refinement step as five int attributes. No ordering or range is checked when reading.
/// </summary>
[XmlType("DominateEquipBreak")]
public class DominateEquipBreak
{
    /// <summary>
    /// 精制阶段
    /// </summary>
    [XmlAttribute("BreakLevel")]
    public int BreakLevel;
    /// <summary>
    /// 专精等级
    /// </summary>
    [XmlAttribute("MasterPower")]
    public int MasterPower;
    /// <summary>
    /// 精制材料
    /// </summary>
    [XmlAttribute("MaterialID")]
    public int MaterialID;
    /// <summary>
    /// 精制材料数量
    /// </summary>
    [XmlAttribute("MaterialNum")]
    public int MaterialNum;
    /// <summary>
    /// 金币消耗
    /// </summary>
    [XmlAttribute("GoldCost")]
    public int GoldCost;
}

/// <summary>
/// 升星
/// </summary>
[XmlType("DominateEquipStarSection")]
public class DominateEquipStarSection
{
    /// <summary>
    /// Each DominateEquipStarData element inside DominateEquipStar becomes one DominateEquipStar
    /// row.
    /// </summary>
    [XmlElement(ElementName = "DominateEquipStarData")]
    public DominateEquipStar[] DominateEquipStarDatas;
}
