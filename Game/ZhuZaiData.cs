/*
 * Declares the row classes and Root collections that XmlSerializer fills from game data XML. Each
 * *Collect class binds the repeated children of a Root element to the inherited _Datas list. Each
 * keyed row maps one XML attribute onto the base Key. Plain rows are filled attribute by
 * attribute, and any attribute missing from the XML leaves its field at the type default, such as
 * 0 or null. Three row types turn their stat fields into an AttributeList that is cached on the
 * first request, so field changes made after that call never reach the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System;
using Client;

/// <summary>
/// The serializer matches this class by the XML type name InscriptionIntensifyData, not by the
/// class name. Renaming the class leaves reading unchanged, but editing this string does not.
/// </summary>
[XmlType ("InscriptionIntensifyData")]
public class IntensifyData
{
   
    [XmlAttribute("ID")]
    public int ID;

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Rank")]
    public int Rank;

    [XmlAttribute("Level")]
    public int Level;
    
    [XmlAttribute("Pic")]
    public string Pic;
    
    [XmlAttribute("IntensifyItem")]
    public int IntensifyItem;

    [XmlAttribute("ResolveNum")]
    public int ResolveNum;

    [XmlAttribute("ItemNum")]
    public int ItemNum;

    [XmlAttribute("FalseProbability")]
    public int FalseProbability;

    [XmlAttribute("TrueProbability")]
    public int TrueProbability;

    [XmlAttribute("SucceedItem")]
    public int SucceedItem;

    [XmlAttribute("SucceedNum")]
    public int SucceedNum;

    [XmlAttribute("MaxHP")]
    public int MaxHP;

    [XmlAttribute("PhyAttack")]
    public int PhyAttack;

    [XmlAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttribute("PhyDefenceDec")]
    public int PhyDefenceDec;

    [XmlAttribute("MagDefenceDec")]
    public int MagDefenceDec;

    [XmlAttribute("MasterPower")]
    public int MasterPower;

    /// <summary>
    /// Stays null until GetAttrList first runs and is never reset here, so the list keeps the stat
    /// values as they stood at that first call.
    /// </summary>
    private AttributeList _Attr = null;
    /// <summary>
    /// Builds the list once. For each of five stat fields it looks up a property index by name,
    /// then adds the value with a third argument of 1.0, but only if the index is not the default
    /// and the value is positive. For example, MaxHP 200, PhyAttack 0 and MagAttack 35 give a list
    /// with entries for MaxHP and MagAttack only. MasterPower, the cost fields and the probability
    /// fields are never added.
    /// </summary>
    public AttributeList GetAttrList()
    {
        // Later calls skip the build and return the same instance, so any change a caller makes to
        // the returned list is seen by every later caller.
        if (null == _Attr)
        {
            _Attr = new AttributeList();
            // A default PropertyIndex counts as no index, so that stat is skipped instead of being
            // added.
            PropertyIndex index = AttributeList.GetType("MaxHP");
            if (index != default(PropertyIndex) && MaxHP > 0) { _Attr.Add(index, MaxHP, 1.0); }

            index = AttributeList.GetType("PhyAttack");
            if (index != default(PropertyIndex) && PhyAttack > 0) { _Attr.Add(index, PhyAttack, 1.0); }

            index = AttributeList.GetType("MagAttack");
            if (index != default(PropertyIndex) && MagAttack > 0) { _Attr.Add(index, MagAttack, 1.0); }

            // This class adds the defence-reduction fields, while ResonateData and BadgetData add
            // PhyDefence and MagDefence instead.
            index = AttributeList.GetType("PhyDefenceDec");
            if (index != default(PropertyIndex) && PhyDefenceDec > 0) { _Attr.Add(index, PhyDefenceDec, 1.0); }

            index = AttributeList.GetType("MagDefenceDec");
            if (index != default(PropertyIndex) && MagDefenceDec > 0) { _Attr.Add(index, MagDefenceDec, 1.0); }
        }
        return _Attr;
    }
}

/// <summary>
/// Holds only read values. Any choice by Rate, or between ValueMin and ValueMax, is made outside
/// this type, and no relation between those fields is checked here.
/// </summary>
[XmlType ("InscriptionRandPropertyData")]
public class RandPropertyData
{
	[XmlAttribute("ID")]
	public int			ID;

	[XmlAttribute("PropertyPool")]
	public int			PropertyPool;

	[XmlAttribute("Color")]
	public int			Color;
	
	[XmlAttribute("Property")]
	public string		Property;

	[XmlAttribute("ValueMin")]
	public int	ValueMin;
	
	[XmlAttribute("ValueMax")]
	public int	ValueMax;

	[XmlAttribute("Rate")]
    public int          Rate;

    [XmlAttribute("MasterPower")]
    public int MasterPower;
}

/// <summary>
/// Like the other Inscription rows, this class does not derive from ViSealedXMLDataKey and has no
/// collection class in this file.
/// </summary>
[XmlType ("InscriptionCellData")]
public class InscriptionCellData
{
    
    [XmlAttribute ("ID")]
    public int  ID;

    [XmlAttribute ("Type")]
    public int Type;

    [XmlAttribute ("Position")]
    public int Position;

    [XmlAttribute ("CostType")]
    public int CostType;

    [XmlAttribute ("CostNum")]
    public int CostNum;

    [XmlAttribute ("OpenLevel")]
    public int OpenLevel;

}

[XmlType("InscriptionResonateData")]
public class ResonateData
{
   
	[XmlAttribute("ID")]
	public int ID;

	[XmlAttribute("MasterPower")]
	public int MasterPower;

	/// <summary>
	/// Rank is read as text here, unlike the integer Rank of IntensifyData.
	/// </summary>
	[XmlAttribute("Rank")]
	public string Rank;

	[XmlAttribute("NeedLevel")]
	public int NeedLevel;

	[XmlAttribute("Describe")]
	public int Describe;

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

    private AttributeList _Attr = null;
    /// <summary>
    /// Same build-once, positive-only rule as IntensifyData.GetAttrList, but it adds PhyDefence and
    /// MagDefence, and NeedLevel and MasterPower stay out of the list.
    /// </summary>
    public AttributeList GetAttrList()
    {
        if (null == _Attr)
        {
            _Attr = new AttributeList();
            PropertyIndex index = AttributeList.GetType("MaxHP");
            if (index != default(PropertyIndex) && MaxHP > 0) { _Attr.Add(index, MaxHP, 1.0); }

            index = AttributeList.GetType("PhyAttack");
            if (index != default(PropertyIndex) && PhyAttack > 0) { _Attr.Add(index, PhyAttack, 1.0); }

            index = AttributeList.GetType("MagAttack");
            if (index != default(PropertyIndex) && MagAttack > 0) { _Attr.Add(index, MagAttack, 1.0); }

            index = AttributeList.GetType("PhyDefence");
            if (index != default(PropertyIndex) && PhyDefence > 0) { _Attr.Add(index, PhyDefence, 1.0); }

            index = AttributeList.GetType("MagDefence");
            if (index != default(PropertyIndex) && MagDefence > 0) { _Attr.Add(index, MagDefence, 1.0); }
        }
        return _Attr;
    }
}

/// <summary>
/// Holds up to four property slots as numbered attribute pairs. A pair missing from the XML keeps a
/// null type and a count of 0.
/// </summary>
[XmlType("InscriptionCreateData")]
public class CreateData
{
 
	[XmlAttribute("ID")]
	public int	ID;

	[XmlAttribute("Color")]
	public string Color;

	[XmlAttribute("PropertyType1")]
	public string PropertyType1;

	[XmlAttribute("PropertyNum1")]
	public int PropertyNum1;

	[XmlAttribute("PropertyType2")]
	public string PropertyType2;

	[XmlAttribute("PropertyNum2")]
	public int PropertyNum2;

	[XmlAttribute("PropertyType3")]
	public string PropertyType3;

	[XmlAttribute("PropertyNum3")]
	public int PropertyNum3;

	[XmlAttribute("PropertyType4")]
	public string PropertyType4;

	[XmlAttribute("PropertyNum4")]
	public int PropertyNum4;

    [XmlAttribute("MasterPower")]
	public int	MasterPower;
}

/// <summary>
/// Each PowerQuellFactors element in the XML becomes one of these, with its three attributes read
/// as floats.
/// </summary>
[XmlType("PowerQuellRang")]
public class PowerQuellRang
{
    [XmlAttribute("RangeStart")]
    public float RangeStart;

    [XmlAttribute("RangeEnd")]
    public float RangeEnd;

    [XmlAttribute("PowerFactor")]
    public float PowerFactor;
}

[XmlType("PowerQuellData")]
[XmlInclude(typeof(PowerQuellRang))]
public class PowerQuellData : ViSealedXMLDataKey
{
    [XmlAttribute("SpaceType")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    [XmlAttribute("Note")]
    public string Note;

    /// <summary>
    /// XmlElement on an array means the PowerQuellFactors children sit directly under
    /// PowerQuellData with no wrapper element, and they are kept in document order.
    /// </summary>
    [XmlElement(ElementName = "PowerQuellFactors")]
    public PowerQuellRang[] PowerQuellRangDatas;
}

/// <summary>
/// Reads a document whose root element is Root. Each PowerQuellData child becomes one list item.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(PowerQuellRang))]
public class PowerQuellDataCollect : ViSealedXMLDataCollectBase<PowerQuellData>
{
    /// <summary>
    /// The override only attaches the element name. Reads and writes go straight to the inherited
    /// _Datas field.
    /// </summary>
    [XmlElement(ElementName = "PowerQuellData")]
    public override List<PowerQuellData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}

/// <summary>
/// Wired the same way as PowerQuellDataCollect, with RandomMonsterStruct as the repeated child
/// element.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(RandomMonsterStruct))]
public class RandomMonsterStructCollect : ViSealedXMLDataCollectBase<RandomMonsterStruct>
{
    [XmlElement(ElementName = "RandomMonsterStruct")]
    public override List<RandomMonsterStruct> Datas { get { return this._Datas; } set { this._Datas = value; } }

}

[XmlType("RandomMonsterStruct")]
public class RandomMonsterStruct : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    [XmlAttribute("Note")]
    public string Note;

    /// <summary>
    /// TriggerGroup and MonsterGroup children both repeat directly under RandomMonsterStruct. Each
    /// child fills one entry of its array.
    /// </summary>
    [XmlElement(ElementName = "TriggerGroup")]
    public TriggerGroup[] TriggerGroups;

    [XmlElement(ElementName = "MonsterGroup")]
    public MonsterGroup[] OptionalMonsters;
}

[XmlType("TriggerGroup")]
public class TriggerGroup
{
    [XmlAttribute("ID")]
    public int TriggerGroupID;
}

[XmlType("MonsterGroup")]
public class MonsterGroup
{
    /// <summary>
    /// Each value is the slot number plus one, which leaves 0 for Slot_None, and 0 is also the
    /// default of an unset enum.
    /// </summary>
    public enum MonsterSlot
    {
        Slot_None = 0,
        Monster_Slot0 = 1,  //原野编号为0的怪物
        Monster_Slot1 = 2,
        Monster_Slot2 = 3,
        Monster_Slot3 = 4,
        Monster_Slot4 = 5,
        Monster_Slot5 = 6,
        Monster_Slot6 = 7,
        Monster_Slot7 = 8,
        Monster_Slot8 = 9,
        Monster_Slot9 = 10,
    };

    /// <summary>
    /// Maps a 1-based slot number to the enum. For example, 3 gives Monster_Slot2, while 0,
    /// negatives and anything above 10 give Slot_None.
    /// </summary>
    public static MonsterSlot TranMonsterSlot(int _slot)
    {
        switch (_slot)
        {
            case 1: return MonsterSlot.Monster_Slot0;
            case 2: return MonsterSlot.Monster_Slot1;
            case 3: return MonsterSlot.Monster_Slot2;
            case 4: return MonsterSlot.Monster_Slot3;
            case 5: return MonsterSlot.Monster_Slot4;
            case 6: return MonsterSlot.Monster_Slot5;
            case 7: return MonsterSlot.Monster_Slot6;
            case 8: return MonsterSlot.Monster_Slot7;
            case 9: return MonsterSlot.Monster_Slot8;
            case 10: return MonsterSlot.Monster_Slot9;
            default: return MonsterSlot.Slot_None;
        }
    }

    /// <summary>
    /// The cast returns the stored enum value, so Monster_Slot2 gives 3 and Slot_None gives 0. For
    /// inputs 1 to 10 the two overloads convert back and forth without loss.
    /// </summary>
    public static int TranMonsterSlot(MonsterSlot _slot)
    {
        return (int)_slot;
    }
    
    /// <summary>
    /// Returns the monster field for the given slot. Slot_None, or any int cast to the enum outside
    /// 1 to 10, returns 0, which is also the value an absent Monster_SlotN attribute leaves in its
    /// field.
    /// </summary>
    public int MonsterID(MonsterSlot _slot)
    {
        switch (_slot)
        {
            case MonsterSlot.Monster_Slot0: return Monster0;
            case MonsterSlot.Monster_Slot1: return Monster1;
            case MonsterSlot.Monster_Slot2: return Monster2;
            case MonsterSlot.Monster_Slot3: return Monster3;
            case MonsterSlot.Monster_Slot4: return Monster4;
            case MonsterSlot.Monster_Slot5: return Monster5;
            case MonsterSlot.Monster_Slot6: return Monster6;
            case MonsterSlot.Monster_Slot7: return Monster7;
            case MonsterSlot.Monster_Slot8: return Monster8;
            case MonsterSlot.Monster_Slot9: return Monster9;
            default: return 0;
        }
    }
    /// <summary>
    /// GroupWeight is only stored, and any weighted choice among groups is made outside this class.
    /// </summary>
    [XmlAttribute("GroupWeight")]
    public int GroupWeight;

    /// <summary>
    /// Field and attribute names count from 0, while enum values are one higher. Monster0 is read
    /// from Monster_Slot0 and is selected by enum value 1.
    /// </summary>
    [XmlAttribute("Monster_Slot0")]
    public int Monster0;

    [XmlAttribute("Monster_Slot1")]
    public int Monster1;

    [XmlAttribute("Monster_Slot2")]
    public int Monster2;

    [XmlAttribute("Monster_Slot3")]
    public int Monster3;

    [XmlAttribute("Monster_Slot4")]
    public int Monster4;

    [XmlAttribute("Monster_Slot5")]
    public int Monster5;

    [XmlAttribute("Monster_Slot6")]
    public int Monster6;

    [XmlAttribute("Monster_Slot7")]
    public int Monster7;

    [XmlAttribute("Monster_Slot8")]
    public int Monster8;

    [XmlAttribute("Monster_Slot9")]
    public int Monster9;

}

/// <summary>
/// Same Root pattern as the other collections, with ElementBattleTypeData as the repeated child
/// element.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(ElementBattleTypeData))]
public class ElementBattleTypeDataCollect : ViSealedXMLDataCollectBase<ElementBattleTypeData>
{
    [XmlElement(ElementName = "ElementBattleTypeData")]
    public override List<ElementBattleTypeData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}

[XmlType("ElementBattleTypeData")]
public class ElementBattleTypeData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    [XmlAttribute("Monster")]
    public string Monster;

    [XmlAttribute("SpaceID")]
    public int SpaceID;

    /// <summary>
    /// The position, scale and rotation values are read as whole integers, and this class applies
    /// no conversion to them.
    /// </summary>
    [XmlAttribute("MonsterShow_X")]
    public int MonsterShow_X;

    [XmlAttribute("MonsterShow_Y")]
    public int MonsterShow_Y;

    [XmlAttribute("MonsterShow_Z")]
    public int MonsterShow_Z;

    [XmlAttribute("MonsterShow_Scale")]
    public int MonsterShow_Scale;

    [XmlAttribute("MonsterShow_RX")]
    public int MonsterShow_RX;

    [XmlAttribute("MonsterShow_RY")]
    public int MonsterShow_RY;

    [XmlAttribute("MonsterShow_RZ")]
    public int MonsterShow_RZ;

    [XmlAttribute("TwoName")]
    public int TwoName;

    [XmlAttribute("FourName")]
    public int FourName;
}

/// <summary>
/// The ...Attribute spellings are the full names of the same attribute classes used elsewhere, so
/// this collection is read exactly like the others.
/// </summary>
[XmlIncludeAttribute(typeof(ElementTaskData))]
[XmlRootAttribute("Root")]
public class ElementTaskDataCollect : ViSealedXMLDataCollectBase<ElementTaskData>
{
    [XmlElement(ElementName = "ElementTaskData")]
    public override List<ElementTaskData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}

[XmlTypeAttribute("ElementTaskData")]
public class ElementTaskData : ViSealedXMLDataKey
{
    [XmlAttributeAttribute("ID")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    [XmlAttributeAttribute("Note")]
    public string Note;

    [XmlAttributeAttribute("TaskNote")]
    public int TaskNote;

    [XmlAttributeAttribute("TaskImage")]
    public string TaskImage;

    [XmlAttributeAttribute("TaskRank")]
    public int TaskRank;

    [XmlAttributeAttribute("TaskFinishNum")]
    public int TaskFinishNum;

    /// <summary>
    /// Each TaskReward child directly under ElementTaskData is added to this list in document
    /// order.
    /// </summary>
    [XmlElement(ElementName = "TaskReward")]
    public List<TaskReward> TaskRewards;
}

[XmlTypeAttribute("TaskReward")]
public class TaskReward
{
    [XmlAttributeAttribute("ItemType")]
    public int ItemType;

    [XmlAttributeAttribute("Item")]
    public int Item;

    [XmlAttributeAttribute("ItemNum")]
    public int ItemNum;
}


/// <summary>
/// Same Root pattern, with each BadgetData child becoming one keyed row.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(BadgetData))]
public class BadgetDataCollect : ViSealedXMLDataCollectBase<BadgetData>
{
    [XmlElement(ElementName = "BadgetData")]
    public override List<BadgetData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}

[XmlType("BadgetData")]
public class BadgetData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("Image")]
    public string Image;

    [XmlAttribute("MaxHP")]
    public int MaxHP;

    [XmlAttribute("PhyAttack")]
    public int PhyAttack;

    [XmlAttribute("PhyDefence")]
    public int PhyDefence;

    [XmlAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttribute("MagDefence")]
    public int MagDefence;

    [XmlAttribute("PhyDefenceDec")]
    public int PhyDefenceDec;

    [XmlAttribute("MagDefenceDec")]
    public int MagDefenceDec;

    [XmlAttribute("Hit")]
    public int Hit;

    [XmlAttribute("Dodge")]
    public int Dodge;

    [XmlAttribute("CritVal")]
    public int CritVal;

    [XmlAttribute("CritDefence")]
    public int CritDefence;

    [XmlAttribute("Condition")]
    public string Condition;

    [XmlAttribute("Number")]
    public int Number;

    /// <summary>
    /// The attribute name is matched exactly as written, so this string must match the spelling
    /// used in the data files.
    /// </summary>
    [XmlAttribute("Decribe")]
    public int Decribe;

    [XmlAttribute("Progress")]
    public int Progress;

    [XmlAttribute("MasterPower")]
    public int MasterPower;

    [XmlAttribute("UI")]
    public string UI;

    private AttributeList _Attr = null;
    /// <summary>
    /// Only MaxHP, PhyAttack, MagAttack, PhyDefence and MagDefence go into the list; the other stat fields of a
    /// badge are read from XML but never added here.
    /// </summary>
    public AttributeList GetAttrList()
    {
        if (null == _Attr)
        {
            _Attr = new AttributeList();
            PropertyIndex index = AttributeList.GetType("MaxHP");
            if (index != default(PropertyIndex) && MaxHP > 0) { _Attr.Add(index, MaxHP, 1.0); }

            index = AttributeList.GetType("PhyAttack");
            if (index != default(PropertyIndex) && PhyAttack > 0) { _Attr.Add(index, PhyAttack, 1.0); }

            index = AttributeList.GetType("MagAttack");
            if (index != default(PropertyIndex) && MagAttack > 0) { _Attr.Add(index, MagAttack, 1.0); }

            index = AttributeList.GetType("PhyDefence");
            if (index != default(PropertyIndex) && PhyDefence > 0) { _Attr.Add(index, PhyDefence, 1.0); }

            index = AttributeList.GetType("MagDefence");
            if (index != default(PropertyIndex) && MagDefence > 0) { _Attr.Add(index, MagDefence, 1.0); }
        }
        return _Attr;
    }
}


[XmlRootAttribute("Root")]
[XmlIncludeAttribute(typeof(SevenPlayerArenaData))]
public class SevenPlayerArenaDataCollect : ViSealedXMLDataCollectBase<SevenPlayerArenaData>
{
    [XmlElement(ElementName = "SevenPlayerArenaData")]
    public override List<SevenPlayerArenaData> Datas { get { return this._Datas; } set { this._Datas = value; } }

}

/// <summary>
/// Keyed by an attribute named Key. Each of the five sections is a single child element that holds
/// its own repeated data rows.
/// </summary>
[XmlType("SevenPlayerArenaData")]
public class SevenPlayerArenaData : ViSealedXMLDataKey
{
    [XmlAttribute("Key")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    /// <summary>
    /// If the XML has no BaseScore child element, this field is never set and stays null. The same
    /// applies to the other four sections.
    /// </summary>
    [XmlElement(ElementName = "BaseScore")]
    public BaseScoreSection BaseScoreSection;

    [XmlElement(ElementName = "AddScore")]
    public AddScoreSection AddScoreSection;

    [XmlElement(ElementName = "RankReward")]
    public SevenPlayerArenaRankRewardSection RankRewardSection;

    /// <summary>
    /// The serializer looks for an element named exactly ScoreRewad, so this name must match the
    /// XML for the section to be filled.
    /// </summary>
    [XmlElement(ElementName = "ScoreRewad")]
    public ScoreRewadSection ScoreRewadSection;

    [XmlElement(ElementName = "TalkPool")]
    public TalkPoolSection TalkPoolSection;

}

[XmlTypeAttribute("BaseScoreSection")]
public class BaseScoreSection
{
    [XmlElementAttribute(ElementName = "BaseScoreData")]
    public BaseScoreData[] BaseScoreDatas;
}

[XmlTypeAttribute("BaseScoreData")]
public class BaseScoreData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("WinScore")]
    public int WinScore;

    [XmlAttributeAttribute("BaseScore")]
    public int BaseScore;
}

[XmlTypeAttribute("AddScoreSection")]
public class AddScoreSection
{
    [XmlElementAttribute(ElementName = "AddScoreData")]
    public AddScoreData[] AddScoreDatas;
}

[XmlTypeAttribute("AddScoreData")]
public class AddScoreData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Name")]
    public int Name;

    [XmlAttributeAttribute("Rule")]
    public int Rule;
}

/// <summary>
/// The XML type name drops the class prefix, but the owning field matches the element by its name
/// RankReward.
/// </summary>
[XmlTypeAttribute("RankRewardSection")]
public class SevenPlayerArenaRankRewardSection
{
    [XmlElementAttribute(ElementName = "RankRewardData")]
    public RankRewardData[] RankRewardDatas;
}

[XmlTypeAttribute("RankRewardData")]
public class RankRewardData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Type")]
    public int Type;

    [XmlAttributeAttribute("RankNum")]
    public string RankNum;

    [XmlAttributeAttribute("Rank")]
    public int Rank;

    [XmlAttributeAttribute("Reward")]
    public int Reward;
}

[XmlTypeAttribute("ScoreRewadSection")]
public class ScoreRewadSection
{
    [XmlElementAttribute(ElementName = "ScoreRewadData")]
    public ScoreRewadData[] ScoreRewadDatas;
}

[XmlTypeAttribute("ScoreRewadData")]
public class ScoreRewadData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Score")]
    public int Score;

    [XmlAttributeAttribute("Reward")]
    public int Reward;
}

[XmlTypeAttribute("TalkPoolSection")]
public class TalkPoolSection
{
    [XmlElementAttribute(ElementName = "TalkPoolData")]
    public TalkPoolData[] TalkPoolDatas;
}

[XmlTypeAttribute("TalkPoolData")]
public class TalkPoolData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Type")]
    public int Type;

    /// <summary>
    /// Weight is only stored, and this class does no weighted selection.
    /// </summary>
    [XmlAttributeAttribute("Weight")]
    public int Weight;

    [XmlAttributeAttribute("Content")]
    public int Content;
}



[XmlRootAttribute("Root")]
[XmlIncludeAttribute(typeof(FunctionControlData))]
public class FunctionControlDataCollect : ViSealedXMLDataCollectBase<FunctionControlData>
{
    [XmlElement(ElementName = "FunctionControlData")]
    public override List<FunctionControlData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}

[XmlType("FunctionControlData")]
public class FunctionControlData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return this._key; } set { this._key = value; } }

    /// <summary>
    /// IsOpen is parsed as an int rather than a bool, so numeric text reads correctly but true or
    /// false would fail to parse.
    /// </summary>
    [XmlAttribute("IsOpen")]
    public int IsOpen;
}

/// <summary>
/// Collects ZhuZaiPoseData children of Root into the inherited _Datas list, wired the same way as
/// the other collections.
/// </summary>
[XmlRootAttribute("Root")]
[XmlIncludeAttribute(typeof(ZhuZaiPoseData))]
public class ZhuZaiPoseDataCollect : ViSealedXMLDataCollectBase<ZhuZaiPoseData>
{
    [XmlElement(ElementName = "ZhuZaiPoseData")]
    public override List<ZhuZaiPoseData> Datas { get { return this._Datas; } set { this._Datas = value; } }
}
