/// <summary>
/// 英雄技能表 (HeroSkillData.SkillType): 1 主动, 2 被动, 3 觉醒主动 (见 SpellType 的注释).
/// </summary>
public enum EBattleSkillType
{
    ePassive = 2,
}

/// <summary>
/// 英雄技能表的槽类型 (HeroSkillData.SlotType): 1 为通用槽, 其 SlotNum 与 HeroProperty.SpellList 的下标+1 对应
/// (AttributeControler 与 ReSkillUpCpt 同样以 1 取这些技能).
/// </summary>
public enum EHeroSkillCategory
{
    ePublicSkill = 1,
}

/// <summary>
/// 被动技能 (PassiveSkill.Condition) 的类型: 1 全部满足, 2 任一满足 (SpellCondition), 3 常驻生效
/// (AttributeControler 的条件计算跳过 3, 由战力计算直接按等级取属性).
/// </summary>
public enum EPassiveSillType
{
    eActive = 3,
}

/// <summary>
/// 英雄技能槽: SCT_HARDPOINT 是槽数, 同 SpellPropertyFixedList 的 8 个元素 (ReHeroHelper.HeroSkillMaxNum).
/// </summary>
public enum SOT
{
    SCT_HARDPOINT = 8,
}
