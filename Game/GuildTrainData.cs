/*
 * Holds the weighted entries that a BuffMonsterEntry lists. Each trigger space has a trigger ID
 * and a weight. Each buff monster has a monster ID, a weight, a skill, a target filter, and three
 * effect names for its birth, life and disappearance.
 */
using System.Xml.Serialization;

/// <summary>
/// 训练场触发刷怪空间
/// </summary>
[XmlType("TriggerSpace")]
public class TriggerSpace
{
    [XmlAttribute("TriggerID")]
    public int TriggerID;
    [XmlAttribute("Weight")]
    public int Weight;
}

/// <summary>
/// 训练场Buff怪物
/// </summary>
[XmlType("BuffMonster")]
public class BuffMonster
{
    [XmlAttribute("MonsterID")]
    public int MonsterID;
    [XmlAttribute("Weight")]
    public int Weight;
    /// <summary>
    /// 施放技能
    /// </summary>
    [XmlAttribute("Skill")]
    public int Skill;
    [XmlAttribute("TargetFilter")]
    public int TargetFilter;
    [XmlAttribute("BornEffect")]
    public string BornEffect;
    [XmlAttribute("AliveEffect")]
    public string AliveEffect;
    [XmlAttribute("DisappearEffect")]
    public string DisappearEffect;
}
