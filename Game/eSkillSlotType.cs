/// <summary>
/// 技能在某个位置的状态
/// </summary>
public enum eSkillSlotType
{
	/// <summary>
	/// eNone is 0 and eTuPo is 1, so an unset slot reads as eNone.
	/// </summary>
	eNone,//无
	eTuPo,//突破
}
