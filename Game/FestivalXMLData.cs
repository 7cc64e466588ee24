/*
 * Declares XML-serializable row and table types for activity, arena and guide data.
 * System.Xml.Serialization maps each public field to an XML attribute or element with exactly the
 * name given, and each list to repeated child elements. Table classes name their root element and
 * include their row type, so <Root><CrazyDiamondData .../></Root> fills
 * CrazyDiamondDatas.DataList. Rows nest FestivalData to Step, and GuideStep to GuideNoteData to
 * Opreation. XML names are case-sensitive, so root names such as "Root", "root" and
 * "GuideStepRoot" must match the files exactly.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using HayUtil;

#region ActivityFestivalType

/// <summary>
/// Each &lt;Step&gt; child element becomes one Steps entry; the element is named "Step" while the
/// class is named Steps.
/// </summary>
[XmlType("FestivalData")]
public class FestivalData : ViSealedXMLData2
{
    [XmlAttribute("Type")] public int Type;

    [XmlAttribute("Name")] public string Name;

    [XmlAttribute("Note")] public string Note;

    [XmlAttribute("Weight")]
    public int Weight;

    [XmlAttribute("Tag")]
    public string Tag;

    [XmlElement(ElementName = "Step")] public List<Steps> Steps;
}

[XmlType("Step")]
public class Steps
{
    [XmlAttribute("ID")]
    public int ID;

    [XmlAttribute("Step")]
    public int Step; //圆环进度

    [XmlAttribute("RewardID")]
    public int RewardID;

    [XmlAttribute("Day")]
    public int Day;
}
#endregion

#region ActivityQuanMinChongJi
/// <summary>
/// Reads a document whose root is "Root" with repeated QuanMinChongJiData elements.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(QuanMinChongJiData))]
public class QuanMinChongJiDataTable : ViSealedXMLData
{
    [XmlElement(ElementName = "QuanMinChongJiData")]
    public List<QuanMinChongJiData> DataList = new List<QuanMinChongJiData>();
}

[XmlType("QuanMinChongJiData")]
public class QuanMinChongJiData
{
    [XmlAttribute("ID")]
    public int ID;

    [XmlAttribute("NeedSum")]
    public int NeedSum;

    [XmlAttribute("NeedLevel")]
    public int NeedLevel;

    [XmlAttribute("Reward")]
    public int Reward;
}
#endregion

#region ActivityHFSelf
/// <summary>
/// Root is lowercase "root", unlike the "Root" tables, so a file starting with &lt;Root&gt; does
/// not match. The XmlElement attribute sits on the overridden Datas property, which stores into the
/// base's _Datas.
/// </summary>
[XmlRoot("root")]
[XmlInclude(typeof(FestivalSelf))]
public class FestivalSelfDataCollect : ViSealedXMLDataCollectBase<FestivalSelf>
{
    [XmlElement(ElementName = "FestivalSelfData")]
    public override List<FestivalSelf> Datas
    {
        get { return _Datas; }

        set { _Datas = value; }
    }
}

[XmlType("FestivalSelfData")]
public class FestivalSelf : ViSealedXMLDataKey
{
    /// <summary>
    /// The XML "ID" attribute fills the base key through _key, so ID serves as the row's key.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Condition")]
    public int Condition;

    [XmlAttribute("RewardID")]
    public int RewardID;

    [XmlAttribute("Name")]
    public string Name;

    [XmlAttribute("Name1")]
    public string Name1;

    [XmlAttribute("Tag")]
    public string Tag;
}
#endregion

#region GuideUI

/// <summary>
/// Root element is "GuideStepRoot", and each GuideStep child holds its own list of GuideNoteData.
/// </summary>
[XmlRoot("GuideStepRoot")]
[XmlInclude(typeof(GuideStep))]
public class GuideSteps  : ViSealedXMLData
{
    [XmlElement(ElementName = "GuideStep")] public List<GuideStep> DataList = new List<GuideStep>();
}


[XmlType("GuideStep")]
public class GuideStep:ViSealedXMLData2
{
    /// <summary>
    /// 注释
    /// </summary>
    [XmlAttribute("Note")]
    public string Note;
    /// <summary>
    /// Filled from &lt;GuideNoteData&gt; children of the step.
    /// </summary>
    [XmlElement(ElementName = "GuideNoteData")]
    public List<GuideNoteData> StepData;
   
}

[XmlType("GuideNoteData")]
public class GuideNoteData:ViSealedXMLData2
{
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("TriggerCondition")]
    public string TriggerCondition;
    [XmlAttribute("NextNode")]
    public int NextNode;

    /// <summary>
    /// Element names are matched exactly as written, so the XML must use the spelling "Opreation".
    /// </summary>
    [XmlElement("Opreation")]
    public List<Opreation> detail;

}
[XmlType("Opreation")]
public class Opreation:ViSealedXMLData2
{

    [XmlAttribute("Type")]
    public string Type;
    [XmlAttribute("DelayTime")]
    public int DelayTime;
    [XmlAttribute("Value")]
    public string Value;
    /// <summary>
    /// Attribute names such as PostionByGO and PostionOffsetX are also matched exactly as spelled
    /// here.
    /// </summary>
    [XmlAttribute("PostionByGO")]
    public string PostionByGO;
    [XmlAttribute("PostionOffsetX")]
    public int PostionOffsetX;
    [XmlAttribute("PostionOffsetY")]
    public int PostionOffsetY;
    [XmlAttribute("Direction")]
    public string Direction;
    [XmlAttribute("MovePostionX")]
    public int MovePostionX;
    [XmlAttribute("MovePostionY")]
    public int MovePostionY;
    /// <summary>
    /// Scale and offset fields are ints, so a value like "1.5" makes deserialization fail.
    /// </summary>
    [XmlAttribute("ScaleX")]
    public int ScaleX;
    [XmlAttribute("ScaleY")]
    public int ScaleY;


}
#endregion

#region ArenaRewardXMLData

/// <summary>
/// A "Root" document of ArenaRewardData rows, each pairing a Score with a reward and a Rank with a
/// reward.
/// </summary>
[XmlInclude(typeof(ArenaRewardData))]
[XmlRoot("Root")]
public class ArenaRewardDatas : ViSealedXMLData
{
    [XmlElement(ElementName = "ArenaRewardData")]
    public List<ArenaRewardData> DataList = new List<ArenaRewardData>();
}


[XmlType("ArenaRewardData")]
public class ArenaRewardData : ViSealedXMLData2
{
    [XmlAttribute("Score")]
    public int Score;

    [XmlAttribute("ScoreReward")]
    public int ScoreReward;

    [XmlAttribute("Rank")]
    public int Rank;

    [XmlAttribute("RankReward")]
    public int RankReward;
}
#endregion

#region CrazyDiamondXMLData

/// <summary>
/// A "Root" document of CrazyDiamondData rows.
/// </summary>
[XmlInclude(typeof(CrazyDiamondData))]
[XmlRoot("Root")]
public class CrazyDiamondDatas : ViSealedXMLData
{
    [XmlElement(ElementName = "CrazyDiamondData")]
    public List<CrazyDiamondData> DataList = new List<CrazyDiamondData>();
}


[XmlType("CrazyDiamondData")]
public class CrazyDiamondData : ViSealedXMLData2
{
    /// <summary>
    /// String
    /// </summary>
    [XmlAttribute("Note")]
    public string Note;

    /// <summary>
    /// Items are stored as three numbered Item, Num and Type slots; a fourth would need new fields.
    /// </summary>
    [XmlAttribute("Item1")]
    public int Item1;

    [XmlAttribute("Num1")]
    public int Num1;

    [XmlAttribute("Type1")]
    public int Type1;

    [XmlAttribute("Item2")]
    public int Item2;

    [XmlAttribute("Num2")]
    public int Num2;

    [XmlAttribute("Type2")]
    public int Type2;

    [XmlAttribute("Item3")]
    public int Item3;

    [XmlAttribute("Num3")]
    public int Num3;

    [XmlAttribute("Type3")]
    public int Type3;

    [XmlAttribute("Progress")]
    public int Progress;

    [XmlAttribute("TaskType")]
    public int TaskType;
}
#endregion

#region SumActivityClientTypeXMLData

/// <summary>
/// A "Root" document of SumActivityClientData rows.
/// </summary>
[XmlInclude(typeof(SumActivityClientData))]
[XmlRoot("Root")]
public class SumActivityClientTypes : ViSealedXMLData
{
    [XmlElement(ElementName = "SumActivityClientData")]
    public List<SumActivityClientData> DataList = new List<SumActivityClientData>();
}


[XmlType("SumActivityClientData")]
public class SumActivityClientData : ViSealedXMLData2
{
    /// <summary>
    /// String
    /// </summary>
    [XmlAttribute("Condition")]
    public string Condition;

    /// <summary>
    /// Param is an int beside the string Condition, so XML values for it must be whole numbers.
    /// </summary>
    [XmlAttribute("Param")]
    public int Param;

    /// <summary>
    /// String
    /// </summary>
    [XmlAttribute("UIText")]
    public string UIText;

    /// <summary>
    /// String
    /// </summary>
    [XmlAttribute("ButtonFail")]
    public string ButtonFail;

    /// <summary>
    /// String
    /// </summary>
    [XmlAttribute("ButtonAble")]
    public string ButtonAble;
}
#endregion

#region TomorrowRewardXMLData

/// <summary>
/// A "Root" document of TomorrowRewardData rows.
/// </summary>
[XmlInclude(typeof(TomorrowRewardData))]
[XmlRoot("Root")]
public class TomorrowRewardDatas : ViSealedXMLData
{
    [XmlElement(ElementName = "TomorrowRewardData")]
    public List<TomorrowRewardData> DataList = new List<TomorrowRewardData>();
}


[XmlType("TomorrowRewardData")]
public class TomorrowRewardData : ViSealedXMLData2
{
    [XmlAttribute("Image")]
    public string Image;

    /// <summary>
    /// Three fixed slots, each made of an Item, ItemType and ItemNum triple.
    /// </summary>
    [XmlAttribute("Item1")]
    public int Item1;

    [XmlAttribute("ItemType1")]
    public int ItemType1;

    [XmlAttribute("ItemNum1")]
    public int ItemNum1;

    [XmlAttribute("Item2")]
    public int Item2;

    [XmlAttribute("ItemType2")]
    public int ItemType2;

    [XmlAttribute("ItemNum2")]
    public int ItemNum2;

    [XmlAttribute("Item3")]
    public int Item3;

    [XmlAttribute("ItemType3")]
    public int ItemType3;

    [XmlAttribute("ItemNum3")]
    public int ItemNum3;
}
#endregion
