/// <summary>
/// 英雄技能类型
/// </summary>
public enum eSkillType
{
	/// <summary>
	/// eNone is 0, so an unset value is neither a normal nor a talent skill.
	/// </summary>
	eNone,
	eMain,//正常技能
	eTalent,//天赋技能
}
