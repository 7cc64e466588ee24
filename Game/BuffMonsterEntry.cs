/*
 * Describes one training-ground buff monster setup read from XML. Its trigger spaces and buff
 * monsters come from repeated child elements. Its name, note, start time, cooldown time and
 * trigger radius come from attributes of the entry element itself.
 */
using System.Xml.Serialization;

/// <summary>
/// 训练场Buff怪物
/// </summary>
[XmlType("BuffMonsterEntry")]
[XmlInclude(typeof(TriggerSpace))]
[XmlInclude(typeof(BuffMonster))]
public class BuffMonsterEntry
{
    /// <summary>
    /// 触发刷怪空间集合
    /// </summary>
    [XmlElement(ElementName = "TriggerSpace")]
    public TriggerSpace[] TriggerSpaceDatas;
    
    [XmlAttribute("Name")]
    public string Name;
    [XmlAttribute("Note")]
    public string Note;
    [XmlAttribute("StartTime")]
    public int StartTime;
    [XmlAttribute("CDTime")]
    public int CDTime;
    [XmlAttribute("TriggerRadius")]
    public int TriggerRadius;
    
    /// <summary>
    /// 训练场Buff怪物集合
    /// </summary>
    [XmlElement(ElementName = "BuffMonster")]
    public BuffMonster[] BuffMonsterDatas;
}
