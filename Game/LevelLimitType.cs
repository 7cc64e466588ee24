using UnityEngine;

public enum LevelLimitType
{
	/// <summary>
	/// Zero is LIMIT_TYPE_NULL. Each gated system keeps a fixed explicit id from 1 to 14.
	/// </summary>
	LIMIT_TYPE_NULL = 0,
	LIMIT_TYPE_ARENA = 1, // 竞技场
	LIMIT_TYPE_CECRECT_SHOP = 2, // 秘术商店
	LIMIT_TYPE_CRAFT_BATTLE = 3, // 工会战
	LIMIT_TYPE_HOLD_OFF = 4, // 日常守护
	LIMIT_TYPE_ACTIVITY_BATTLE = 5, // 活动副本
	LIMIT_TYPE_FRIEND = 6, // 好友
	LIMIT_TYPE_TALK = 7, // 好友聊天？限制发送的好友数量
	LIMIT_TYPE_EQUIP = 8, // 装备锻造
	LIMIT_TYPE_FATE = 9, // 缘分？
	LIMIT_TYPE_MARDEN = 10, // 圣殿
	LIMIT_TYPE_FACTION = 11, // 无相门
	LIMIT_TYPE_TASK = 12, // 限制通过任务解锁的系统
	LIMIT_TYPE_ROB = 13, // 夺宝
	LIMIT_TYPE_WINE_SHOP = 14, // 酒馆商店
}
