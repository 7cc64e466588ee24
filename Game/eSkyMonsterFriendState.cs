/// <summary>
/// 天界妖魔好友状态
/// </summary>
public enum eSkyMonsterFriendState
{
	/// <summary>
	/// The values are explicit, so reordering these lines leaves them unchanged; None is the
	/// default.
	/// </summary>
	None = 0,		// 未知
	Online = 1,		// 在线中
	Fighting = 2,   // 战斗中
	Matching = 3,	// 匹配中
	LackTelvarelLi = 4	// 缺精力
}
