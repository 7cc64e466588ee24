/// <summary>
/// 技能表(SpellStruct3.SkillType)的技能类型取值, 与SkillControllerContextConfigData.SkillType相同
/// </summary>
public static class SpellConstValue
{
    /// <summary>
    /// Each member reuses the config enum's value, so a cast between the two enums maps Passive to
    /// SKILLTYPE_PASSIVESKILL, and likewise for the others.
    /// </summary>
    public enum SPELL_SKILL_TYPE
    {
        Passive = SkillControllerContextConfigData.SkillType.SKILLTYPE_PASSIVESKILL,
        //命技由FiredSpecialSkill_Command放出, 与奥义技能相同
        MingSkill = SkillControllerContextConfigData.SkillType.SKILLTYPE_AOYISKILL,
        Beast = SkillControllerContextConfigData.SkillType.SKILLTYPE_BEASTSKILL,
    }
}
