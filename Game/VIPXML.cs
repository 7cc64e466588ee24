/*
 * Holds VIP level rows read from XML and finds one by level. Each VIPData row gives the points,
 * description, icon and reward IDs for a level plus many integer counts and limits. XmlSerializer
 * fills the public fields and the auto-properties alike, and any attribute absent from a row
 * leaves its int at 0 and its string null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(VIPData))]
public class VIPDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "VIPData")]
    public List<VIPData> list = new List<VIPData>();

    /// <summary>
    /// Scans list in XML order and returns the first row whose VIPLevel equals Level; with rows for
    /// levels 0,1,2, Level 1 yields the second row, and a later duplicate level is never reached.
    /// </summary>
    public VIPData GetDataByLevel(int Level)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].VIPLevel == Level)
                return list[i];
        }
        // No match returns null, for example a level above the highest row, so callers must check
        // before reading fields.
        return null;
    }
}

[XmlType("VIPData")]
public class VIPData : ViSealedXMLData2
{
	/// <summary>
	/// VIPLevel is the value GetDataByLevel matches against.
	/// </summary>
	[XmlAttribute("VIPLevel")]
    public int VIPLevel;
    [XmlAttribute("VIPPoints")]
    public int VIPPoints;
    [XmlAttribute("NewFunction")]
    public string NewFunction;
    [XmlAttribute("VIPDes")]
    public string VIPDes;
    [XmlAttribute("VIPIcon")]
    public string VIPIcon;
    [XmlAttribute("FreeRewardId")]
    public int FreeRewardId;
    [XmlAttribute("SellRewardId")]
    public int SellRewardId;
    [XmlAttribute("BaseValue")]
    public int BaseValue;
    [XmlAttribute("SellValue")]
    public int SellValue;
    [XmlAttribute("ExpeditionSkip")]
    public int ExpeditionSkip;
    [XmlAttribute("SkyMonsterBuyVip")]
    public int SkyMonsterBuyVip;

	/// <summary>
	/// From here on attributes map to properties instead of fields; XmlSerializer needs each to
	/// keep a public getter and setter to fill it.
	/// </summary>
	[XmlAttribute("TiLiBuy")]
    public int TiLiBuy { get; set; }
    [XmlAttribute("GoldBuy")]
    public int GoldBuy { get; set; }
    [XmlAttribute("TelvarelYingBuy")]
    public int TelvarelYingBuy { get; set; }
    [XmlAttribute("EMengBuy")]
    public int EMengBuy { get; set; }
    [XmlAttribute("PVPBuy")]
    public int PVPBuy { get; set; }
    [XmlAttribute("ShopRefreshBuy")]
    public int ShopRefreshBuy { get; set; }
    [XmlAttribute("SpellPointBuy")]
    public int SpellPointBuy { get; set; }
    [XmlAttribute("EliteNum")]//精英副本次数
    public int EliteNum { get; set; }
    [XmlAttribute("GujiNum")]
    public int GujiNum { get; set; }
    [XmlAttribute("BoxNum")]
    public int BoxNum { get; set; }
    [XmlAttribute("FlowerNum")]
    public int FlowerNum { get; set; }
    [XmlAttribute("EggNum")]
    public int EggNum { get; set; }
    [XmlAttribute("LingZhen")]
    public int LingZhen { get; set; }
    [XmlAttribute("FriendNum")]
    public int FriendNum { get; set; }
    [XmlAttribute("BlackFriendNum")]
    public int BlackFriendNum { get; set; }
    [XmlAttribute("FriendGetEnergyNum")]
    public int FriendGetEnergyNum { get; set; }
    [XmlAttribute("BankExchangeNum")]
    public int BankExchangeNum { get; set; }
    [XmlAttribute("BankCriteGroupID")]
    public int BankCriteGroupID { get; set; }
    [XmlAttribute("PataRebirth")]
    public int PataRebirth { get; set; }
    [XmlAttribute("PataEarningsUp")]
    public int PataEarningsUp { get; set; }
    [XmlAttribute("ExpeditionNum")]
    public int ExpeditionNum { get; set; }
    [XmlAttribute("SkyMonsterNum")]
    public int SkyMonsterNum { get; set; }
    [XmlAttribute("SkyMonsterBuyNum")]
    public int SkyMonsterBuyNum { get; set; }
    [XmlAttribute("OpenBeastSkill")]
    public int OpenBeastSkill { get; set; }
    [XmlAttribute("SevenArenaNum")]
    public int SevenArenaNum { get; set; }

    [XmlAttribute("OpenFundingBuy")]
    public int OpenFundingBuy { get; set; }

    [XmlAttribute("GodMonsterNum")]
    public int GodMonsterNum { get; set; }
    [XmlAttribute("GodMonsterBuyNum")]
    public int GodMonsterBuyNum { get; set; }
}
