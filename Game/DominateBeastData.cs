/*
 * Defines the configuration tables for dominated beasts, each loaded from XML. Each table has two
 * classes: a collection class with root element Root that holds the rows, and a row class whose ID
 * attribute becomes its Key. Each public field is read from the XML attribute named in its
 * attribute string, not from the field name. Rows point at each other only through integer fields
 * such as BeastID, StarID and PieceID, and none of these links is followed here. The property row
 * and the star-up detail row can each turn their stat fields into an AttributeList through
 * GetAttrList, which builds the list on the first call and returns that same list on every later
 * call.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 统御妖怪表(四阶必须全部加载,否则会报错)
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastBaseData))]
public class DominateBeastBaseDataCollect : ViSealedXMLDataCollectBase<DominateBeastBaseData>
{
    /// <summary>
    /// Because of the XmlElement attribute, each DominateBeastBaseData child of Root becomes one
    /// entry in this list, with no wrapper element around them. The list itself is kept in the base
    /// class's _Datas.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastBaseData")]
    public override List<DominateBeastBaseData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪表(四阶必须全部加载,否则会报错)
/// </summary>
[XmlType("DominateBeastBaseData")]
public class DominateBeastBaseData : ViSealedXMLDataKey
{
    /// <summary>
    /// Overriding Key lets the ID attribute be mapped onto the key value, which is kept in the base
    /// class's _key field.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("MonsterID")]
    public int MonsterID;
    [XmlAttribute("RideMode")]
    public int RideMode;
    [XmlAttribute("Xsite")]
    public int Xsite;
    [XmlAttribute("Ysite")]
    public int Ysite;
    [XmlAttribute("Yface")]
    public int Yface;
    [XmlAttribute("Size")]
    public int Size;
    [XmlAttribute("UnlockRide")]
    public int UnlockRide;
    [XmlAttribute("UnlockLevel")]
    public int UnlockLevel;
    [XmlAttribute("UnlockEffect")]
    public int UnlockEffect;
    [XmlAttribute("UnlockSkill")]
    public int UnlockSkill;
    [XmlAttribute("UnlockSkill2")]
    public int UnlockSkill2;
    /// <summary>
    /// Introduction and RankText are integers, so the XML must hold numbers for them. A non-numeric
    /// value makes XmlSerializer fail the whole load instead of skipping the row.
    /// </summary>
    [XmlAttribute("Introduction")]
    public int Introduction;
    [XmlAttribute("ElementType")]
    public int  ElementType;
    [XmlAttribute("RankText")]
    public int RankText;
    /// <summary>
    /// The XML attribute is BattleID while the field is BattleMonsterID; the attribute name is what
    /// must match the file.
    /// </summary>
    [XmlAttribute("BattleID")]
    public int BattleMonsterID;
    /// <summary>
    /// 战斗妖精
    /// </summary>
    public ViForeignKey32<MonsterBasic> BattleMonster;
}

/// <summary>
/// 统御妖怪属性配置
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastPropertyData))]
public class DominateBeastPropertyDataCollect : ViSealedXMLDataCollectBase<DominateBeastPropertyData>
{
    /// <summary>
    /// This works the same way as the base table: each DominateBeastPropertyData element under Root
    /// becomes one list entry.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastPropertyData")]
    public override List<DominateBeastPropertyData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪属性配置
/// </summary> 
[XmlType("DominateBeastPropertyData")]
public class DominateBeastPropertyData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return this._key; }
        set { this._key = value; }
    }

    //妖怪类型 统御妖怪表Type字段 -1战斗的初始属性
    [XmlAttribute("Type")]
    public int Type;
    /// <summary>
    /// A string, unlike the integer MonsterID in the base table, so it is not parsed as a number
    /// here.
    /// </summary>
    [XmlAttribute("MonsterID")]
    public string MonsterID;
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("MaxHP")]
    public int MaxHP;
    [XmlAttribute("PhyAttack")]
    public int PhyAttack;
    [XmlAttribute("MagAttack")]
    public int MagAttack;
    [XmlAttribute("PhyDefence")]
    public int PhyDefence;
    [XmlAttribute("MagDefence")]
    public int MagDefence;
    /// <summary>
    /// MasterPower, Type and Level are read from the XML, but GetAttrList does not add them.
    /// </summary>
    [XmlAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// 加成属性
    /// </summary> 
    private AttributeList _Attr = null;
    /// <summary>
    /// Built once and cached. A stat is skipped when its type lookup returns 0 or its value is zero
    /// or negative, so an all-zero row gives an empty list.
    /// </summary>
    public AttributeList GetAttrList()
    {
        if (_Attr == null)
        {
            _Attr = new AttributeList();
            // The lookup is by name, so each string must match a name AttributeList knows; a
            // return of 0 is treated as not found.
            var _Index = AttributeList.GetType("MaxHP");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                // For example, with MaxHP=500 and PhyAttack=0, this step adds one MaxHP entry
                // (500, with 1d as the third argument), and the next step skips PhyAttack.
                if (MaxHP > 0) _Attr.Add(_Index, MaxHP, 1d);
            }
            _Index = AttributeList.GetType("PhyAttack");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (PhyAttack > 0) _Attr.Add(_Index, PhyAttack, 1d);
            }
            _Index = AttributeList.GetType("MagAttack");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (MagAttack > 0) _Attr.Add(_Index, MagAttack, 1d);
            }
            _Index = AttributeList.GetType("PhyDefence");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (PhyDefence > 0) _Attr.Add(_Index, PhyDefence, 1d);
            }
            _Index = AttributeList.GetType("MagDefence");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (MagDefence > 0) _Attr.Add(_Index, MagDefence, 1d);
            }
        }
        // Every caller gets the same instance. If a caller adds to this list, later callers see
        // the change, and edits made to the stat fields after the first call never reach the list.
        return _Attr;
    }
}

/// <summary>
/// 统御妖怪等级配置
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastLevelData))]
public class DominateBeastLevelDataCollect : ViSealedXMLDataCollectBase<DominateBeastLevelData>
{
    /// <summary>
    /// Each DominateBeastLevelData element under Root becomes one entry in this list.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastLevelData")]
    public override List<DominateBeastLevelData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪等级配置
/// </summary>
[XmlType("DominateBeastLevelData")]
public class DominateBeastLevelData : ViSealedXMLDataKey
{
    /// <summary>
    /// The key is the row ID; Level and BeastID are plain fields, so finding a beast's level row
    /// means searching by both.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("BeastID")]
    public int BeastID;
    /// <summary>
    /// NeedExp, NeedGold, NeedPiece and CostDiamond are read only here. Nothing in this code checks
    /// that they are positive or consistent with Level.
    /// </summary>
    [XmlAttribute("NeedExp")]
    public int NeedExp;
    [XmlAttribute("NeedGold")]
    public int NeedGold;
    [XmlAttribute("NeedPieceID")]
    public int NeedPieceID;
    [XmlAttribute("NeedPiece")]
    public int NeedPiece;
    [XmlAttribute("CostDiamond")]
    public int CostDiamond; 
}

/// <summary>
/// 统御妖怪星级配置
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastStarUpData))]
public class DominateBeastStarUpDataCollect : ViSealedXMLDataCollectBase<DominateBeastStarUpData>
{
    /// <summary>
    /// Each DominateBeastStarUpData element under Root becomes one entry in this list.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastStarUpData")]
    public override List<DominateBeastStarUpData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪星级配置
/// </summary>
[XmlType("DominateBeastStarUpData")]
public class DominateBeastStarUpData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("Note")]
    public string Note;
    /// <summary>
    /// Color and Mount are kept as raw strings and are not parsed here.
    /// </summary>
    [XmlAttribute("Color")]
    public string Color;
    [XmlAttribute("Star")]
    public int Star;
    /// <summary>
    /// These stat fields share names with the detail table's fields, but this class has no
    /// GetAttrList, so nothing here turns them into attributes.
    /// </summary>
    [XmlAttribute("CritDefence")]
    public int CritDefence;
    [XmlAttribute("CritVal")]
    public int CritVal;
    [XmlAttribute("Dodge")]
    public int Dodge;
    [XmlAttribute("Hit")]
    public int Hit;
    /// <summary>
    /// Here the attribute names keep the Scale suffix, while the detail table reads the same fields
    /// from MagDefenceDec and PhyDefenceDec. The XML for the two tables must use these different
    /// names.
    /// </summary>
    [XmlAttribute("MagDefenceDecScale")]
    public int MagDefenceDecScale;
    [XmlAttribute("PhyDefenceDecScale")]
    public int PhyDefenceDecScale;
    [XmlAttribute("Mount")]
    public string Mount;
    [XmlAttribute("Type")]
    public int  Type;
}

/// <summary>
/// 统御妖怪星级加成数据
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastStarUpDetailData))]
public class DominateBeastStarUpDetailDataCollect : ViSealedXMLDataCollectBase<DominateBeastStarUpDetailData>
{
    /// <summary>
    /// Each DominateBeastStarUpDetailData element under Root becomes one entry in this list.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastStarUpDetailData")]
    public override List<DominateBeastStarUpDetailData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪星级加成数据
/// </summary>
[XmlType("DominateBeastStarUpDetailData")]
public class DominateBeastStarUpDetailData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return this._key; }
        set { this._key = value; }
    }
    /// <summary>
    /// BeastID and StarID are plain fields, not the key, so finding the row for a given beast and
    /// star means searching by both.
    /// </summary>
    [XmlAttribute("BeastID")]
    public int BeastID;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("StarID")]
    public int StarID;
    [XmlAttribute("PieceID")]
    public int PieceID;
    [XmlAttribute("NeedPieceNum")]
    public int NeedPieceNum;
    [XmlAttribute("EvolveMaterial")]
    public int EvolveMaterial;
    [XmlAttribute("EvolveNum")]
    public int EvolveNum;
    [XmlAttribute("CostGold")]
    public int CostGold;
    [XmlAttribute("CritDefence")]
    public int CritDefence;
    [XmlAttribute("CritVal")]
    public int CritVal;
    [XmlAttribute("Dodge")]
    public int Dodge;
    [XmlAttribute("Hit")]
    public int Hit;
    /// <summary>
    /// The XML attribute is MagDefenceDec while the field is MagDefenceDecScale; the attribute name
    /// controls loading.
    /// </summary>
    [XmlAttribute("MagDefenceDec")]
    public int MagDefenceDecScale;
    /// <summary>
    /// The attribute string has no Scale suffix even though the field does. GetAttrList still looks
    /// the stat up by its field name.
    /// </summary>
    [XmlAttribute("PhyDefenceDec")]
    public int PhyDefenceDecScale;
    /// <summary>
    /// Read from XML but left out of GetAttrList.
    /// </summary>
    [XmlAttribute("MasterPower")]
    public int MasterPower;
    /// <summary>
    /// The attribute string must match the XML exactly as it is spelled here. If the file uses a
    /// different spelling, XmlSerializer ignores that attribute and the field stays 0.
    /// </summary>
    [XmlAttribute("Decribe1")]
    public int Decribe1;
    [XmlAttribute("Decribe2")]
    public int  Decribe2;

    /// <summary>
    /// 加成属性
    /// </summary> 
    private AttributeList _Attr = null;
    /// <summary>
    /// Same caching and skip rules as the property table: only positive values with a known type
    /// are added.
    /// </summary>
    public AttributeList GetAttrList()
    {
        if (_Attr == null)
        {
            _Attr = new AttributeList();
            // For example, with CritVal=30, Hit=-5 and all other stats 0, the list holds a single
            // CritVal entry of 30, because the negative Hit and the zero values fail the > 0
            // check.
            var _Index = AttributeList.GetType("CritDefence");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (CritDefence > 0) _Attr.Add(_Index, CritDefence, 1d);
            }
            _Index = AttributeList.GetType("CritVal");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (CritVal > 0) _Attr.Add(_Index, CritVal, 1d);
            }
            _Index = AttributeList.GetType("Dodge");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (Dodge > 0) _Attr.Add(_Index, Dodge, 1d);
            }
            _Index = AttributeList.GetType("Hit");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (Hit > 0) _Attr.Add(_Index, Hit, 1d);
            }
            // The lookup uses the field name with Scale, not the XML attribute name.
            _Index = AttributeList.GetType("MagDefenceDecScale");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (MagDefenceDecScale > 0) _Attr.Add(_Index, MagDefenceDecScale, 1d);
            }
            _Index = AttributeList.GetType("PhyDefenceDecScale");
            if (_Index != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                if (PhyDefenceDecScale > 0) _Attr.Add(_Index, PhyDefenceDecScale, 1d);
            }
        } 
        // This is the same shared instance on every call, so any change a caller makes to it is
        // seen by all later callers of this row.
        return _Attr;
    }
}

/// <summary>
/// 统御妖怪主动技能配置
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(DominateBeastSkillData))]
public class DominateBeastSkillDataCollect : ViSealedXMLDataCollectBase<DominateBeastSkillData>
{
    /// <summary>
    /// Each DominateBeastSkillData element under Root becomes one entry in this list.
    /// </summary>
    [XmlElement(ElementName = "DominateBeastSkillData")]
    public override List<DominateBeastSkillData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 统御妖怪主动技能配置
/// </summary>
[XmlType("DominateBeastSkillData")]
public class DominateBeastSkillData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    /// <summary>
    /// BeastID and Rank are plain fields, so finding the skill for a beast at a given rank means
    /// searching the list by both.
    /// </summary>
    [XmlAttribute("BeastID")]
    public int BeastID;
    [XmlAttribute("Rank")]
    public int Rank;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("Icon")]
    public string Icon;
    /// <summary>
    /// Describe, Describe2 and PinZhiDescribe are integers, not text. A non-numeric value in the
    /// XML stops the load.
    /// </summary>
    [XmlAttribute("Describe")]
    public int Describe;
    [XmlAttribute("Describe2")]
    public int Describe2;
    /// <summary>
    /// SkillDamage, AddValue and BeastSkill are stored as read, and this code does not check their
    /// range.
    /// </summary>
    [XmlAttribute("SkillDamage")]
    public int SkillDamage;
    [XmlAttribute("AddValue")]
    public int AddValue;
    [XmlAttribute("BeastSkill")]
    public int BeastSkill;
    [XmlAttribute("PinZhiDescribe")]
    public int PinZhiDescribe;
}
