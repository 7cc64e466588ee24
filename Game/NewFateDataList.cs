/*
 * Binds a lowercase "root" element whose FateData children deserialize into the keyed list of
 * NewFateData records.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("root")]
[XmlInclude(typeof(NewFateData))]
public class NewFateDataList : ViSealedXMLDataCollectBase<NewFateData>
{
    [XmlElement(ElementName = "FateData")]
    public override System.Collections.Generic.List<NewFateData> Datas { get { return _Datas; } set { _Datas = value; } }
}
