/*
 * Describes the XML layout of boss skill tables. A Root element holds BossSkillData entries. Each
 * entry holds Rank elements, and each Rank carries a Local attribute and Skill elements with
 * integer Name, Desc and GGWP attributes and a string Icon.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(BossSkillData))]
public class BossSkillDataList : ViSealedXMLData
{
    [XmlElement(ElementName = "BossSkillData")]
    public List<BossSkillData> list = new List<BossSkillData>();
}
[XmlType("BossSkillData")]
public class BossSkillData : ViSealedXMLData2
{
    [XmlElement(ElementName = "Rank")]
    public List<Rank> Ranks;
}

[XmlType("Rank")]
public class Rank
{
    [XmlAttribute("Local")]
    public int Local;
    [XmlElement(ElementName = "Skill")]
    public List<Skill> Skills;
}

[XmlType("Skill")]
public class Skill
{
    [XmlAttribute("Name")]
    public int Name;
    [XmlAttribute("Desc")]
    public int Desc;
    [XmlAttribute("GGWP")]
    public int GGWP;
    [XmlAttribute("Icon")]
    public string Icon;
}
