using System;
using System.Xml.Serialization;
using System.Xml;

/// <summary>
/// 充值数据
/// </summary>
[XmlType("PayData")]
public class PayData : ViSealedXMLDataKey
{
    public PayData()
    {
    }

    /// <summary>
    /// ID
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
    /// <summary>
    /// 名称
    /// </summary>
    [XmlAttribute("Name")]
    public string Name;
    /// <summary>
    /// 图标名称
    /// </summary>
    [XmlAttribute("Icon")]
    public string Icon;
    /// <summary>
    /// 标签图标名称
    /// </summary>
    [XmlAttribute("LableIcon")]
    public string LableIcon;
    /// <summary>
    /// 充值类型
    /// </summary>
    [XmlAttribute("Type")]
    public int Type;
    /// <summary>
    /// 花费金额
    /// </summary>
    [XmlAttribute("PayMoney")]
    public float PayMoney;
    /// <summary>
    /// 获得贵族经验
    /// </summary>
    [XmlAttribute("VipPoint")]
    public int VipPoint;
    /// <summary>
    /// 出售价值
    /// </summary>
    [XmlAttribute("SellValue")]
    public int SellValue;
    /// <summary>
    /// 首次赠送价值
    /// </summary>
    [XmlAttribute("FirstGiftValue")]
    public int FirstGiftValue;
    /// <summary>
    /// 不是首次赠送价值
    /// </summary>
    [XmlAttribute("NormalGiftValue")]
    public int NormalGiftValue;
    /// <summary>
    /// 每日充值现实天数
    /// </summary>
    [XmlAttribute("DayNum")]
    public int DayNum;
    /// <summary>
    /// 是否有红包奖励
    /// </summary>
    [XmlAttribute("RedPacket")]
    public int RedPacket;
    /// <summary>
    /// 红包奖励类型
    /// </summary>
    [XmlAttribute("RedPacketType")]
    public int RedPacketType;
}
