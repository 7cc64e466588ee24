/*
 * Maps Root to a list of FunctionViewData rows keyed by their ID attribute. Each row holds display
 * strings for icons and names, plus integer task, reward and note references.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(FunctionViewData))]
public class FunctionViewDataCollect : ViSealedXMLDataCollectBase<FunctionViewData>
{
     [XmlElement(ElementName = "FunctionViewData")]
     override public List<FunctionViewData> Datas
     {
         get { return this._Datas; }
         set { this._Datas = value; }
     }
}


[XmlType("FunctionViewData")]
public class FunctionViewData : ViSealedXMLDataKey
{
    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("RollToken")]
    public int RollToken;

    [XmlAttribute("IconName")]
    public string IconName;

    [XmlAttribute("NeedTask")]
    public int NeedTask;

	[XmlAttribute("FunctionReward")]
	public int FunctionReward;

    [XmlAttribute("RewardIcon")]
    public string RewardIcon;

    /// <summary>
    /// NextIcon and NextName are plain strings kept apart from IconName. A row that omits them
    /// leaves them null, not empty.
    /// </summary>
    [XmlAttribute("NextIcon")]
    public string NextIcon;

    [XmlAttribute("NextName")]
    public string NextName;
    [XmlAttribute("FunctionNote")]
    public int FunctionNote;

	/// <summary>
	/// The key is bound to the ID attribute and stored in the inherited _key field.
	/// </summary>
	[XmlAttribute("ID")]
	override public int Key
	{
		get { return this._key; }
		set { this._key = value; }
	}
}
