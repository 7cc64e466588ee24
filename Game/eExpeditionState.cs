/// <summary>
/// 战将试炼领奖状态
/// </summary>
public enum eExpeditionState
{
	/// <summary>
	/// 无，服务器同步用
	/// </summary>
	eNone,
	/// <summary>
	/// 未通关
	/// </summary>
	eNoPass,
	/// <summary>
	/// 已通关，可领取
	/// </summary>
	eCanGetReward,
	/// <summary>
	/// 已领取
	/// </summary>
	eObtained,
	/// <summary>
	/// 未攻打: the challenge panel shows full HP and a grey challenge button. The client names no
	/// code for it, so it takes the next value after eObtained.
	/// </summary>
	eNotAttacked,
	/// <summary>
	/// 可挑战: the map shows the stage building lit, like eNoPass. The client names no code for it,
	/// so it takes the next value after eNotAttacked.
	/// </summary>
	eCanChallenge,

	/// <summary>
	/// eMax is 6, the count of states before it.
	/// </summary>
	eMax
}
