/*
 * Maps the Root element of battle drop XML to a list of BattleDropData rows. Each row is keyed by
 * its ID attribute and carries rewards, entry and level costs, challenge counts and drop
 * identifiers as attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;


[XmlRoot("Root")]
[XmlInclude(typeof(BattleDropData))]
public class BattleDropDataCollect : ViSealedXMLDataCollectBase<BattleDropData>
{
     [XmlElement(ElementName = "BattleDropData")]
     override public List<BattleDropData> Datas
     {
         get { return this._Datas; }
         set { this._Datas = value; }
     }
}

[XmlType("BattleDropData")]
public class BattleDropData : ViSealedXMLDataKey
{
    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("GoldCoin")]
    public int GoldCoin;

    [XmlAttribute("TeamExp")]
    public int TeamExp;

    [XmlAttribute("DropInfo")]
    public int DropInfo;

    [XmlAttribute("ChallengeTimes")]
    public int ChallengeTimes;

    [XmlAttribute("LevelCost")]
    public int LevelCost;

    [XmlAttribute("EnterCost")]
    public int EnterCost;

    [XmlAttribute("HeroExp")]
    public int HeroExp;

    /// <summary>
    /// BasicDropID is kept as raw text, unlike the other drop IDs, which are ints. Any parsing of
    /// its contents falls to the code that reads this field.
    /// </summary>
    [XmlAttribute("BasicDropID")]
    public string BasicDropID;

    [XmlAttribute("CoreDropID")]
    public int CoreDropID;

    /// <summary>
    /// CoreDropMinTimes and CoreDropMaxTimes are read independently. Nothing here relates one to
    /// the other.
    /// </summary>
    [XmlAttribute("CoreDropMinTimes")]
    public int CoreDropMinTimes;

    [XmlAttribute("CoreDropMaxTimes")]
    public int CoreDropMaxTimes;

    [XmlAttribute("FirstDropID")]
    public int FirstDropID;

	/// <summary>
	/// The key is bound to the XML ID attribute and stored in the inherited _key field.
	/// </summary>
	[XmlAttribute("ID")]
	override public int Key
	{
		get { return this._key; }
		set { this._key = value; }
	}
	
}
