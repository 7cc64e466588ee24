/*
 * Loads bank configuration from XML. Each BankData element, keyed by its Key attribute, holds a
 * BankLevel section and a BankCritRate section. The level section has rows of money and experience
 * per level, and the crit section has rows of five rate values. The section classes only wrap
 * arrays of child elements so the nested XML maps onto typed objects. Nothing here looks rows up
 * or checks their ranges.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 银行数据集合
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(BankDataStruct))]
public class BankDataStructCollect : ViSealedXMLDataCollectBase<BankDataStruct>
{
    [XmlElement(ElementName = "BankData")]
    public override List<BankDataStruct> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 银行数据定义
/// </summary>
[XmlType("BankDataStruct")]
public class BankDataStruct : ViSealedXMLDataKey
{
    /// <summary>
    /// Unlike the other records in these files, the key is read from an attribute named Key rather
    /// than ID.
    /// </summary>
    [XmlAttribute("Key")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }

    [XmlElement(ElementName = "BankLevel")]
    public BankLevelSection BankLevelDataSection;

    [XmlElement(ElementName = "BankCritRate")]
    public BankCritRateSection BankCritRateDataSection;
}


[XmlType("BankLevelSection")]
public class BankLevelSection
{
    [XmlElement(ElementName = "BankLevelData")]
    public BankLevel[] BankLevelDatas;
}

/// <summary>
/// 银行等级
/// </summary>
[XmlType("BankLevel")]
public class BankLevel
{
    /// <summary>
    /// The XML attribute names differ from the field names: BasicMoney fills Money and NeedExp
    /// fills Exp.
    /// </summary>
    [XmlAttribute("BankLevel")]
    public int Level;
    [XmlAttribute("BasicMoney")]
    public int Money;
    [XmlAttribute("NeedExp")]
    public int Exp;
}

[XmlType("BankCritRateSection")]
public class BankCritRateSection
{
    [XmlElement(ElementName = "BankCritRateData")]
    public BankCritRate[] BankCritRateDatas;
}

/// <summary>
/// 银行暴击率
/// </summary>
[XmlType("BankCritRate")]
public class BankCritRate
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("OneRate")]
    public int OneRate;
    [XmlAttribute("TwoRate")]
    public int TwoRate;
    [XmlAttribute("ThreeRate")]
    public int ThreeRate;
    [XmlAttribute("FourRate")]
    public int FourRate;
    [XmlAttribute("FiveRate")]
    public int FiveRate;
}
