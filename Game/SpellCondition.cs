/// <summary>
/// 被动技能(PassiveSkill.Condition)的生效条件: 全部满足, 任一满足.
/// </summary>
public enum SpellCondition
{
    Condition_All = 1,
    Condition_Any = 2,
}
