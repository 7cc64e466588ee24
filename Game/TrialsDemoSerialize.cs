/*
 * Declares XML tables for trials, trial buffs, the arena, trial rank rewards, treasure areas,
 * treasure maps and treasure battle shows. Each table is a root object holding a list of row
 * objects that XmlSerializer fills. Most fields are copied straight from attributes. A few
 * comma-separated attributes are kept as raw strings and turned into int arrays by getter
 * properties that parse once and cache the result. TrialsBuffData also builds an AttributeList
 * from its four values on demand.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

#region trials
//试炼列表
[XmlRoot("Trials")]
[XmlInclude(typeof(Trials))]
public class TrialStructNewList:ViSealedXMLData
{
	[XmlElement(ElementName="row")]
	public List<Trials>
		TrialList = new List<Trials>();

    /// <summary>
    /// XmlSerializer creates the object through this public parameterless constructor. The
    /// TrialList initializer has already run by then, so rows are added to an empty list.
    /// </summary>
    public TrialStructNewList()
    {

    }
}

[XmlType("row")]
public class Trials
{
	[XmlAttribute("ID")]
	public int Id;
	/// <summary>
	/// Attribute names are matched exactly, so the XML must use ActivityiID as written here.
	/// </summary>
	[XmlAttribute("ActivityiID")]
	public int ActivityId;
	[XmlAttribute("Name")]
	public string Name;
	[XmlAttribute("Note")]
	public string Note;
	[XmlAttribute("Type")]
	public int Type;
    [XmlAttribute("BossType")]
    public int BossType;
	[XmlAttribute("Times")]
	public int Times;
	/// <summary>
	/// Kept as raw comma-separated text; Playerlevels parses it into integers on first read.
	/// </summary>
	[XmlAttribute("PlayerLevel")]
	public string playerLevel;
	/// <summary>
	/// Cache for Playerlevels, null until that property is first read.
	/// </summary>
	private int [] _playerLevels;
	[XmlAttribute("levelID")]
	public string levelId;
	/// <summary>
	/// Cache for LevelIds, null until that property is first read.
	/// </summary>
	private int [] _levelIds;
	[XmlAttribute("HeroFightNum")]
	public int HeroFightNum;
	[XmlAttribute("ZhanshiBossID")]
	public int ShowedBossId;
	/// <summary>
	/// The C# field names in this group differ from their XML attribute names; the document must
	/// use the attribute name.
	/// </summary>
	[XmlAttribute("HelpUITextID1")]
	public int StrategyDescribe;
	[XmlAttribute("HelpUITextID2")]
	public int PlayDescribe;
	[XmlAttribute("HelpUITextID3")]
	public int WordDescribe;
	[XmlAttribute("HelpUITextID4")]
	public int BuffDescribe;
	/// <summary>
	/// Read as text, unlike the numeric id fields around it.
	/// </summary>
	[XmlAttribute("FormationCondition")]
	public string FormationId;
	[XmlAttribute("BuffID")]
	public int BuffId;
	[XmlAttribute("CountID")]
	public int CountId;
	[XmlAttribute("MarkID")]
	public int MarkId;
	/// <summary>
	/// Read as a float, so a decimal such as 1.5 is accepted here, whereas the int fields would
	/// reject it.
	/// </summary>
	[XmlAttribute("Scale")]
	public float BossScale;
	[XmlAttribute("ShowId")]
	public int ShowId;
	[XmlAttribute("UIPOSX")]
	public int UIPOSX;
	[XmlAttribute("UIPOSY")]
	public int UIPOSY;
	[XmlAttribute("UIPOSZ")]
	public int UIPOSZ;
	[XmlAttribute("UIAngle")]
	public int UIAngle;
	[XmlAttribute("RecommendCapacity")]
	public string RecommendCapacity;
	[XmlAttribute("RecommendHero")]
	public int RecommendHero;
    [XmlAttribute("SkipCost")]
    public int SkipCost;
	/// <summary>
	/// Splits playerLevel on commas and parses each piece; for example "10,20,30" gives [10, 20,
	/// 30]. The array is built on the first read and then returned as is, so later changes to
	/// playerLevel are not seen. A null playerLevel throws NullReferenceException. A piece that is
	/// not an integer, including the empty piece in "10,,30", makes int.Parse throw
	/// FormatException.
	/// </summary>
	public int[] Playerlevels
	{
		get
		{
			if(null == _playerLevels)
			{
				string [] strs = playerLevel.Split(new char[]{','});
				_playerLevels = new int[strs.Length];
				for(int i = 0; i < strs.Length; ++i)
				{
					_playerLevels[i] = int.Parse(strs[i]);
				}
			}
			return _playerLevels;
		}
	}
	
	/// <summary>
	/// Uses the same parse-once pattern as Playerlevels, applied to levelId; for example "5" gives
	/// the one-element array [5].
	/// </summary>
	public int[] LevelIds
	{
		get
		{
			if(null == _levelIds)
			{
				string [] strs = levelId.Split(new char[]{','});
				_levelIds = new int[strs.Length];
				for(int i = 0; i < strs.Length; ++i)
				{
					_levelIds[i] = int.Parse(strs[i]);
				}
			}
			return _levelIds;
		}
	}
}
#endregion


#region TrialsBuffData

[XmlRoot("Root")]
[XmlInclude(typeof(TrialsBuffData))]
public class TrialsBuffDataCollect : ViSealedXMLDataCollectBase<TrialsBuffData>
{
    [XmlElement(ElementName = "TrialsBuffData")]
    public override List<TrialsBuffData> Datas { get { return _Datas; } set { _Datas = value; } }

}

[XmlType("TrialsBuffData")]
public class TrialsBuffData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    [XmlAttribute("MaxHPScale")]
    public int MaxHPScale;

    [XmlAttribute("HurtAdd")]
    public int          HurtAdd;
    [XmlAttribute("HurtDec")]
    public int          HurtDec;

    [XmlAttribute("CureAdd")]
    public int CureAdd;

    /// <summary>
    /// Builds a new AttributeList on every call and sets the four buff values under their
    /// PropertyIndex entries. Each caller gets its own list, so changing it does not touch this
    /// row.
    /// </summary>
    public AttributeList GetAttr()
    {
        AttributeList _list = new AttributeList();
        _list.Set(PropertyIndex.MaxHPScale, MaxHPScale);
        _list.Set(PropertyIndex.HurtAdd, HurtAdd);
        _list.Set(PropertyIndex.HurtDec, HurtDec);
        _list.Set(PropertyIndex.CureAdd, CureAdd);
        return _list;
    }
}

#endregion

#region 竞技场--奖励表
/// <summary>
/// Reads arena rows under Arena, one per row element. Each row holds VIP, fight count, reset count,
/// price and cooldown values as ints.
/// </summary>
[XmlRoot("Arena")]
[XmlInclude(typeof(ArenaBase))]
public class ArenaBaseNewList : ViSealedXMLData
{
    [XmlElement(ElementName = "row")]
    public List<ArenaBase>
        ArenaBaseList = new List<ArenaBase>();
}

[XmlType("row")]
public class ArenaBase
{
    [XmlAttribute("ID")]
    public int              Id;
    [XmlAttribute("VIP")]
    public int              Vip;
    [XmlAttribute("FightTimes")]
    public int              FightTimes;
    [XmlAttribute("ResetTimes")]
    public int              ResetTimes;
    [XmlAttribute("Price")]
    public int              Price;
    [XmlAttribute("ColdDownTime")]
    public int              ColdDownTime;
    [XmlAttribute("ResetColdDownPrice")]
    public int              ResetColdDownPrice;
}

/// <summary>
/// Uses the root name Trials, the same as TrialStructNewList, so the two are told apart only by
/// which type the serializer is asked to read.
/// </summary>
[XmlRoot("Trials")]
[XmlInclude(typeof(TrialsRankReward))]
public class RankRewardNewList : ViSealedXMLData
{
    [XmlElement(ElementName = "row")]
    public List<TrialsRankReward>
        RankRewardList = new List<TrialsRankReward>();
}

[XmlType("row")]
public class TrialsRankReward : ViSealedXMLData
{
    [XmlAttribute("Period1")]
    public int Period1;
    [XmlAttribute("Period2")]
    public int Period2;
    [XmlAttribute("Rank")]
    public int Rank;
    [XmlAttribute("Diamond")]
    public int Diamond;
    [XmlAttribute("Coin")]
    public int Coin;
    [XmlAttribute("Exp")]
    public int Exp;
    [XmlAttribute("DqCoin")]
    public int DqCoin;
    /// <summary>
    /// HisRankRatio is the only float in this row, and RankPeriod stays raw text.
    /// </summary>
    [XmlAttribute("HisRankRatio")]
    public float HisRankRatio;
    [XmlAttribute("RankPeriod")]
    public string RankPeriod;
}
#endregion

#region TreasureArea

[XmlRoot("Root")]
[XmlInclude(typeof(TreasureAreaData))]
public class TreasureAreaDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "TreasureAreaData")]
    public List<TreasureAreaData>
        TreasureAreaDatalist = new List<TreasureAreaData>();
}
[XmlType("TreasureAreaData")]
public class TreasureAreaData : ViSealedXMLData
{
    /// <summary>
    /// Raw comma-separated text; TriggerList parses it once and caches the result in _triggerList.
    /// </summary>
    [XmlAttribute("TriggerList")]  
    public string               triggerList;
    private int[]               _triggerList;
    /// <summary>
    /// Uses the same parse-once pattern: "3,7" gives [3, 7]. A null or non-numeric triggerList
    /// throws on the first read.
    /// </summary>
    public int[] TriggerList
    {
        get
        {
            if (_triggerList == null)
            {
                string[] _triggerChips = triggerList.Split(new char[] { ',' });
                _triggerList = new int[_triggerChips.Length];
                for (int _i = 0; _i < _triggerList.Length; ++_i)
                {
                    _triggerList[_i] = int.Parse(_triggerChips[_i]);
                }
            }
            return _triggerList;
        }
    }
    [XmlAttribute("City")]  
    public int                  City;
    [XmlAttribute("SpaceList")]  
    public string               SpaceList;
    [XmlAttribute("EliteMonsterID")]    
    public string               EliteMonsterID;
    [XmlAttribute("SpaceNameID")]  
    public int                  SpaceNameID;
    [XmlAttribute("SpaceTextID")]  
    public int                  SpaceTextID;
    [XmlAttribute("UnlockTextID")]  
    public int                  UnlockTextID;
    [XmlAttribute("SpaceTreasure")]  
    public int                  SpaceTreasure;
    [XmlAttribute("SpaceShowName")]  
    public string                  SpaceShowName;
    [XmlAttribute("BeastID")]
    public string               beastID;
    private int[]               _beastID;
    /// <summary>
    /// Parses beastID the same way into its own cache, _beastID, independent of TriggerList.
    /// </summary>
    public int [] BeastID
    {
        get
        {
            if (_beastID == null)
            {
                string[] _triggerChips = beastID.Split(new char[] { ',' });
                _beastID = new int[_triggerChips.Length];
                for (int _i = 0; _i < _beastID.Length; ++_i)
                {
                    _beastID[_i] = int.Parse(_triggerChips[_i]);
                }
            }
            return _beastID;
        }
    }
}
#endregion

#region Treasuremap
[XmlRoot("Root")]
[XmlInclude(typeof(TreasureMapData))]
public class TreasureMapDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "TreasureMapData")]
    public List<TreasureMapData>
        TreasureMapDatalist = new List<TreasureMapData>();
}
[XmlType("TreasureMapData")]
public class TreasureMapData : ViSealedXMLData
{
    [XmlAttribute("TriggerID")]
    public int                  TriggerID;       
    [XmlAttribute("Rank")]
    public int                  Rank;
    [XmlAttribute("ItemId")]
    public int                  ItemId;
    /// <summary>
    /// Name is read as an int, not a string, so a non-numeric Name attribute makes deserialization
    /// throw.
    /// </summary>
    [XmlAttribute("Name")]
    public int                  Name;
    [XmlAttribute("Icon")]  
    public string               Icon;   
    [XmlAttribute("SpaceAngle")]
    public int                  SpaceAngle; 
    [XmlAttribute("ShowReward")]
    public int                  ShowReward; 
}
#endregion

#region TreasureBattleShowData
[XmlRoot("Root")]
[XmlInclude(typeof(TreasureBattleShowData))]
public class TreasureBattleShowDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "TreasureBattleShowData")]
    public List<TreasureBattleShowData>
        TreasureBattleShowDatalist = new List<TreasureBattleShowData>();
}
[XmlType("TreasureBattleShowData")]
public class TreasureBattleShowData : ViSealedXMLData
{
    [XmlAttribute("BattleID")]
    public int                  BattleID;       
    [XmlAttribute("MonsterID")]
    public int                  MonsterID;
    /// <summary>
    /// Name and Note are ints here as well, unlike the string Note in the trials rows.
    /// </summary>
    [XmlAttribute("Name")]
    public int                  Name;
    [XmlAttribute("Note")]
    public int                  Note;
	[XmlAttribute("Talk")]
	public int                 	Talk;
    [XmlAttribute("Story")]
    public int                  Story;
}
#endregion
