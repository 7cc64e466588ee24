/*
 * Maps an XML document rooted at Activity onto a list of Activity rows through XmlSerializer
 * attributes, one object per row element, with each XML attribute filling one field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

[XmlRoot("Activity")]
[XmlInclude(typeof(Activity))]
public class ActivityStructNewList:ViSealedXMLData
{
	/// <summary>
	/// There is no wrapper element, so each row child directly under the root becomes one list
	/// item. An attribute missing from a row leaves its field at 0 or null.
	/// </summary>
	[XmlElement(ElementName="row")]
	public List<Activity>
		ActivityList = new List<Activity>();
}
[XmlType("row")]
public class Activity
{
	[XmlAttribute("ID")]
	public int
		Id;
	[XmlAttribute("Name")]
	public string
		Name;
	[XmlAttribute("Pic")]
	public string
		Pic;
	[XmlAttribute("PicText")]
	public string
		PicText;
	[XmlAttribute("NeedTask")]
	public int
		NeedTask;
	[XmlAttribute("VIP")]
	public int
		Vip;
	[XmlAttribute("OpenDay")]
	public string
		OpenDay;
	[XmlAttribute("OpenTime")]
	public string
		OpenTime;
	[XmlAttribute("UIText1ID")]
	public int
		UIText1ID;
	[XmlAttribute("UIText2ID")]
	public int
		UIText2ID;
	[XmlAttribute("UIText3ID")]
	public int
		UIText3ID;
	[XmlAttribute("XiTong")]
	public int
			XiTong;
	[XmlAttribute("XiTongType")]
	public int
			XiTongType;
	[XmlAttribute("CoreReward")]
	public int
		CoreReward;
	[XmlAttribute("CommonReward")]
	public int
		CommonReward;
	[XmlAttribute("ShowReward")]
	public int
		ShowReward;
}
