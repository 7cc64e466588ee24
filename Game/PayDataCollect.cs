/*
 * Reads a Root element whose PayData child elements fill the Datas list, with each entry keyed by
 * the ID attribute that PayData declares.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 充值数据集合
/// </summary>
[XmlInclude(typeof(PayData))]
[XmlRoot("Root")]
public class PayDataCollect : ViSealedXMLDataCollectBase<PayData>
{
    public PayDataCollect()
    {
    }
    /// <summary>
    /// The PayData elements appear directly under Root, with no container element.
    /// </summary>
    [XmlElement(ElementName = "PayData")]
    public override List<PayData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}
