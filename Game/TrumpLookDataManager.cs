/*
 * Maps the TrumpLookData table for XmlSerializer: repeated TrumpLookData rows under Root, each
 * giving a monster ID, a name and five stat values, keyed by ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 法宝觉醒数据解析
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(TrumpLookData))]
public class TrumpLookDataCollect : ViSealedXMLDataCollectBase<TrumpLookData>
{
    [XmlElement(ElementName = "TrumpLookData")]
    public override List<TrumpLookData> Datas { get { return _Datas; } set { _Datas = value; } }
}


[XmlTypeAttribute("TrumpLookData")]
public class TrumpLookData : ViSealedXMLDataKey
{
    [XmlAttributeAttribute("ID")]
    public override int Key { get { return _key; } set { _key = value; } }

    /// <summary>
    /// MonsterID is the value read from XML; BindMonster below has no attribute mapping, and
    /// nothing in this file fills it from MonsterID.
    /// </summary>
    [XmlAttributeAttribute("MonsterID")]
    public int MonsterID;


    [XmlAttributeAttribute("Name")]
    public string Name;

    /// <summary>
    /// 绑定法宝
    /// </summary>
    public ViForeignKey32<MonsterBasic> BindMonster;

    [XmlAttributeAttribute("MaxHp")]
    public int MaxHp;

    [XmlAttributeAttribute("PhyAttack")]
    public int PhyAttack;

    [XmlAttributeAttribute("PhyDefence")]
    public int PhyDefence;

    [XmlAttributeAttribute("MagAttack")]
    public int MagAttack;

    [XmlAttributeAttribute("MagDefence")]
    public int MagDefence;
    
}
