/*
 * Reads a tax table under Root. Each TaxData element holds row children, and each row pairs an int
 * Num with a float read from attribute K into Key.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

#region Tax
[XmlRoot("Root")]
[XmlInclude(typeof(TaxData))]
public class TaxDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "TaxData")]
    public List<TaxData>
        list = new List<TaxData>();
}
[XmlType("TaxData")]
public class TaxData : ViSealedXMLData2
{
    [XmlElement(ElementName = "row")]
    public List<Row> Rows;
}

[XmlType("row")]
public class Row
{
    [XmlAttribute("Num")]
    public int Num;

    [XmlAttribute("K")]
    public float Key;
}

#endregion
