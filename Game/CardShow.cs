/*
 * Maps the reward-preview XML: a Root element holds CardShow entries, each keyed by its ShowType
 * attribute instead of a Key attribute, with the reward kept as the unparsed Reward string.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 奖励预览
/// </summary>
[XmlInclude(typeof(CardShow))]
[XmlRoot("Root")]
public class CardShowCollect : ViSealedXMLDataCollectBase<CardShow>
{
    public CardShowCollect()
    {
    }
    [XmlElement(ElementName = "CardShow")]
    public override List<CardShow> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}

[XmlType("CardShow")]
public class CardShow : ViSealedXMLDataKey
{
    public CardShow()
    {
    }

    /// <summary>
    /// 卡牌类型
    /// </summary>
    [XmlAttribute("ShowType")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
    /// <summary>
    /// 卡牌奖励
    /// </summary>
    [XmlAttribute("Reward")]
    public string Reward;
}
