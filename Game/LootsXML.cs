/*
 * Holds loot tables read from XML: each LootsData row has a string Type, DropNum entries pairing a
 * count with a rate, and Loot entries giving item type, item ID, quantity and rate.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(LootsData))]
public class LootsDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "LootsData")]
    public List<LootsData> list = new List<LootsData>();
}

[XmlType("LootsData")]
public class LootsData : ViSealedXMLData2
{
    [XmlAttribute("Type")]
    public string Type;
    [XmlElement(ElementName = "DropNum")]
    public List<DropNum> DropNums;
    /// <summary>
    /// Each Loot carries its own Rate, kept apart from the DropNum rates; these types only hold the
    /// parsed values.
    /// </summary>
    [XmlElement(ElementName = "Loot")]
    public List<Loot> Loots;
}

[XmlType("DropNum")]
public class DropNum
{
    [XmlAttribute("Num")]
    public int Num;
    [XmlAttribute("Rate")]
    public int Rate;
}

[XmlType("Loot")]
public class Loot
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("ItemID")]
    public int ItemID;
    [XmlAttribute("Num")]
    public int Num;
    [XmlAttribute("Rate")]
    public int Rate;
}
