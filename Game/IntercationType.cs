using UnityEngine;

/// <summary>
/// 交互类型
/// </summary>
public enum IntercationType
{
	/// <summary>
	/// Values are grouped by hundreds: plain interactions below 100, digging and duels in the 100s,
	/// battles in the 200s, viewing in the 300s.
	/// </summary>
	None = 0,
	Decorate = 1,
	Link = 2,
	Test_Boss = 3,////测试入口
    Test_Task = 4,
    Test_Reward = 5,

	TREASURE_Publisher = 100,   // 夺宝悬赏
	TREASURE_REWARD = 101,      // 夺宝用户留言
	TREASURE_SPACE = 102,      // 夺宝界面
	TREASURE_PVP = 103,      // PVP发掘
	TREASURE_BOX = 104,      // 宝箱发掘
	TREASURE_ELITE = 105,      // 强力发掘
	TREASURE_BOSS = 106,      // boss发掘 
	LINGZHEN = 107,          // 灵阵挖掘
	LINGZHEN_DEFENCE = 108,      // 灵阵防守NPC挖掘
	TREASURE_FRIEND_BOX = 109,      // 好友宝藏

	/// <summary>
	/// This stays in the 100 block at 110, apart from the digging entries.
	/// </summary>
	DUEL_INVITE = 110,      // 好友切磋邀请

	BATTLE_MISSION = 200,   // 任务战斗
	BATTLE_ARENA = 201,     // 竞技场进攻
	BATTLE_ARENA_DEFENCE = 202,     // 竞技场防守NPC
	BATTLE_DUEL = 203,              // 战斗切磋 
	BATTLE_DUEL_DEFENCE = 204,      // 对战切磋防守NPC
	BATTLE_VIEW = 205,              // 观战
	BATTLE_TRIAL_DALUOJINCHI = 206, // 大罗金池
	BATTLE_TRIAL_LINGSHOUGU = 207,  // 灵兽谷
	BATTLE_TRIAL_LEIYU = 208,       // 雷狱
	BATTLE_BAI_LONG_DIAN = 209,     // 百龙殿
	BATTLE_TOWER = 210,             // 试炼塔
	BATTLE_EXPEDITION = 211,        // 远征
	BATTLE_HUNTER = 212,            // 怪物狩猎
	BATTLE_GVE = 213,               // 公会战
	WithoutTeam = 214,              // 不经布阵直接开战 (StartBattleWithoutFormation); 214 is chosen here, no file gives it
	/// <summary>
	/// The jump from 214 to 220 leaves 215 to 219 unassigned, and 221 is unused between 220 and
	/// 222.
	/// </summary>
	BATTLE_TEST = 220,
	BATTLE_SEVEN_BATTLE = 222,		// 七王战
	BATTLE_ELEMENT_BATTLE = 223,	// 元素挑战

	VIEW_ARENA = 300,   // 竞技场膜拜
	VIEW_TOP = 301,     // 排行榜
	VIEW_OTHER = 302,   // 查看其他人
	VIEW_HERO = 303,    // 查看英雄详情
}
