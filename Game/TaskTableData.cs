/*
 * Reads the task table, where each TaskTableData record, keyed by ID, gives a task's text IDs,
 * chapter and turn ordering, type, level limit, guide, condition with three parameters, drop, next
 * task and UI settings. Many references, such as NextTask and DropID, are kept as raw strings and
 * are not parsed here.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot("Root"), XmlInclude(typeof(TaskTableData))]
public class TaskTableDataCollect : ViSealedXMLDataCollectBase<TaskTableData>
{
    [XmlElement(ElementName = "TaskData")]
    public override List<TaskTableData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("TaskData")]
public class TaskTableData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")] 
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("NameID")]
    public string NameID;

    /// <summary>
    /// ChapterSquenceID and TurnSquenceID are integers, unlike ChapterID, which is a string.
    /// </summary>
    [XmlAttribute("ChapterSquenceID")]
    public int ChapterSquenceID;

    [XmlAttribute("TurnSquenceID")]
    public int TurnSquenceID;

    [XmlAttribute("ChapterID")]
    public string ChapterID;

    [XmlAttribute("AimID")]
    public string AimID;

    [XmlAttribute("NoteID")]
    public string NoteID;
    
    [XmlAttribute("NoteAimID")]
    public string NoteAimID;

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("LevelLimit")]
    public int LevelLimit;

    [XmlAttribute("GuideID")]
    public int GuideID;

    /// <summary>
    /// Condition and Param1 to Param3 are all strings, and this class does not interpret them.
    /// </summary>
    [XmlAttribute("Condition")]
    public string Condition;

    [XmlAttribute("Param1")]
    public string Param1;

    [XmlAttribute("Param2")]
    public string Param2;

    [XmlAttribute("Param3")]
    public string Param3;

    [XmlAttribute("DropID")]
    public string DropID;

    [XmlAttribute("NextTask")]
    public string NextTask;

    [XmlAttribute("UI")]
    public string UI;

    [XmlAttribute("IsCoercion")]
    public int IsCoercion;

    [XmlAttribute("UItalk")]
    public string UItalk;

    /// <summary>
    /// NameID1, AimID1, NoteID1 and NoteAimID1 form a second set parallel to NameID, AimID, NoteID
    /// and NoteAimID.
    /// </summary>
    [XmlAttribute("NameID1")]
    public string NameID1;

    [XmlAttribute("AimID1")]
    public string AimID1;

    [XmlAttribute("NoteID1")]
    public string NoteID1;
    
    [XmlAttribute("NoteAimID1")]
    public string NoteAimID1;
}
