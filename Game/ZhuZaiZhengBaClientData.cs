using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 主宰争霸客户端奖励显示
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(ZhuZaiZhengBaClientData))]
public class ZhuZaiZhengBaClientDataCollect : ViSealedXMLDataCollectBase<ZhuZaiZhengBaClientData>
{
    /// <summary>
    /// Parameterless constructor needed by XmlSerializer for the root element.
    /// </summary>
    public ZhuZaiZhengBaClientDataCollect()
    {
    }
    /// <summary>
    /// Each ZhuZaiZhengBaClientData child of Root becomes one list entry, backed by the base field
    /// _Datas.
    /// </summary>
    [XmlElement(ElementName = "ZhuZaiZhengBaClientData")]
    public override List<ZhuZaiZhengBaClientData> Datas
    {
        get { return _Datas; }
        set { _Datas = value; }
    }
}
/// <summary>
/// 主宰争霸客户端奖励显示
/// </summary>
[XmlType("ZhuZaiZhengBaClientData")]
public class ZhuZaiZhengBaClientData : ViSealedXMLDataKey
{
    public ZhuZaiZhengBaClientData()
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
    /// 条件内容
    /// </summary>
    [XmlAttribute("Condition")]
    public string Condition;
    /// <summary>
    /// 参数
    /// </summary>
    [XmlAttribute("Param")]
    public int Param;
    /// <summary>
    /// 设计文档备注
    /// </summary>
    [XmlAttribute("Note")]
    public string Note;
    /// <summary>
    /// UI上显示内容1
    /// </summary>
    [XmlAttribute("UIText1")]
    public string UIText1;
    /// <summary>
    /// UI上显示内容2
    /// </summary>
    [XmlAttribute("UIText2")]
    public string UIText2;
    /// <summary>
    /// 标题栏图标1
    /// </summary>
    [XmlAttribute("Title1Image1")]
    public string Title1Image1;
    /// <summary>
    /// 标题栏图标2
    /// </summary>
    [XmlAttribute("Title1Image2")]
    public string Title1Image2;
    /// <summary>
    /// 跳转功能
    /// </summary>
    [XmlAttribute("GoToUi")]
    public string GoToUi;
}
