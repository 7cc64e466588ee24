/*
 * Reads the benefits table. Each Benefits record, keyed by HeroID, pairs an icon and localized IDs
 * with a named property and the amount added to it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(Benefits))]
public class BenefitCollect : ViSealedXMLDataCollectBase<Benefits>
{
    /// <summary>
    /// Items are read from Benefit elements under Root. The XML must use this element name, not the
    /// class's MainControlerBenefits type name.
    /// </summary>
    [XmlElement(ElementName = "Benefit")]
    public override List<Benefits> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("MainControlerBenefits")]
public class Benefits : ViSealedXMLDataKey
{
    [XmlAttribute("HeroID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

	[XmlAttribute("Icon")] 
    public string Icon;
    
    [XmlAttribute("LocalID")]
	public int LocalID;

	[XmlAttribute("PropertyName")]
	public string PropertyName;

	[XmlAttribute("AddValue")]
	public int AddValue;
    [XmlAttribute("PropertyLocalID")]
    public int PropertyLocalID;
}
