/// <summary>
/// 被动技能(PassiveSkill.TargetType)的作用对象.
/// </summary>
public enum TargetType
{
    Target_Self = 1,
    Target_Other = 2,
    Target_All = 3,
}
