/*
 * Maps the operating-activity XML: a Root element holds OperatingActivityData entries keyed by
 * their Key attribute. Each entry has up to four section elements: FirstCharge, KaiFuJiJin,
 * QuanMinFuLi and CeMaYangBian. Every section wraps an array of row objects whose fields all come
 * from attributes. No logic runs here; reading each value's meaning is left to callers.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

//运营活动
[XmlInclude(typeof(OperatingActivityData))]
[XmlRoot("Root")]
public class OperatingActivityDataCollect : ViSealedXMLDataCollectBase<OperatingActivityData>
{
    public OperatingActivityDataCollect()
    {
    }
    /// <summary>
    /// The OperatingActivityData elements sit directly under Root, with no container element.
    /// </summary>
    [XmlElement(ElementName = "OperatingActivityData")]
    public override List<OperatingActivityData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}

[XmlType("OperatingActivityData")]
public class OperatingActivityData : ViSealedXMLDataKey
{
    public OperatingActivityData() { }

    /// <summary>
    /// Any of the four sections may be absent from an entry, and the matching field then stays
    /// null.
    /// </summary>
    [XmlElement(ElementName = "FirstCharge")]
    public FirstChargeSection FirstChargeSection;
    [XmlElement(ElementName = "KaiFuJiJin")]
    public KaiFuJiJinSection KaiFuJiJinSection;
    [XmlElement(ElementName = "QuanMinFuLi")]
    public QuanMinFuLiSection QuanMinFuLiSection;
    [XmlElement(ElementName = "CeMaYangBian")]
    public CeMaYangBianSection CeMaYangBianSection;  

    [XmlAttribute("Key")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
}

//首充有礼

[XmlType("FirstChargeSection")]
public class FirstChargeSection
{
    /// <summary>
    /// Each ChargeData element inside FirstCharge becomes one row.
    /// </summary>
    [XmlElement(ElementName = "ChargeData")]
    public ChargeData[] ChargeDatas;
}

[XmlType("ChargeData")]
public class ChargeData
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("ChargeNum")]
    public int ChargeNum;
    [XmlAttribute("Reward")]
    public int Reward;
    /// <summary>
    /// XML attribute names are case-sensitive, so the source must spell this one in lowercase as
    /// once.
    /// </summary>
    [XmlAttribute("once")]
    public int once;
    [XmlAttribute("EveryDay")]
    public int EveryDay;
    [XmlAttribute("Cost")]
    public int Cost;
}

//开服基金

[XmlType("KaiFuJiJinSection")]
public class KaiFuJiJinSection
{
    /// <summary>
    /// Each KaiFuJiJinData element inside KaiFuJiJin becomes one row.
    /// </summary>
    [XmlElement(ElementName = "KaiFuJiJinData")]
    public KaiFuJiJinData[] KaiFuJiJinDatas;
}

/// <summary>
/// Condition is kept as an unparsed string next to the numeric Number, Param1 and Param2. The Item,
/// Num and Type attributes form two parallel numbered groups.
/// </summary>
[XmlType("KaiFuJiJinData")]
public class KaiFuJiJinData
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Condition")]
    public string Condition;
    [XmlAttribute("Number")]
    public int Number;
    [XmlAttribute("Param1")]
    public int Param1;
    [XmlAttribute("Param2")]
    public int Param2;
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
    [XmlAttribute("Uitext")]
    public int Uitext;
}

//全民福利

[XmlType("QuanMinFuLiSection")]
public class QuanMinFuLiSection
{
    /// <summary>
    /// Each QuanMinFuLiData element inside QuanMinFuLi becomes one row.
    /// </summary>
    [XmlElement(ElementName = "QuanMinFuLiData")]
    public QuanMinFuLiData[] QuanMinFuLiDatas;
}

/// <summary>
/// Has the same attribute set as KaiFuJiJinData, but it is a separate type, so a change to one does
/// not carry over to the other.
/// </summary>
[XmlType("QuanMinFuLiData")]
public class QuanMinFuLiData
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Condition")]
    public string Condition;
    [XmlAttribute("Number")]
    public int Number;
    [XmlAttribute("Param1")]
    public int Param1;
    [XmlAttribute("Param2")]
    public int Param2;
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
    [XmlAttribute("Uitext")]
    public int Uitext;
}

//测码样板
[XmlType("CeMaYangBianSection")]
public class CeMaYangBianSection {
    /// <summary>
    /// The element name CeMaYangBianData is fixed here, so its rows are read even though
    /// CeMaYangBianData carries no XmlType attribute.
    /// </summary>
    [XmlElement(ElementName = "CeMaYangBianData")]
    public CeMaYangBianData[] CeMaYangBianDatas;
}

/// <summary>
/// Unlike the other row types, it has a Note and a Progress attribute, takes only Param1, and has
/// no Param2 or Uitext.
/// </summary>
public class CeMaYangBianData {
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("Condition")]
    public string Condition;  
    [XmlAttribute("Number")]
    public int Number;
    [XmlAttribute("Param1")]
    public int Param1;    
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
    [XmlAttribute("Progress")]
    public int Progress;
}
