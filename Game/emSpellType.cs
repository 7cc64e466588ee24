/// <summary>
/// Cooldown classes of SpellStruct3.SkillType that SkillCDManager tests. The values are chosen
/// here: the data codes 0-9, 100 and 200 are taken by SpellStruct3.SkillTypeEnum, so these follow
/// from 300 and no existing skill row falls into them.
/// </summary>
public enum emSpellType
{
    RIDE = 300,             //骑乘技能
    PASSIVE_SKILL = 301,    //被动技能
    NOCD = 302,             //不计公共cd的技能
}
