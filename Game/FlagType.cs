/*
 * Serializable flags numbered 1 to 11, then CROSS_COST set to 13, so 12 has no name.
 */
using System;

[Serializable]
public enum FlagType
{
	ONLINE_REWARD = 1,
	FIRST_RECHARGE,
	RECHARGE,
	VIP_FREE_REWARD,
	VIP_SELL_REWARD,
	SEVEN_BATTLE_REWARD,
	DOWNLOAD_REWARD,
	ELEMENT_SCORE,
	DAILY_RECHARGE,
	RETRUN_RECHARGE,
	JIUGONGGE_CONSUME,
	CROSS_COST = 13
}
