/*
 * Maps the dominate-sky blessing table for XmlSerializer: repeated DominateSkyBlessingData
 * elements under Root, one record each, holding a level, stat values, a power value and a NeedNum
 * requirement.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(DominateSkyBlessingData))]
public class DominateSkyBlessingDataCollect : ViSealedXMLDataCollectBase<DominateSkyBlessingData>
{
    [XmlElement(ElementName = "DominateSkyBlessingData")]
    public override List<DominateSkyBlessingData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlTypeAttribute("DominateSkyBlessingData")]
public class DominateSkyBlessingData : ViSealedXMLDataKey
{
    [XmlAttributeAttribute("Level")]
    public int Level;

    /// <summary>
    /// ID is read into the inherited _key through the overridden Key; Level is a separate
    /// attribute.
    /// </summary>
    [XmlAttributeAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    [XmlAttributeAttribute("MaxHP")]
    public int MaxHP;

    /// <summary>
    /// A missing PhyAttack attribute leaves 0, as for any other missing int here.
    /// </summary>
    [XmlAttributeAttribute("PhyAttack")]
    public int PhyAttack = 0;

    [XmlAttributeAttribute("MasterPower")]
    public int MasterPower;

    [XmlAttributeAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttributeAttribute("PhyDefence")]
    public int PhyDefence;

    [XmlAttributeAttribute("MagDefence")]
    public int MagDefence;

    [XmlAttributeAttribute("NeedNum")]
    public int NeedNum;

}
