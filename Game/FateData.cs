using System.Xml.Serialization;


/// <summary>
/// Character record read from one FateData element. Each stat is kept as a base value plus a growth
/// value, and GetAttr copies both halves out.
/// </summary>
[XmlType("FateData")]
public class FateData : ViSealedXMLDataKey
{
    /// <summary>
    /// The ID attribute is bound to the inherited _key, so a row's lookup key is whatever ID the
    /// table holds.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }

    /// <summary>
    /// 术士名字
    /// </summary>
    [XmlAttribute("Name")]
    public int Name;

    /// <summary>
    /// 描绘着术士外形的头像文件名
    /// </summary>
    [XmlAttribute("Icon")]
    public string Icon;

    /// <summary>
    /// 描述术士
    /// </summary>
    [XmlAttribute("Desc")]
    public int Desc;

    /// <summary>
    /// 术士类型
    /// </summary>
    [XmlAttribute("Type")]
    public int Type;

    /// <summary>
    /// 开放条件1（指定游玩等级开放）
    /// 格式： 0 或 多个21
    /// 例如： 0 或 2128  （21为必需填）
    /// </summary>
    [XmlAttribute("TargetID1")]
    public int TargetID1;

    /// <summary>
    /// 开放条件2（指定获取术士系号开放）
    /// </summary>
    [XmlAttribute("TargetID2")]
    public int TargetID2;

    /// <summary>
    /// 开放条件3（指定玩家等级开放）
    /// </summary>
    [XmlAttribute("TargetID3")]
    public int TargetID3;

    /// <summary>
    /// 最大生命值
    /// </summary>
    [XmlAttribute("MaxHP_Base")]
    public int MaxHP_Base;

    /// <summary>
    /// 最大生命值 成长值
    /// </summary>
    [XmlAttribute("MaxHP_Grown")]
    public int MaxHP_Grown;

    /// <summary>
    /// 物理攻击
    /// </summary>
    [XmlAttribute("PhyAttack_Base")]
    public int PhyAttack_Base;

    /// <summary>
    /// 物理攻击 成长值
    /// </summary>
    [XmlAttribute("PhyAttack_Grown")]
    public int PhyAttack_Grown;

    /// <summary>
    /// 魔法攻击
    /// </summary>
    [XmlAttribute("MagAttack_Base")]
    public int MagAttack_Base;

    /// <summary>
    /// 魔法攻击 成长值
    /// </summary>
    [XmlAttribute("MagAttack_Grown")]
    public int MagAttack_Grown;

    /// <summary>
    /// 物理防御
    /// </summary>
    [XmlAttribute("PhyDefence_Base")]
    public int PhyDefence_Base;

    /// <summary>
    /// 物理防御成长
    /// </summary>
    [XmlAttribute("PhyDefence_Grown")]
    public int PhyDefence_Grown;

    /// <summary>
    /// 魔法防御
    /// </summary>
    [XmlAttribute("MagDefence_Base")]
    public int MagDefence_Base;

    /// <summary>
    /// 魔法防御 成长值
    /// </summary>
    [XmlAttribute("MagDefence_Grown")]
    public int MagDefence_Grown;

    /// <summary>
    /// 命中
    /// </summary>
    [XmlAttribute("Hit_Base")]
    public int Hit_Base;

    /// <summary>
    /// 命中 成长值
    /// </summary>
    [XmlAttribute("Hit_Grown")]
    public int Hit_Grown;

    /// <summary>
    /// 暴击几率
    /// </summary>
    [XmlAttribute("CritVal_Base")]
    public int CritVal_Base;

    /// <summary>
    /// 暴击几率 成长值
    /// </summary>
    [XmlAttribute("CritVal_Grown")]
    public int CritVal_Grown;

    /// <summary>
    /// 破物防
    /// </summary>
    [XmlAttribute("PhyDefenceDec_Base")]
    public int PhyDefenceDec_Base;

    /// <summary>
    /// 破物防 成长值
    /// </summary>
    [XmlAttribute("PhyDefenceDec_Grown")]
    public int PhyDefenceDec_Grown;

    /// <summary>
    /// 破魔防
    /// </summary>
    [XmlAttribute("MagDefenceDec_Base")]
    public int MagDefenceDec_Base;

    /// <summary>
    /// 破魔防 成长值
    /// </summary>
    [XmlAttribute("MagDefenceDec_Grown")]
    public int MagDefenceDec_Grown;

    /// <summary>
    /// 闪避
    /// </summary>
    [XmlAttribute("Dodge_Base")]
    public int Dodge_Base;

    /// <summary>
    /// 闪避 成长值
    /// </summary>
    [XmlAttribute("Dodge_Grown")]
    public int Dodge_Grown;

    /// <summary>
    /// 抗暴击
    /// </summary>
    [XmlAttribute("CritDefence_Base")]
    public int CritDefence_Base;

    /// <summary>
    /// 抗暴击 成长值
    /// </summary>
    [XmlAttribute("CritDefence_Grown")]
    public int CritDefence_Grown;

    /// <summary>
    /// 生命吸收
    /// </summary>
    [XmlAttribute("HPResume_Base")]
    public int HPResume_Base;

    /// <summary>
    /// 生命吸收 成长值
    /// </summary>
    [XmlAttribute("HPResume_Grown")]
    public int HPResume_Grown;


    /// <summary>
    /// Writes base stats into kBaseAttr and growth stats into kGrownAttr, both with the same
    /// PropertyIndex slots. Both lists must be non-null, and slots outside these twelve are left as
    /// they were.
    /// </summary>
    public void GetAttr(AttributeList kBaseAttr, AttributeList kGrownAttr)
    {
        kBaseAttr.Set(PropertyIndex.MaxHP, MaxHP_Base);
        kBaseAttr.Set(PropertyIndex.PhyAttack, PhyAttack_Base);
        kBaseAttr.Set(PropertyIndex.MagAttack, MagAttack_Base);
        kBaseAttr.Set(PropertyIndex.PhyDefence, PhyDefence_Base);
        kBaseAttr.Set(PropertyIndex.MagDefence, MagDefence_Base);
        kBaseAttr.Set(PropertyIndex.Hit, Hit_Base);
        kBaseAttr.Set(PropertyIndex.CritVal, CritVal_Base);
        kBaseAttr.Set(PropertyIndex.PhyDefenceDec, PhyDefenceDec_Base);
        kBaseAttr.Set(PropertyIndex.MagDefenceDec, MagDefenceDec_Base);
        kBaseAttr.Set(PropertyIndex.Dodge, Dodge_Base);
        kBaseAttr.Set(PropertyIndex.CritDefence, CritDefence_Base);
        kBaseAttr.Set(PropertyIndex.HPResume, HPResume_Base);

        // The growth block must use the same indices in the same pairing as the base block above,
        // or a stat would grow from the wrong base.
        kGrownAttr.Set(PropertyIndex.MaxHP, MaxHP_Grown);
        kGrownAttr.Set(PropertyIndex.PhyAttack, PhyAttack_Grown);
        kGrownAttr.Set(PropertyIndex.MagAttack, MagAttack_Grown);
        kGrownAttr.Set(PropertyIndex.PhyDefence, PhyDefence_Grown);
        kGrownAttr.Set(PropertyIndex.MagDefence, MagDefence_Grown);
        kGrownAttr.Set(PropertyIndex.Hit, Hit_Grown);
        kGrownAttr.Set(PropertyIndex.CritVal, CritVal_Grown);
        kGrownAttr.Set(PropertyIndex.PhyDefenceDec, PhyDefenceDec_Grown);
        kGrownAttr.Set(PropertyIndex.MagDefenceDec, MagDefenceDec_Grown);
        kGrownAttr.Set(PropertyIndex.Dodge, Dodge_Grown);
        kGrownAttr.Set(PropertyIndex.CritDefence, CritDefence_Grown);
        kGrownAttr.Set(PropertyIndex.HPResume, HPResume_Grown);
    }
}
