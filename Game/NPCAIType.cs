public enum NPCAIType
{
	NONE,

	// 被动：受攻击后才会反击
	PASSIVE,
	// 主动：会追着玩家走，警戒范围内只要玩家靠近就会攻击他
	ACTIVE,
	/// <summary>
	/// TOTAL is 3, one past ACTIVE.
	/// </summary>
	TOTAL
}
