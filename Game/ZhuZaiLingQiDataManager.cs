
/*
 * Maps the ZhuZaiLingQi table for XmlSerializer as nested sections rather than flat rows. Each
 * ZhuZaiLingQiData holds three child elements: a level section, a type section and an unlock note
 * section, each wrapping an array of repeated entries, and a missing section element leaves its
 * field null. DominateLingQiLevel turns its five numbered type and value pairs into an
 * AttributeList on first request and reuses that list afterwards.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;


/// <summary>
/// 主宰灵气数据
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(ZhuZaiLingQiData))]
public class ZhuZaiLingQiDataCollect : ViSealedXMLDataCollectBase<ZhuZaiLingQiData>
{
    [XmlElement(ElementName = "ZhuZaiLingQiData")]
    public override List<ZhuZaiLingQiData> Datas { get { return _Datas; } set { _Datas = value; } }
}



[XmlTypeAttribute("ZhuZaiLingQiData")]
public class ZhuZaiLingQiData : ViSealedXMLDataKey
{
    /// <summary>
    /// The key is read from an attribute named Key rather than ID.
    /// </summary>
    [XmlAttributeAttribute("Key")]
    public override int Key { get { return _key; } set { _key = value; } }

    /// <summary>
    /// 灵气等级
    /// </summary>
    [XmlElement("DominateLingQiLevel")]
    public DominateLingQiLevelSection DominateLingQiLevelSection;

    /// <summary>
    /// 灵气类型
    /// </summary>
    [XmlElement("DominateLingQiType")]
    public DominateLingQiTypeSection DominateLingQiTypeSection;

    /// <summary>
    /// 灵气解锁
    /// </summary>
    [XmlElement("LingQiUnlockNote")]
    public LingQiUnlockNoteSection LingQiUnlockNoteSection;
}



/// <summary>
/// 灵气等级表
/// </summary>
[XmlTypeAttribute("DominateLingQiLevelSection")]
public class DominateLingQiLevelSection
{
    /// <summary>
    /// Entries are matched by the element name DominateLingQiLevelData given here, not by the
    /// DominateLingQiLevel type name, and they sit directly inside the section element without a
    /// further wrapper.
    /// </summary>
    [XmlElement(ElementName = "DominateLingQiLevelData")]
    public DominateLingQiLevel[] DominateLingQiLevelDatas;
}


/// <summary>
/// 灵气等级表
/// </summary>
[XmlTypeAttribute("DominateLingQiLevel")]
public class DominateLingQiLevel
{
    [XmlAttributeAttribute("ID")]
    public int ID ;

    [XmlAttributeAttribute("Level")]
    public int Level ;

    [XmlAttributeAttribute("MaxExp")]
    public int MaxExp;

    [XmlAttributeAttribute("Item")]
    public int Item;

    [XmlAttributeAttribute("ItemNum")]
    public int ItemNum;

    [XmlAttributeAttribute("NormalClickExp")]
    public int NormalClickExp;

    [XmlAttributeAttribute("NormalClickRate")]
    public int NormalClickRate;

    [XmlAttributeAttribute("SmallCriticalExp")]
    public int SmallCriticalExp;

    [XmlAttributeAttribute("SmallCriticalRate")]
    public int SmallCriticalRate;

    [XmlAttributeAttribute("BigCriticalExp")]
    public int BigCriticalExp;

    [XmlAttributeAttribute("BigCriticalRate")]
    public int BigCriticalRate;

    /// <summary>
    /// AttrType_n pairs with AttrValue_n by its number; GetAttr converts each type string with
    /// AttributeList.GetType.
    /// </summary>
    [XmlAttributeAttribute("AttrType_1")]
    public string AttrType_1;

    [XmlAttributeAttribute("AttrType_2")]
    public string AttrType_2;

    [XmlAttributeAttribute("AttrType_3")]
    public string AttrType_3;

    [XmlAttributeAttribute("AttrType_4")]
    public string AttrType_4;

    [XmlAttributeAttribute("AttrType_5")]
    public string AttrType_5;

    [XmlAttributeAttribute("AttrValue_1")]
    public int AttrValue_1;

    [XmlAttributeAttribute("AttrValue_2")]
    public int AttrValue_2;

    [XmlAttributeAttribute("AttrValue_3")]
    public int AttrValue_3;

    [XmlAttributeAttribute("AttrValue_4")]
    public int AttrValue_4;

    [XmlAttributeAttribute("AttrValue_5")]
    public int AttrValue_5;

    [XmlAttributeAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// Built once by GetAttr and kept for the object's lifetime; later field edits do not change
    /// it.
    /// </summary>
    AttributeList _Attr;

    /// <summary>
    /// Returns the cached list itself, so a caller that modifies it changes what every later call
    /// sees.
    /// </summary>
    public AttributeList GetAttr()
    {
        if (_Attr == null)
        {
            _Attr = new AttributeList();

            // A pair is added only when its type string resolves to a PropertyIndex other than
            // PROPERTY_INDEX_NULL and its value is above 0. For example, AttrType_2 naming a known
            // property with an AttrValue_2 of 0 is skipped, and if all five pairs are skipped the
            // result is an empty list, not null.
            var Type = AttributeList.GetType(AttrType_1);
            if (Type != PropertyIndex.PROPERTY_INDEX_NULL && AttrValue_1 > 0)
            {
                _Attr.Add(Type, AttrValue_1, 1);
            }

            Type = AttributeList.GetType(AttrType_2);
            if (Type != PropertyIndex.PROPERTY_INDEX_NULL && AttrValue_2 > 0)
            {
                _Attr.Add(Type, AttrValue_2, 1);
            }

            Type = AttributeList.GetType(AttrType_3);
            if (Type != PropertyIndex.PROPERTY_INDEX_NULL && AttrValue_3 > 0)
            {
                _Attr.Add(Type, AttrValue_3, 1);
            }

            Type = AttributeList.GetType(AttrType_4);
            if (Type != PropertyIndex.PROPERTY_INDEX_NULL && AttrValue_4 > 0)
            {
                _Attr.Add(Type, AttrValue_4, 1);
            }

            Type = AttributeList.GetType(AttrType_5);
            if (Type != PropertyIndex.PROPERTY_INDEX_NULL && AttrValue_5 > 0)
            {
                _Attr.Add(Type, AttrValue_5, 1);
            }
        }
        return _Attr;
    }
}

/// <summary>
/// 灵气类型表
/// </summary>
[XmlTypeAttribute("DominateLingQiTypeSection")]
public class DominateLingQiTypeSection
{
    /// <summary>
    /// As in the level section, entries use the element name DominateLingQiTypeData, not the type
    /// name.
    /// </summary>
    [XmlElement(ElementName = "DominateLingQiTypeData")]
    public DominateLingQiType[] DominateLingQiTypeDatas;
}

[XmlTypeAttribute("DominateLingQiType")]
public class DominateLingQiType
{
    [XmlAttributeAttribute("ID")]
    public int ID ;

    [XmlAttributeAttribute("Seq")]
    public int Seq;

    [XmlAttributeAttribute("ModelID")]
    public string ModelID;

    /// <summary>
    /// Note is an int here, while ModelID and the condition fields are strings.
    /// </summary>
    [XmlAttributeAttribute("Note")]
    public int Note;

    [XmlAttributeAttribute("MaxLife")]
    public int MaxLife;

    [XmlAttributeAttribute("MaxMagAttack")]
    public int MaxMagAttack;

    [XmlAttributeAttribute("MaxPhyAttack")]
    public int MaxPhyAttack;

    [XmlAttributeAttribute("MaxMagDefence")]
    public int MaxMagDefence;

    [XmlAttributeAttribute("MaxPhyDefence")]
    public int MaxPhyDefence;

    /// <summary>
    /// Condition_TypeN pairs with Condition_RequireN by number; all of them are kept as unparsed
    /// strings in this file.
    /// </summary>
    [XmlAttributeAttribute("Condition_Type1")]
    public string Condition_Type1;

    [XmlAttributeAttribute("Condition_Require1")]
    public string Condition_Require1;

    [XmlAttributeAttribute("Condition_Type2")]
    public string Condition_Type2;

    [XmlAttributeAttribute("Condition_Require2")]
    public string Condition_Require2;

    [XmlAttributeAttribute("Condition_Type3")]
    public string Condition_Type3;

    [XmlAttributeAttribute("Condition_Require3")]
    public string Condition_Require3;

    [XmlAttributeAttribute("Condition_Type4")]
    public string Condition_Type4;

    [XmlAttributeAttribute("Condition_Require4")]
    public string Condition_Require4;

    [XmlAttributeAttribute("Condition_Type5")]
    public string Condition_Type5;

    [XmlAttributeAttribute("Condition_Require5")]
    public string Condition_Require5;
}

/// <summary>
/// 灵气解锁条件表
/// </summary>
[XmlTypeAttribute("LingQiUnlockNoteSection")]
public class LingQiUnlockNoteSection
{
    /// <summary>
    /// Entries use the element name LingQiUnlockNoteData, and UnlockCondition is kept as a raw
    /// string.
    /// </summary>
    [XmlElement(ElementName = "LingQiUnlockNoteData")]
    public LingQiUnlockNote[] LingQiUnlockNoteDatas;
}

[XmlTypeAttribute("LingQiUnlockNote")]
public class LingQiUnlockNote
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("UnlockCondition")]
    public string UnlockCondition;
}
