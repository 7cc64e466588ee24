/*
 * Maps the daily task reward table for XmlSerializer: a Root element holds repeated
 * TaskDailyRewardData elements with no wrapper, and each is read into one record giving day and
 * week activity thresholds and reward IDs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 每日任务奖励数据
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(TaskDailyRewardData))]
public class DailyTaskRewardDataCollect : ViSealedXMLDataCollectBase<TaskDailyRewardData>
{
    [XmlElement(ElementName = "TaskDailyRewardData")]
    public override List<TaskDailyRewardData> Datas { get { return _Datas; } set { _Datas = value; } }
}

/// <summary>
/// 每日奖励数据
/// </summary>
[XmlTypeAttribute("TaskDailyRewardData")]
public class TaskDailyRewardData : ViSealedXMLDataKey
{
    /// <summary>
    /// The ID attribute is stored through the overridden Key into the inherited _key, so a row's ID
    /// is its key.
    /// </summary>
    [XmlAttributeAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }


    /// <summary>
    /// 每日活跃点数
    /// </summary>
    [XmlAttributeAttribute("DayActivity")]
    public int DayActivity;

    /// <summary>
    /// 每日奖励ID
    /// </summary>
    [XmlAttributeAttribute("DayReward")]
    public int DayReward;


    /// <summary>
    /// 每周活跃点数
    /// </summary>
    [XmlAttributeAttribute("WeekActivity")]
    public int WeekActivity;

    /// <summary>
    /// 每周奖励
    /// </summary>
    [XmlAttributeAttribute("WeekReward")]
    public int WeekReward;


}
