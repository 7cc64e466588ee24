/*
 * Deserializes a Root element's SpaceHeroData children into a list, which stays empty rather than
 * null when none appear.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(SpaceHeroData))]
public class SpaceHeroDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "SpaceHeroData")]
	public List<SpaceHeroData> list = new List<SpaceHeroData>();
}
