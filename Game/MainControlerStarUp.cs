/*
 * Reads the star-up table. Each StarUp record, keyed by ID, gives a star count, the pieces and
 * evolve material needed, a rank, and cost, rate and power values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(Benefits))]
public class StarUpCollect : ViSealedXMLDataCollectBase<StarUp>
{
	[XmlElement(ElementName = "StarUpData")]
    public override List<StarUp> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("StarUpData")]
public class StarUp : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

	[XmlAttribute("Note")] 
    public string Note;

	[XmlAttribute("StarNum")] 
    public int StarNum;

	[XmlAttribute("NeedPiece")] 
    public int NeedPiece;

	[XmlAttribute("EvolveMaterial")] 
    public int EvolveMaterial;

	[XmlAttribute("EvolveNum")] 
    public int EvolveNum;

	[XmlAttribute("Rank")] 
    public int Rank;

    [XmlAttribute("StarUpPro")]
    public int StarUpPro;

    [XmlAttribute("UpCost")]
    public int UpCost;

    /// <summary>
    /// The XML attribute is UpRate, but it lands in the DominateRate field, so code reading the up
    /// rate must use DominateRate.
    /// </summary>
    [XmlAttribute("UpRate")]
    public int DominateRate;

    [XmlAttribute("BasicPower")]
    public int BasicPower;
}
