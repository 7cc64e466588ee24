/// <summary>
/// Declares the classes that System.Xml.Serialization.XmlSerializer maps to and from XML data
/// tables, each root element named Root. Each collection class holds its rows as repeated elements
/// directly under Root, keeping them in the list that its overridden Datas property reads and
/// writes. Row classes map public fields to XML attributes by the exact strings in their
/// attributes, and keyed rows pick the attribute that fills the inherited Key. SkyMonsterData and
/// SkillAUXParameterData nest further element arrays. PassiveSkill also builds a level-scaled
/// AttributeList from its three attribute slots. A missing attribute leaves a field at its default,
/// 0 for int and null for string.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute("ChapterData")]
public class ChapterData : ViSealedXMLData2
{
	[System.Xml.Serialization.XmlAttributeAttribute("Name")]
	public string Name;

	[System.Xml.Serialization.XmlAttributeAttribute("Note")]
	public string Note;

	[System.Xml.Serialization.XmlAttributeAttribute("NameID")]
	public string NameID;

	[System.Xml.Serialization.XmlAttributeAttribute("NoteID")]
	public string NoteID;

	[System.Xml.Serialization.XmlAttributeAttribute("StoryID")]
	public string StoryID;

	[System.Xml.Serialization.XmlAttributeAttribute("Sequence")]
	public int Sequence;

	[System.Xml.Serialization.XmlAttributeAttribute("PreChapter")]
	public int PreChapter;

	[System.Xml.Serialization.XmlAttributeAttribute("NextChapter")]
	public int NextChapter;

	[System.Xml.Serialization.XmlAttributeAttribute("FinalMission")]
	public int FinalMission;

	[System.Xml.Serialization.XmlAttributeAttribute("FarmMission")]
	public int FarmMission;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteMission")]
	public int EliteMission;

	[System.Xml.Serialization.XmlAttributeAttribute("ChapterRewardID")]
	public int ChapterRewardID;

	[System.Xml.Serialization.XmlAttributeAttribute("ChapterEliteReward")]
	public int ChapterEliteReward;

	[System.Xml.Serialization.XmlAttributeAttribute("ChapterNightmareReward")]
	public int ChapterNightmareReward;

	[System.Xml.Serialization.XmlAttributeAttribute("image")]
	public string image;
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(StoryData))]
public class StoryDatalist : ViSealedXMLData
{
	/// <summary>
	/// Each StoryData element sits directly under Root with no wrapper element, because
	/// XmlElementAttribute on a list flattens it. The list is created here, so a Root with no
	/// StoryData children still leaves an empty list rather than null.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "StoryData")]
	public System.Collections.Generic.List<StoryData> list = new System.Collections.Generic.List<StoryData>();

}

// ------------------------- 
public class ViSealedXMLData2
{
	/// <summary>
	/// ChapterData and StoryData inherit this field, so their ID attribute comes from here and not
	/// from their own declarations.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("StoryData")]
public class StoryData : ViSealedXMLData2
{
	/// <summary>
	/// Name and Note hold inline text, while NameID and NoteID are separate string attributes.
	/// Nothing in this class links the two or picks one over the other.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Name")]
	public string Name;

	[System.Xml.Serialization.XmlAttributeAttribute("Note")]
	public string Note;

	[System.Xml.Serialization.XmlAttributeAttribute("NameID")]
	public string NameID;

	[System.Xml.Serialization.XmlAttributeAttribute("NoteID")]
	public string NoteID;

	/// <summary>
	/// The reward fields come in numbered Star and ID pairs, 1 to 3, for the normal set and again
	/// for the elite set. They are paired only by their suffix. Nothing here checks that both
	/// halves of a pair are present, and a missing half reads as 0.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("RewardStar1")]
	public int RewardStar1;

	[System.Xml.Serialization.XmlAttributeAttribute("RewardID1")]
	public int RewardID1;

	[System.Xml.Serialization.XmlAttributeAttribute("RewardStar2")]
	public int RewardStar2;

	[System.Xml.Serialization.XmlAttributeAttribute("RewardID2")]
	public int RewardID2;

	[System.Xml.Serialization.XmlAttributeAttribute("RewardStar3")]
	public int RewardStar3;

	[System.Xml.Serialization.XmlAttributeAttribute("RewardID3")]
	public int RewardID3;

	/// <summary>
	/// The elite set repeats the same pair layout as RewardStar1 to RewardID3 under its own
	/// attribute names, so it can be read from the same XML row without any shared logic.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardStar1")]
	public int EliteRewardStar1;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardID1")]
	public int EliteRewardID1;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardStar2")]
	public int EliteRewardStar2;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardID2")]
	public int EliteRewardID2;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardStar3")]
	public int EliteRewardStar3;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteRewardID3")]
	public int EliteRewardID3;

	/// <summary>
	/// StepReward and EliteStepReward are single ints that stand apart from the numbered pairs
	/// above.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("StepReward")]
	public int StepReward;

	[System.Xml.Serialization.XmlAttributeAttribute("EliteStepReward")]
	public int EliteStepReward;
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(PushData))]
public class PushDataCollect : ViSealedXMLDataCollectBase<PushData>
{
	/// <summary>
	/// Rows are read from child elements named IOSPushData, the same name as PushData's XmlType.
	/// XmlSerializer skips any other child of Root rather than failing on it.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "IOSPushData")]
	public override System.Collections.Generic.List<PushData> Datas
	{
		get
		{
			// Returns the list stored in the base class, so every reader and the serializer share
			// that one instance.
			return this._Datas;
		}
		set
		{
			// XmlSerializer fills the list it gets back from the getter. If that list is null, the
			// serializer needs this setter to install a new one.
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("IOSPushData")]
public class PushData : ViSealedXMLDataKey
{
	/// <summary>
	/// PushTime is kept as raw text. No parsing or validation happens in this class, so a badly
	/// formed time only shows up in the code that reads it.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("PushTime")]
	public string PushTime;

	[System.Xml.Serialization.XmlAttributeAttribute("PushTitle")]
	public string PushTitle;

	[System.Xml.Serialization.XmlAttributeAttribute("PushContext")]
	public string PushContext;
	/// <summary>
	/// The row key comes from the ID attribute, and the value is stored in the base class's _key.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SlotWeight")]
public class SlotWeight
{
	/// <summary>
	/// Value and Weight form a plain unkeyed pair. It only appears as an element of
	/// SkillSlotWeight.SlotDatas, read from attributes on each Parameter element.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Value")]
	public int Value;

	[System.Xml.Serialization.XmlAttributeAttribute("Weight")]
	public int Weight;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SkillSlotWeight")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SlotWeight))]
public class SkillSlotWeight
{
	/// <summary>
	/// Slot is an attribute on the RandomParameter element, and its Parameter children follow
	/// inside that same element.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Slot")]
	public int Slot;

	/// <summary>
	/// Each Parameter child element becomes one SlotWeight, with no wrapping element. The array
	/// keeps the document order of those children.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "Parameter")]
	public SlotWeight[] SlotDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SkillAUXParameterData")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SkillSlotWeight))]
public class SkillAUXParameterData : ViSealedXMLDataKey
{
	/// <summary>
	/// Note is carried as text only and is not used by any logic in this class.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Note")]
	public string Note;

	/// <summary>
	/// Each RandomParameter child of the row becomes one SkillSlotWeight, giving two levels of
	/// nesting: row, then RandomParameter, then Parameter.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "RandomParameter")]
	public SkillSlotWeight[] SlotWeightDatas;
	/// <summary>
	/// This table takes its key from SkillID, not ID. Two rows for the same skill would therefore
	/// share a Key.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("SkillID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SkillAUXParameterData))]
[System.Xml.Serialization.XmlRootAttribute("Root")]
public class SkillAUXParameterDataCollect : ViSealedXMLDataCollectBase<SkillAUXParameterData>
{
	/// <summary>
	/// The list reads elements named SkillRandomParameterData, which differs from the row's XmlType
	/// name SkillAUXParameterData. The ElementName here is what decides which children of Root
	/// become rows.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "SkillRandomParameterData")]
	public override System.Collections.Generic.List<SkillAUXParameterData> Datas
	{
		get
		{
			// Returns the shared base-class list, just as the other collection classes in this
			// file do.
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(HeroSkillData))]
public class HeroSkillDataCollect : ViSealedXMLDataCollectBase<HeroSkillData>
{
	/// <summary>
	/// Each HeroSkillData child of Root becomes one row, keyed by its ID attribute through the Key
	/// override further down.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "HeroSkillData")]
	public override System.Collections.Generic.List<HeroSkillData> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("HeroSkillData")]
public class HeroSkillData : ViSealedXMLDataKey
{
	/// <summary>
	/// HeroID and SkillID are separate attributes from the row's own ID. A row links a hero to a
	/// skill by those values and is looked up by Key.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("HeroID")]
	public int HeroID;

	[System.Xml.Serialization.XmlAttributeAttribute("SlotType")]
	public int SlotType;

	[System.Xml.Serialization.XmlAttributeAttribute("SlotNum")]
	public int SlotNum;

	[System.Xml.Serialization.XmlAttributeAttribute("BattleSlot")]
	public int BattleSlot;

	[System.Xml.Serialization.XmlAttributeAttribute("Value")]
	public int Value;

	[System.Xml.Serialization.XmlAttributeAttribute("StartLevel")]
	public int StartLevel;

	[System.Xml.Serialization.XmlAttributeAttribute("SkillType")]
	public int SkillType;

	/// <summary>
	/// Icon is the only text field in this row. SKillName, Describe and Introduction are read as
	/// ints, so a non-numeric value in those attributes makes deserialization fail.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Icon")]
	public string Icon;

	[System.Xml.Serialization.XmlAttributeAttribute("SkillID")]
	public int SkillID;

	/// <summary>
	/// The field name and the attribute string both keep the capital K. Renaming only the field
	/// leaves the XML mapping unchanged, but changing the attribute string breaks reading of
	/// existing data.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("SKillName")]
	public int SKillName;

	[System.Xml.Serialization.XmlAttributeAttribute("Describe")]
	public int Describe;

	[System.Xml.Serialization.XmlAttributeAttribute("Introduction")]
	public int Introduction;
	/// <summary>
	/// The key comes from the ID attribute into the base class's _key.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SkillCostData))]
public class SkillCostDataCollect : ViSealedXMLDataCollectBase<SkillCostData>
{
	/// <summary>
	/// Each SkillCostData child of Root becomes one row.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "SkillCostData")]
	public override System.Collections.Generic.List<SkillCostData> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SkillCostData")]
public class SkillCostData : ViSealedXMLDataKey
{
	/// <summary>
	/// SkillType and Level are stored per row as plain fields. Any lookup by that pair has to scan
	/// or index rows outside this class.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("SkillType")]
	public int SkillType;

	[System.Xml.Serialization.XmlAttributeAttribute("Level")]
	public int Level;

	/// <summary>
	/// The XML attribute is CostGold while the field is SpellCostGold. The same pattern holds for
	/// the three fields that follow, so the attribute strings, not the field names, must match the
	/// data.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("CostGold")]
	public int SpellCostGold;

	[System.Xml.Serialization.XmlAttributeAttribute("CostItem")]
	public int SpellCostItem;

	[System.Xml.Serialization.XmlAttributeAttribute("CostNum")]
	public int SpellCostNum;

	[System.Xml.Serialization.XmlAttributeAttribute("CostPoint")]
	public int SpellCostPoint;

	/// <summary>
	/// BasicPower keeps the same name in XML and in code.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("BasicPower")]
	public int BasicPower;
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(PassiveSkill))]
public class PassiveSkillCollect : ViSealedXMLDataCollectBase<PassiveSkill>
{
	/// <summary>
	/// Each PassiveSkill child of Root becomes one row.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "PassiveSkill")]
	public override System.Collections.Generic.List<PassiveSkill> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("PassiveSkill")]
public class PassiveSkill : ViSealedXMLDataKey
{
	[System.Xml.Serialization.XmlAttributeAttribute("Note")]
	public string Note;

	/// <summary>
	/// Condition and CondSex are ints, while CondJob and CondElement are kept as raw strings. No
	/// splitting or parsing of those strings happens here.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Condition")]
	public int Condition;

	[System.Xml.Serialization.XmlAttributeAttribute("CondJob")]
	public string CondJob;

	[System.Xml.Serialization.XmlAttributeAttribute("CondElement")]
	public string CondElement;

	[System.Xml.Serialization.XmlAttributeAttribute("CondSex")]
	public int CondSex;

	/// <summary>
	/// The Target fields repeat the Cond layout, with TargetID added as a string. They are only
	/// stored here, and GetAttrByLevel does not read them.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("TargetType")]
	public int TargetType;

	[System.Xml.Serialization.XmlAttributeAttribute("TargetJob")]
	public string TargetJob;

	[System.Xml.Serialization.XmlAttributeAttribute("TargetElement")]
	public string TargetElement;

	[System.Xml.Serialization.XmlAttributeAttribute("TargetSex")]
	public int TargetSex;

	[System.Xml.Serialization.XmlAttributeAttribute("TargetID")]
	public string TargetID;

	/// <summary>
	/// Each of the three slots has a type name, a base value and a per-level increment.
	/// GetAttrByLevel turns a slot into an entry only when both its type and its base value pass
	/// its checks.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("AttributeType1")]
	public string AttributeType1;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeValue1")]
	public int AttributeValue1;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeAddValue1")]
	public int AttributeAddValue1;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeType2")]
	public string AttributeType2;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeValue2")]
	public int AttributeValue2;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeAddValue2")]
	public int AttributeAddValue2;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeType3")]
	public string AttributeType3;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeValue3")]
	public int AttributeValue3;

	[System.Xml.Serialization.XmlAttributeAttribute("AttributeAddValue3")]
	public int AttributeAddValue3;
	/// <summary>
	/// The key comes from the ID attribute.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
	/// <summary>
	/// Builds a new AttributeList on every call, so callers can change the result without touching
	/// this row. Slots are checked in the order 1, 2, 3, each on its own, so an empty slot 1 does
	/// not stop slot 2 or 3.
	/// </summary>
	public AttributeList GetAttrByLevel(int iSkillLevel)
	{
		// Negative and zero levels both give level 0, so only the base values count. For example,
		// iSkillLevel -2 yields the same result as 0.
		int level = (iSkillLevel <= 0) ? 0 : iSkillLevel;
		AttributeList attributeList = new AttributeList();
		// AttributeList.GetType maps the slot's type string to a PropertyIndex. A result whose int
		// value is 0 or below makes the slot count as empty.
		PropertyIndex type = AttributeList.GetType(this.AttributeType1);
		// A slot is skipped when its base value is 0 or negative, even if its per-level increment
		// is positive. For example, base 0 with increment 5 adds nothing at any level.
		if ((int)type > 0 && this.AttributeValue1 > 0)
		{
			// The value is base plus increment times level, for example 100 + 5 × 3 = 115 at level
			// 3. It is computed in int before the cast to double, so it follows unchecked int
			// overflow. The third argument is always 1.0.
			attributeList.Add(type, (double)(this.AttributeValue1 + this.AttributeAddValue1 * level), 1.0);
		}
		// The variable type is reused for slot 2, replacing slot 1's result only after slot 1 has
		// been added or skipped.
		type = AttributeList.GetType(this.AttributeType2);
		if ((int)type > 0 && this.AttributeValue2 > 0)
		{
			attributeList.Add(type, (double)(this.AttributeValue2 + this.AttributeAddValue2 * level), 1.0);
		}
		// Slot 3 follows the same checks and formula as the first two.
		type = AttributeList.GetType(this.AttributeType3);
		if ((int)type > 0 && this.AttributeValue3 > 0)
		{
			attributeList.Add(type, (double)(this.AttributeValue3 + this.AttributeAddValue3 * level), 1.0);
		}
		// If all three slots are skipped, the returned list is empty rather than null.
		return attributeList;
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SkyMonsterData))]
[System.Xml.Serialization.XmlRootAttribute("Root")]
public class SkyMonsterDataCollect : ViSealedXMLDataCollectBase<SkyMonsterData>
{
	/// <summary>
	/// Each SkyMonsterData child of Root becomes one row.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "SkyMonsterData")]
	public override System.Collections.Generic.List<SkyMonsterData> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SkyMonsterData")]
public class SkyMonsterData : ViSealedXMLDataKey
{
	/// <summary>
	/// Each section is one child element of the row, holding its own repeated data elements. A
	/// section that is missing from the XML leaves its field null, so readers must check it before
	/// reaching into its array.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "HeroInfo")]
	public HeroInfoSection HeroInfoSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "GateInfo")]
	public GateInfoSection GateInfoSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "Instruct")]
	public InstructSection InstructSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "RollReward")]
	public RollRewardSection RollRewardSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "BOSSInfo")]
	public BOSSInfoSection BOSSInfoSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "Prompt")]
	public PromptSection PromptSection;

	/// <summary>
	/// ScoreRewardSection and TeamBubbleSection follow the same wrapper-and-array shape as the
	/// sections above.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "ScoreReward")]
	public ScoreRewardSection ScoreRewardSection;

	[System.Xml.Serialization.XmlElementAttribute(ElementName = "TeamBubble")]
	public TeamBubbleSection TeamBubbleSection;
	/// <summary>
	/// This table takes its key from an attribute literally named Key, not ID.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Key")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("HeroInfo")]
public class HeroInfoSection
{
	/// <summary>
	/// HeroInfoData elements sit inside the HeroInfo wrapper. The array keeps their document order
	/// and has no key of its own.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "HeroInfoData")]
	public HeroInfoData[] HeroInfoDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("GateInfo")]
public class GateInfoSection
{
	/// <summary>
	/// GateInfoData elements live inside the GateInfo wrapper, with one array entry for each
	/// element.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "GateInfoData")]
	public GateInfoData[] GateInfoDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("Instruct")]
public class InstructSection
{
	/// <summary>
	/// InstructData elements live inside the Instruct wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "InstructData")]
	public InstructData[] InstructDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("RollReward")]
public class RollRewardSection
{
	/// <summary>
	/// RollRewardData elements live inside the RollReward wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "RollRewardData")]
	public RollRewardData[] RollRewardDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("BOSSInfo")]
public class BOSSInfoSection
{
	/// <summary>
	/// BOSSInfoData elements live inside the BOSSInfo wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "BOSSInfoData")]
	public BOSSInfoData[] BOSSInfoDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("Prompt")]
public class PromptSection
{
	/// <summary>
	/// PromptData elements live inside the Prompt wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "PromptData")]
	public PromptData[] PromptDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("ScoreReward")]
public class ScoreRewardSection
{
	/// <summary>
	/// ScoreRewardData elements live inside the ScoreReward wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "ScoreRewardData")]
	public ScoreRewardData[] ScoreRewardDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("TeamBubble")]
public class TeamBubbleSection
{
	/// <summary>
	/// TeamBubbleData elements live inside the TeamBubble wrapper.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "TeamBubbleData")]
	public TeamBubbleData[] TeamBubbleDatas;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("HeroInfoData")]
public class HeroInfoData
{
	/// <summary>
	/// GateType appears here and on GateInfoData. Any matching between hero entries and gate
	/// entries is left to code outside this class.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("HeroID")]
	public int HeroID;

	[System.Xml.Serialization.XmlAttributeAttribute("GateType")]
	public int GateType;

	[System.Xml.Serialization.XmlAttributeAttribute("HeroLevel")]
	public int HeroLevel;

	[System.Xml.Serialization.XmlAttributeAttribute("HeroStar")]
	public int HeroStar;

	[System.Xml.Serialization.XmlAttributeAttribute("HeroBreak")]
	public int HeroBreak;

	/// <summary>
	/// HeroSkill is the only string field in this row and is kept unparsed. All the other fields
	/// are ints that default to 0 when their attribute is absent.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("HeroSkill")]
	public string HeroSkill;

	[System.Xml.Serialization.XmlAttributeAttribute("HeroWingLevel")]
	public int HeroWingLevel;

	[System.Xml.Serialization.XmlAttributeAttribute("HeroWingStar")]
	public int HeroWingStar;

	/// <summary>
	/// The stat fields from MaxHP through CritDefence are stored as given. Nothing here clamps,
	/// scales or combines them.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("MaxHP")]
	public int MaxHP;

	[System.Xml.Serialization.XmlAttributeAttribute("PhyAttack")]
	public int PhyAttack;

	[System.Xml.Serialization.XmlAttributeAttribute("MagAttack")]
	public int MagAttack;

	[System.Xml.Serialization.XmlAttributeAttribute("PhyDefence")]
	public int PhyDefence;

	[System.Xml.Serialization.XmlAttributeAttribute("MagDefence")]
	public int MagDefence;

	[System.Xml.Serialization.XmlAttributeAttribute("PhyDefenceDec")]
	public int PhyDefenceDec;

	[System.Xml.Serialization.XmlAttributeAttribute("MagDefenceDec")]
	public int MagDefenceDec;

	[System.Xml.Serialization.XmlAttributeAttribute("Hit")]
	public int Hit;

	[System.Xml.Serialization.XmlAttributeAttribute("Dodge")]
	public int Dodge;

	[System.Xml.Serialization.XmlAttributeAttribute("CritVal")]
	public int CritVal;

	[System.Xml.Serialization.XmlAttributeAttribute("CritDefence")]
	public int CritDefence;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("GateInfoData")]
public class GateInfoData
{
	[System.Xml.Serialization.XmlAttributeAttribute("GateType")]
	public int GateType;

	/// <summary>
	/// MapID, BossID and UIBossID are strings here, though RollRewardData.MapID is an int.
	/// Comparing them across the two classes needs a conversion.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("MapID")]
	public string MapID;

	[System.Xml.Serialization.XmlAttributeAttribute("BossID")]
	public string BossID;

	[System.Xml.Serialization.XmlAttributeAttribute("UIBossID")]
	public string UIBossID;

	/// <summary>
	/// The Need, View, Reward and HelpText values are plain ints with no checks made here.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("NeedHeroStar")]
	public int NeedHeroStar;

	[System.Xml.Serialization.XmlAttributeAttribute("NeedHeroNum")]
	public int NeedHeroNum;

	[System.Xml.Serialization.XmlAttributeAttribute("ViewHeroStar")]
	public int ViewHeroStar;

	[System.Xml.Serialization.XmlAttributeAttribute("Reward")]
	public int Reward;

	[System.Xml.Serialization.XmlAttributeAttribute("ViewReward")]
	public int ViewReward;

	[System.Xml.Serialization.XmlAttributeAttribute("RollReward")]
	public int RollReward;

	[System.Xml.Serialization.XmlAttributeAttribute("HelpText")]
	public int HelpText;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("InstructData")]
public class InstructData
{
	/// <summary>
	/// ID is an ordinary field in these nested rows, not a Key override, because these classes do
	/// not derive from ViSealedXMLDataKey.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	[System.Xml.Serialization.XmlAttributeAttribute("NameID")]
	public string NameID;

	[System.Xml.Serialization.XmlAttributeAttribute("TipID")]
	public int TipID;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("RollRewardData")]
public class RollRewardData
{
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	/// <summary>
	/// MapID is an int here, so a non-numeric value in the attribute makes deserialization fail.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("MapID")]
	public int MapID;

	[System.Xml.Serialization.XmlAttributeAttribute("ItemType")]
	public int ItemType;

	[System.Xml.Serialization.XmlAttributeAttribute("ItemID")]
	public int ItemID;

	[System.Xml.Serialization.XmlAttributeAttribute("ItemNum")]
	public int ItemNum;

	/// <summary>
	/// ItemRate and Price are stored as given. Nothing here normalizes rates across the rows of the
	/// array.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ItemRate")]
	public int ItemRate;

	[System.Xml.Serialization.XmlAttributeAttribute("Price")]
	public int Price;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("BOSSInfoData")]
public class BOSSInfoData
{
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	/// <summary>
	/// BOSSID and TrueBOSSID are separate attributes. This class does not relate them to each
	/// other.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("BOSSID")]
	public int BOSSID;

	[System.Xml.Serialization.XmlAttributeAttribute("TrueBOSSID")]
	public int TrueBOSSID;

	/// <summary>
	/// Position, facing and Size are kept as ints, so any fractional value in the XML cannot be
	/// read into these fields.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Xsite")]
	public int Xsite;

	[System.Xml.Serialization.XmlAttributeAttribute("Ysite")]
	public int Ysite;

	[System.Xml.Serialization.XmlAttributeAttribute("Xface")]
	public int Xface;

	[System.Xml.Serialization.XmlAttributeAttribute("Yface")]
	public int Yface;

	[System.Xml.Serialization.XmlAttributeAttribute("Size")]
	public int Size;

	/// <summary>
	/// BossSkill and BossWeakness are raw strings, with no splitting done here.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("BossSkill")]
	public string BossSkill;

	[System.Xml.Serialization.XmlAttributeAttribute("BossWeakness")]
	public string BossWeakness;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("PromptData")]
public class PromptData
{
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	/// <summary>
	/// OpenTime is text, while Interval, Probability and Live are ints. Interpreting them together
	/// is left to the code that reads these rows.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("OpenTime")]
	public string OpenTime;

	[System.Xml.Serialization.XmlAttributeAttribute("Interval")]
	public int Interval;

	[System.Xml.Serialization.XmlAttributeAttribute("Probability")]
	public int Probability;

	[System.Xml.Serialization.XmlAttributeAttribute("Live")]
	public int Live;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("ScoreRewardData")]
public class ScoreRewardData
{
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	/// <summary>
	/// Score and ScoreReward are paired per element. The order of the array follows the document,
	/// not the score.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Score")]
	public int Score;

	[System.Xml.Serialization.XmlAttributeAttribute("ScoreReward")]
	public int ScoreReward;
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("TeamBubbleData")]
public class TeamBubbleData
{
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public int ID;

	/// <summary>
	/// Type, Text and Rate are ints. Text holds a number, not display text.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Type")]
	public int Type;

	[System.Xml.Serialization.XmlAttributeAttribute("Text")]
	public int Text;

	[System.Xml.Serialization.XmlAttributeAttribute("Rate")]
	public int Rate;
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SpaceCheckData))]
public class SpaceCheckDataCollect : ViSealedXMLDataCollectBase<SpaceCheckData>
{
	/// <summary>
	/// Each SpaceCheckData child of Root becomes one row.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "SpaceCheckData")]
	public override System.Collections.Generic.List<SpaceCheckData> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}

// ------------------------- 
[System.Xml.Serialization.XmlTypeAttribute("SpaceCheckData")]
public class SpaceCheckData : ViSealedXMLDataKey
{
	/// <summary>
	/// Note is carried as text only.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("Note")]
	public string Note;

	/// <summary>
	/// The condition fields come in groups of a condition code and two int parameters: one victory
	/// group, two defeat groups and two star groups. A group left out of the XML reads as all
	/// zeros.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("CheckType")]
	public int CheckType;

	[System.Xml.Serialization.XmlAttributeAttribute("VictoryCondition")]
	public int VictoryCondition;

	[System.Xml.Serialization.XmlAttributeAttribute("VictoryConditionPar1")]
	public int VictoryConditionPar1;

	[System.Xml.Serialization.XmlAttributeAttribute("VictoryConditionPar2")]
	public int VictoryConditionPar2;

	/// <summary>
	/// The defeat groups are numbered 1 and 2, each with its own Par1 and Par2. Nothing here ties
	/// the groups to each other or checks their order.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition1")]
	public int DefeatCondition1;

	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition1Par1")]
	public int DefeatCondition1Par1;

	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition1Par2")]
	public int DefeatCondition1Par2;

	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition2")]
	public int DefeatCondition2;

	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition2Par1")]
	public int DefeatCondition2Par1;

	[System.Xml.Serialization.XmlAttributeAttribute("DefeatCondition2Par2")]
	public int DefeatCondition2Par2;

	/// <summary>
	/// The star groups use the same code-plus-two-parameters layout as the defeat groups.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition1")]
	public int StarCondition1;

	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition1Par1")]
	public int StarCondition1Par1;

	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition1Par2")]
	public int StarCondition1Par2;

	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition2")]
	public int StarCondition2;

	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition2Par1")]
	public int StarCondition2Par1;

	[System.Xml.Serialization.XmlAttributeAttribute("StarCondition2Par2")]
	public int StarCondition2Par2;
	/// <summary>
	/// The key comes from the ID attribute.
	/// </summary>
	[System.Xml.Serialization.XmlAttributeAttribute("ID")]
	public override int Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}
}

// ------------------------- 
public class SpaceDatalist : ViSealedXMLData
{
}

// ------------------------- 
[System.Xml.Serialization.XmlRootAttribute("Root")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SpaceData))]
public class SpaceDataCollect : ViSealedXMLDataCollectBase<SpaceData>
{
	/// <summary>
	/// Each SpaceData child of Root becomes one row in the shared base-class list.
	/// </summary>
	[System.Xml.Serialization.XmlElementAttribute(ElementName = "SpaceData")]
	public override System.Collections.Generic.List<SpaceData> Datas
	{
		get
		{
			return this._Datas;
		}
		set
		{
			this._Datas = value;
		}
	}
}
