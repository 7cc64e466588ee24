/*
 * Deserializes the expedition configuration. The Root holds ExpeditionData records, each keyed by
 * its Key attribute and split into six sections: gates, gate random events, boxes, box events,
 * dialogue and completion. Each section wraps an array of flat, attribute-only rows kept in file
 * order, with no lookup by ID built here, and none of these types carries logic.
 */
using System.Xml.Serialization;

//远征的总配置数据
[XmlRoot("Root")]
[XmlInclude(typeof(ExpeditionData))]
public class ExpeditionDataCollect : ViSealedXMLDataCollectBase<ExpeditionData>
{
    [XmlElement(ElementName = "ExpeditionData")]
    public override System.Collections.Generic.List<ExpeditionData> Datas { get { return _Datas; } set { _Datas = value; } }
}

/// <summary>
/// 远征的配置数据
/// </summary>
[XmlType("ExpeditionData")]
public class ExpeditionData : ViSealedXMLDataKey
{
    [XmlAttribute("Key")] public override int Key { get { return _key; } set { _key=value; } }
    /// <summary>
    /// Any of the six section elements may be absent from the XML; the serializer then leaves that
    /// field null.
    /// </summary>
    [XmlElement(ElementName = "ExpeditionGate")] public ExpeditionGateSection ExpeditionGateSection;
    [XmlElement(ElementName = "ExpeditionGateEvent")] public ExpeditionGateEventSection ExpeditionGateEventSection;
    [XmlElement(ElementName = "ExpeditionBox")] public ExpeditionBoxSection ExpeditionBoxSection;
    [XmlElement(ElementName = "ExpeditionBoxEvent")] public ExpeditionBoxEventSection ExpeditionBoxEventSection;
    [XmlElement(ElementName = "ExpeditionDialogue")] public ExpeditionDialogueSection ExpeditionDialogueSection;
    [XmlElement(ElementName = "ExpeditionComplete")] public ExpeditionCompleteSection ExpeditionCompleteSection;
}

/// <summary>
/// 所有关卡信息
/// </summary>
[XmlType("ExpeditionGate")]
public class ExpeditionGateSection
{
    /// <summary>
    /// Rows keep their file order; finding a gate by ID means scanning this array.
    /// </summary>
    [XmlElement(ElementName = "ExpeditionGateData")] public ExpeditionGateData[] ExpeditionGateDatas;
}

/// <summary>
/// 所有关卡随机信息
/// </summary>
[XmlType("ExpeditionGateEvent")]
public class ExpeditionGateEventSection
{
    [XmlElement(ElementName = "ExpeditionGateEventData")] public ExpeditionGateEventData[] ExpeditionGateEventDatas;
}

/// <summary>
/// 所有宝箱信息
/// </summary>
[XmlType("ExpeditionBox")]
public class ExpeditionBoxSection
{
    [XmlElement(ElementName = "ExpeditionBoxData")] public ExpeditionBoxData[] ExpeditionBoxDatas;
}

/// <summary>
/// 所有宝箱随机信息
/// </summary>
[XmlType("ExpeditionBoxEvent")]
public class ExpeditionBoxEventSection
{
    [XmlElement(ElementName = "ExpeditionBoxEventData")] public ExpeditionBoxEventData[] ExpeditionBoxEventDatas;
}

/// <summary>
/// 所有对话信息
/// </summary>
[XmlType("ExpeditionDialogue")]
public class ExpeditionDialogueSection
{
    [XmlElement(ElementName = "ExpeditionDialogueData")] public ExpeditionDialogueData[] ExpeditionDialogueDatas;
}

/// <summary>
/// 所有完成信息
/// </summary>
[XmlType("ExpeditionComplete")]
public class ExpeditionCompleteSection
{
    [XmlElement(ElementName = "ExpeditionCompleteData")] public ExpeditionCompleteData[] ExpeditionCompleteDatas;
}

/// <summary>
/// 关卡信息
/// </summary>
[XmlType("ExpeditionGateData")]
public class ExpeditionGateData
{
    [XmlAttribute("ID")] public int ID;
    [XmlAttribute("JumpCost")] public int JumpCost;
    /// <summary>
    /// Read as a float, unlike the integer fields beside it, so the XML value may carry a fraction.
    /// </summary>
    [XmlAttribute("PowerMax")] public float PowerMax;
    /// <summary>
    /// Kept as the raw attribute string, with no parsing or splitting done here.
    /// </summary>
    [XmlAttribute("RewardID")] public string RewardID;
}

/// <summary>
/// 关卡随机信息
/// </summary>
[XmlType("ExpeditionGateEventData")]
public class ExpeditionGateEventData
{
    [XmlAttribute("ID")] public int ID;
    /// <summary>
    /// The four pool columns are separate integer fields, all read from the same row.
    /// </summary>
    [XmlAttribute("EasyPool")] public int EasyPool;
    [XmlAttribute("NormalPool")] public int NormalPool;
    [XmlAttribute("HardPool")] public int HardPool;
    [XmlAttribute("HellPool")] public int HellPool;
    /// <summary>
    /// Sixteen separate percentage columns, Vip0Percent through Vip15Percent, each its own field;
    /// supporting one more column means adding both a field and its XmlAttribute binding.
    /// </summary>
    [XmlAttribute("Vip0Percent")] public int Vip0Percent;
    [XmlAttribute("Vip1Percent")] public int Vip1Percent;
    [XmlAttribute("Vip2Percent")] public int Vip2Percent;
    [XmlAttribute("Vip3Percent")] public int Vip3Percent;
    [XmlAttribute("Vip4Percent")] public int Vip4Percent;
    [XmlAttribute("Vip5Percent")] public int Vip5Percent;
    [XmlAttribute("Vip6Percent")] public int Vip6Percent;
    [XmlAttribute("Vip7Percent")] public int Vip7Percent;
    [XmlAttribute("Vip8Percent")] public int Vip8Percent;
    [XmlAttribute("Vip9Percent")] public int Vip9Percent;
    [XmlAttribute("Vip10Percent")] public int Vip10Percent;
    [XmlAttribute("Vip11Percent")] public int Vip11Percent;
    [XmlAttribute("Vip12Percent")] public int Vip12Percent;
    [XmlAttribute("Vip13Percent")] public int Vip13Percent;
    [XmlAttribute("Vip14Percent")] public int Vip14Percent;
    [XmlAttribute("Vip15Percent")] public int Vip15Percent;
}

/// <summary>
/// 宝箱信息
/// </summary>
[XmlType("ExpeditionBoxData")]
public class ExpeditionBoxData
{
    [XmlAttribute("ID")] public int ID;
    [XmlAttribute("Cost")] public int Cost;
    /// <summary>
    /// Unlike the integer ItemIcon, the reward reference is stored as an unparsed string.
    /// </summary>
    [XmlAttribute("RewardID")] public string RewardID;
    [XmlAttribute("ItemIcon")] public int ItemIcon;
}

/// <summary>
/// 神秘宝箱信息
/// </summary>
[XmlType("ExpeditionBoxEventData")]
public class ExpeditionBoxEventData
{
    [XmlAttribute("ID")] public int ID;
    /// <summary>
    /// Each mystical-box row pairs one PoolType with one MysticalBox string.
    /// </summary>
    [XmlAttribute("PoolType")] public int PoolType;
    /// <summary>
    /// Stored exactly as written in the XML; any list inside it is not split here.
    /// </summary>
    [XmlAttribute("MysticalBox")] public string MysticalBox;
}

/// <summary>
/// 对话信息
/// </summary>
[XmlType("ExpeditionDialogueData")]
public class ExpeditionDialogueData
{
    [XmlAttribute("ID")] public int ID;
    [XmlAttribute("HeroID")] public int HeroID;
    /// <summary>
    /// Dialogue text is stored as given, one line per row, alongside the hero it belongs to.
    /// </summary>
    [XmlAttribute("Talk")] public string Talk;
}

/// <summary>
/// 完成信息
/// </summary>
[XmlType("ExpeditionCompleteData")]
public class ExpeditionCompleteData
{
    [XmlAttribute("ID")] public int ID;
    /// <summary>
    /// Every completion value is an integer attribute; a missing attribute deserializes as 0.
    /// </summary>
    [XmlAttribute("RewardType")] public int RewardType;
    [XmlAttribute("RewardNum")] public int RewardNum;
    [XmlAttribute("UpgradeReward")] public int UpgradeReward;
    [XmlAttribute("UpgradeExp")] public int UpgradeExp;
}
