/*
 * Root XML container: every ChapterData child element of Root deserializes into one entry of list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(MissionData))]
public class ChapterDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "ChapterData")]
    public List<ChapterData> list = new List<ChapterData>();
}
