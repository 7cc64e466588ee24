/*
 * Holds notice rows read from XML: a type, the message text, and integer timing values for
 * interval, display count, delay and residence time, whose units this code does not fix.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(NoticeData))]
public class NoticeDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "NoticeData")]
    public List<NoticeData> list = new List<NoticeData>();

}

[XmlType("NoticeData")]
public class NoticeData : ViSealedXMLData2
{
	[XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Text")]
    public string Text;//消息文字

    [XmlAttribute("TimeLimit")]
    public int TimeLimit;//时间间隔

    [XmlAttribute("Times")]
    public int Times;//显示次数

    [XmlAttribute("DelayTime")]
    public int DelayTime;//延迟时间

    [XmlAttribute("ResidenceTime")]
    public int ResidenceTime;//动画存留时间
}
