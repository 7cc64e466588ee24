/*
 * Maps two XML tables. TowerLevelData rows are keyed by ID and carry float buff values for five
 * stats, along with reward and scoring integers. TowerBasicData rows are keyed by a Key attribute
 * and nest six section elements. Each section wraps an array of repeated child elements, so one
 * basic row holds its wish purchases, star-cost buffs, score entries, monster buff increments,
 * resource caps and rank rewards together. The XML must use the XmlElement names given on the
 * fields, which differ from some XmlType names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(TowerLevelData))]
public class TowerLevelDataCollect : ViSealedXMLDataCollectBase<TowerLevelData>
{
     [XmlElement(ElementName = "TowerLevelData")]
     override public List<TowerLevelData> Datas
     {
         get { return this._Datas; }
         set { this._Datas = value; }
     }
}

[XmlType("TowerLevelData")]
public class TowerLevelData : ViSealedXMLDataKey
{
    [XmlAttribute("LadderMode")]
    public int LadderMode;
    [XmlAttribute("Xsite")]
    public int Xsite;
    [XmlAttribute("Ysite")]
    public int Ysite;
    [XmlAttribute("RandomSpaceId")]
    public int RandomSpaceId;

    [XmlAttribute("LadderType")]
    public int LadderType;

    [XmlAttribute("MonsterLevel")]
    public int MonsterLevel;

    /// <summary>
    /// The five buff columns are floats, so values such as 1.5 deserialize. The int attributes in
    /// this file would fail to parse a decimal.
    /// </summary>
    [XmlAttribute("MaxHPBuff")]
    public float MaxHPBuff;

    [XmlAttribute("PhyAttackBuff")]
    public float PhyAttackBuff;

    /// <summary>
    /// Attribute names are case-sensitive. MagAttackbuff, PhyDefencebuff and MagDefencebuff must
    /// use a lowercase b in the XML, while MaxHPBuff and PhyAttackBuff use an uppercase B.
    /// </summary>
    [XmlAttribute("MagAttackbuff")]
    public float MagAttackbuff;

    [XmlAttribute("PhyDefencebuff")]
    public float PhyDefencebuff;

    [XmlAttribute("MagDefencebuff")]
    public float MagDefencebuff;

    [XmlAttribute("GoldReward")]
    public int GoldReward;

    [XmlAttribute("DiamondReward")]
    public int DiamondReward;

    [XmlAttribute("CoinReward")]
    public int CoinReward;

    [XmlAttribute("TreasureChest")]
    public int TreasureChest;

    [XmlAttribute("BuyBuff")]
    public int BuyBuff;

    [XmlAttribute("SkipCapacity")]
    public int SkipCapacity;

    [XmlAttribute("BasicScore")]
    public int BasicScore;

    [XmlAttribute("TimeScore")]
    public int TimeScore;

    [XmlAttribute("TongguanTime")]
    public int TongguanTime;

	[XmlAttribute("ID")]
	override public int Key
	{
		get { return this._key; }
		set { this._key = value; }
	}
	
}


[XmlRoot("Root")]
[XmlInclude(typeof(TowerBasicData))]
public class TowerBasicDataCollect : ViSealedXMLDataCollectBase<TowerBasicData>
{
     [XmlElement(ElementName = "TowerBasicData")]
     override public List<TowerBasicData> Datas
     {
         get { return this._Datas; }
         set { this._Datas = value; }
     }
}

[XmlType("TowerBasicData")]
public class TowerBasicData : ViSealedXMLDataKey
{
    /// <summary>
    /// Each section is a single nested element. When it is absent the field stays null, so readers
    /// must check it before using its array.
    /// </summary>
    [XmlElement(ElementName = "BuyWish")]
    public BuyWishSection BuyWishSection;
    [XmlElement(ElementName = "StarBuyBuff")]
    public StarBuyBuffSection StarBuyBuffSection;
    [XmlElement(ElementName = "ScoreForBuff")]
    public ScoreForBuffSection ScoreForBuffSection;
    [XmlElement(ElementName = "MonsterBuff")]
    public MonsterBuffSection MonsterBuffSection;
    [XmlElement(ElementName = "ResourcesLimit")]
    public ResourcesLimitSection ResourcesLimitSection;
	[XmlElement(ElementName = "RankReward")]
	public RankRewardSection RankRewardSection;

	/// <summary>
	/// Bound to an attribute named Key, not ID as in TowerLevelData.
	/// </summary>
	[XmlAttribute("Key")]
	override public int Key
	{
		get { return this._key; }
		set { this._key = value; }
	}
}

[XmlType("BuyWishSection")]
public class BuyWishSection
{
    [XmlElement(ElementName = "BuyWishData")]
    public BuyWish[] BuyWishDatas;
}

[XmlType("StarBuyBuffSection")]
public class StarBuyBuffSection
{
    [XmlElement(ElementName = "StarBuyBuffData")]
    public StarBuyBuff[] StarBuyBuffDatas;
}


[XmlType("ScoreForBuffSection")]
public class ScoreForBuffSection
{
    [XmlElement(ElementName = "ScoreForBuffData")]
    public ScoreForBuff[] ScoreForBuffDatas;
}

/// <summary>
/// The element read into TowerBasicData is named by the MonsterBuff XmlElement on that field, so
/// the XmlType name here does not change which XML element is read.
/// </summary>
[XmlType("MonsterBufffSection")]
public class MonsterBuffSection
{
    [XmlElement(ElementName = "MonsterBuffData")]
    public MonsterBuff[] MonsterBuffDatas;
}

[XmlType("ResourcesLimitSection")]
public class ResourcesLimitSection
{
    [XmlElement(ElementName = "ResourcesLimitData")]
    public ResourcesLimit[] ResourcesLimitDatas;
}


[XmlType("RankRewardSection")]
public class RankRewardSection
{
	/// <summary>
	/// Children are read from TowerRankRewardData elements even though the row type's XmlType is
	/// RankReward. The element name on this field is the one the XML must use.
	/// </summary>
	[XmlElement(ElementName = "TowerRankRewardData")]
	public LadderRankReward[] RankRewardDatas;
}





[XmlType("BuyWish")]
public class BuyWish
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Goldcost")]
    public int Goldcost;
    /// <summary>
    /// UpType is text and UpValue is an int. They are stored as given, with no lookup or parsing
    /// here.
    /// </summary>
    [XmlAttribute("UpType")]
    public string UpType;
    [XmlAttribute("UpValue")]
    public int UpValue;

}

[XmlType("StarBuyBuff")]
public class StarBuyBuff
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Starcost")]
    public int Starcost;
    [XmlAttribute("Improve")]
    public int Improve;
    [XmlAttribute("Attack")]
    public int Attack;
    [XmlAttribute("Defend")]
    public int Defend;
    [XmlAttribute("Life")]
    public int Life;
}

[XmlType("ScoreForBuff")]
public class ScoreForBuff
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Scorerange")]
    public int Scorerange;
    [XmlAttribute("Buffup")]
    public int Buffup;
}

/// <summary>
/// Float counterparts to the five buff columns of TowerLevelData. They use an Up prefix and the
/// same mixed casing of Buff and buff.
/// </summary>
[XmlType("MonsterBuff")]
public class MonsterBuff
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("UpMaxHPBuff")]
    public float UpMaxHPBuff;

    [XmlAttribute("UpPhyAttackBuff")]
    public float UpPhyAttackBuff;

    [XmlAttribute("UpMagAttackbuff")]
    public float UpMagAttackbuff;

    [XmlAttribute("UpPhyDefencebuff")]
    public float UpPhyDefencebuff;

    [XmlAttribute("UpMagDefencebuff")]
    public float UpMagDefencebuff;
}

[XmlType("ResourcesLimit")]
public class ResourcesLimit
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("GoldLimit")]
    public int GoldLimit;
    [XmlAttribute("DiamondLimit")]
    public int DiamondLimit;
    [XmlAttribute("CoinLimit")]
    public int CoinLimit;
}

[XmlType("RankReward")]
public class LadderRankReward
{
	[XmlAttribute("ID")]
	public int ID;
	/// <summary>
	/// RankNum is text, not a number, so it can hold values that are not a single integer. It is
	/// not parsed here.
	/// </summary>
	[XmlAttribute("RankNum")]
	public string RankNum;
	[XmlAttribute("GoldReward")]
	public int GoldReward;
	[XmlAttribute("JiuBiReward")]
	public int JiuBiReward;
	/// <summary>
	/// The attribute must be spelled DiamondReard in the XML for this field to fill. Any other
	/// spelling is ignored, and the field stays 0.
	/// </summary>
	[XmlAttribute("DiamondReard")]
	public int DiamondReard;
}
