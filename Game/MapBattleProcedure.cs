/*
 * Reads the battle table, where each BattleData record describes one battle by name, type, unlock
 * and space references, chapter, sequence and power requirement. BattleDataCollect adds
 * GetDataByID for looking up a record.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(BattleData))]
public class BattleDataCollect : ViSealedXMLDataCollectBase<BattleData>
{
    [XmlElement(ElementName = "BattleData")]
    public override List<BattleData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }

	/// <summary>
	/// Scans Datas linearly, comparing each entry's ID with the argument. It returns the first
	/// match, or null when nothing matches or Datas is empty, and its cost grows with the table
	/// size on every call.
	/// </summary>
	public BattleData GetDataByID(int ID)
	{
		for (int i = 0; i < Datas.Count; i++)
		{
			if (Datas[i].ID == ID)
			{
				return Datas[i];
			}
		}

		return null;
	}
}

[XmlType("BattleData")]
public class BattleData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Name")]
    public string Name;

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("Type")]
    public int Type;

    /// <summary>
    /// OpenTask, OpenID, SpaceDataID and ChapterID are kept as raw strings and are not parsed in
    /// this class.
    /// </summary>
    [XmlAttribute("OpenTask")]
    public string OpenTask;

    [XmlAttribute("OpenID")]
    public string OpenID;

    [XmlAttribute("SpaceDataID")]
    public string SpaceDataID;

    [XmlAttribute("NoteID")]
    public string NoteID;

    [XmlAttribute("NoteID2")]
    public string NoteID2;

    [XmlAttribute("Icon")]
    public string Icon;
    
    [XmlAttribute("IconName")]
    public string IconName;

    [XmlAttribute("ChapterID")]
    public string ChapterID;

    [XmlAttribute("Sequence")]
    public int Sequence;

    [XmlAttribute("NumberLimit")]
    public string NumberLimit;

	[XmlAttribute("FormationCondition")]
	public int FormationCondition;

	[XmlAttribute("BattleDrop")]
	public int BattleDrop;

    [XmlAttribute("NeedPower")]
    public int NeedPower;
}
