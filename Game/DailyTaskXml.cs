/*
 * Describes two XML task tables under a root named root: one reads TaskDailyData elements and the
 * other reads TaskMainData elements. Both produce DailyMainTaskData objects keyed by their Type
 * attribute. Each task carries its display fields and an array of Step children.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

[XmlRoot("root")]
[XmlInclude(typeof(DailyMainTaskData))]
public class DailyTaskDataCollect : ViSealedXMLDataCollectBase<DailyMainTaskData>
{
    [XmlElement(ElementName = "TaskDailyData")]  
    public override List<DailyMainTaskData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlRoot("root")]
[XmlInclude(typeof(DailyMainTaskData))]
public class MainTaskDataCollect : ViSealedXMLDataCollectBase<DailyMainTaskData>
{
    /// <summary>
    /// This class differs from DailyTaskDataCollect only in the element name it reads, so one row
    /// class serves both tables.
    /// </summary>
    [XmlElement(ElementName = "TaskMainData")]  
    public override List<DailyMainTaskData> Datas { get { return _Datas; } set { _Datas = value; } }    
}

public class DailyMainTaskData : ViSealedXMLDataKey
{
    [XmlAttribute("Name")]
    public string Name;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("Progress")]
    public int Progress;
    [XmlAttribute("Activity")]
    public int Activity;
    /// <summary>
    /// Repeated Step children sit directly inside the task element, with no wrapper, and fill this
    /// array in document order.
    /// </summary>
    [XmlElement(ElementName = "Step")]
    public TaskStep[] stepItems;
    [XmlAttribute("Icon")]
    public string Icon;
    [XmlAttribute("GotoUI")]
    public int GotoUI;
    [XmlAttribute("visible")]
    public int visible;

    /// <summary>
    /// The Type attribute is read and written through the inherited _key field, so the task's key
    /// is its Type value.
    /// </summary>
    [XmlAttribute("Type")]
    public override int Key { get { return _key; } set { _key = value; } }
}
[XmlType("TaskMainData")]
public class MainTaskData : DailyMainTaskData
{

}

[XmlType("TaskDailyData")]
public class DailyTaskData:DailyMainTaskData
{

}

[XmlType("Step")]
public class TaskStep
{
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Condition")]
    public string Condition;
    [XmlAttribute("RewardID")]
    public int RewardID;
    [XmlAttribute("OpenTime")]
    public string OpenTime;
    [XmlAttribute("OpenTask")]
    public int OpenTask;
    [XmlAttribute("Desc")]
    public string Desc;
}
