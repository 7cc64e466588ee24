using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 猎魔数据
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(HunterData))]
public class HunterDataCollect : ViSealedXMLDataCollectBase<HunterData>
{
    public HunterDataCollect()
    {
    }
    [XmlElement(ElementName = "HunterData")]
    public override List<HunterData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}

/// <summary>
/// 猎魔数据
/// </summary>
[XmlType("HunterData")]
public class HunterData : ViSealedXMLDataKey
{
    public HunterData() { }

    /// <summary>
    /// Optional sections; each stays null when its element is missing.
    /// </summary>
    [XmlElement(ElementName = "HunterReward")]
    public HunterRewardSection HunterRewardSection;

    [XmlElement(ElementName = "HunterCampaign")]
    public HunterCampaignSection HunterCampaignSection;

    /// <summary>
    /// Keyed by a "Key" attribute.
    /// </summary>
    [XmlAttribute("Key")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }

}


[XmlType("HunterRewardSection")]
public class HunterRewardSection
{
    /// <summary>
    /// Filled from HunterRewardData elements; the array stays null if there are none.
    /// </summary>
    [XmlElement(ElementName = "HunterRewardData")]
    public HunterReward[] HunterRewardDatas;
}

[XmlType("HunterReward")]
public class HunterReward
{
    /// <summary>
    /// 层ID
    /// </summary>
    [XmlAttribute("ID")]
    public int ID;
    /// <summary>
    /// 层数
    /// </summary>
    [XmlAttribute("GateNum")]
    public int GateNum;
    /// <summary>
    /// 奖励
    /// </summary>
    [XmlAttribute("Reward")]
    public int Reward;
}

[XmlType("HunterCampaignSection")]
public class HunterCampaignSection
{
    /// <summary>
    /// Filled from HunterCampaignData elements in document order.
    /// </summary>
    [XmlElement(ElementName = "HunterCampaignData")]
    public HunterCampaign[] HunterCampaignDatas;
}
[XmlType("HunterCampaign")]
public class HunterCampaign
{
    /// <summary>
    /// 挑战对象ID
    /// </summary>
    [XmlAttribute("ID")]
    public int ID;
    /// <summary>
    /// 挑战场景ID
    /// </summary>
    [XmlAttribute("SpaceID")]
    public int SpaceID;
    /// <summary>
    /// BossID
    /// </summary>
    [XmlAttribute("BossID")]
    public int BossID;
    /// <summary>
    /// 初次挑战奖励
    /// </summary>
    [XmlAttribute("FirstReward")]
    public int FirstReward;
    /// <summary>
    /// 挑战奖励
    /// </summary>
    [XmlAttribute("Reward")]
    public int Reward;
    /// <summary>
    /// 挑战名称
    /// </summary>
    [XmlAttribute("CampaignName")]
    public int CampaignName;
    /// <summary>
    /// 挑战所需战力
    /// </summary>
    [XmlAttribute("NeedPower")]
    public int NeedPower;
    /// <summary>
    /// Boss技能
    /// </summary>
    [XmlAttribute("BossSkill")]
    public string BossSkill;
    /// <summary>
    /// Boss弱点
    /// </summary>
    [XmlAttribute("BossWeakness")]
    public string BossWeakness;
    /// <summary>
    /// 挑战背景图片
    /// </summary>
    [XmlAttribute("BGpricture")]
    public string BGpricture;
    /// <summary>
    /// 模特X坐标
    /// </summary>
    [XmlAttribute("Xsite")]
    public int Xsite;
    /// <summary>
    /// 模特Y坐标
    /// </summary>
    [XmlAttribute("Ysite")]
    public int Ysite;
    /// <summary>
    /// 头像X坐标
    /// </summary>
    [XmlAttribute("Xface")]
    public int Xface;
    /// <summary>
    /// 头像Y坐标
    /// </summary>
    [XmlAttribute("Yface")]
    public int Yface;
    /// <summary>
    /// 模型缩放
    /// </summary>
    [XmlAttribute("Size")]
    public int Size;
    /// <summary>
    /// Boss元素
    /// </summary>
    [XmlAttribute("ElementType")]
    public int ElementType;
    /// <summary>
    /// 挑战次数
    /// </summary>
    [XmlAttribute("ChallengeNum")]
    public int ChallengeNum;
}
