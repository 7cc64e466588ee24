using UnityEngine;

/// <summary>
/// The number in each member's name equals its value. Explicit values at 30, 200 and 300 restart
/// the count. Implicit counting keeps the rest in step, so inserting a member without a value
/// shifts every later one and breaks the match.
/// </summary>
public enum PlayerCellClientMethod:int
{
	/// <summary>
	/// INF is 0, so METHOD_1_OnExitSpace implicitly becomes 1.
	/// </summary>
	INF = 0,
	METHOD_1_OnExitSpace,
	METHOD_2_OnEnterMainSpace,
	METHOD_3_OnCreateNPC,
	METHOD_4_OnDelNPC,
	METHOD_5_OnCreatePlayerInSpace,
	METHOD_6_OnDeletePlayerInSpace,
	METHOD_7_OnShowOtherDetail,
	METHOD_8_OnSetAction,
	METHOD_9_OnPlayMovment,
    /// <summary>
    /// Jumps from 9 to 30, leaving 10 to 29 unassigned.
    /// </summary>
    METHOD_30_OnEnterBattleSpace = 30,
	METHOD_31_OnEnterMultiBattleSpace,	// 多人战斗进入场景
	METHOD_32_OnEnterGVESpace,			// 公会战进入场景
	METHOD_33_OnEnterTowerSpace,		// 试炼塔进入场景
	METHOD_34_OnEnterExpeditionSpace,	// 远征进入场景
	METHOD_35_OnSweepMission,			// 扫荡返回信息
	METHOD_36_OnClearSpace,				// 清理场景
	METHOD_37_OnCheckBattle,			// 校验战斗
	METHOD_38_OnSyncPos,				// 同步坐标
	METHOD_39_OnAllLoadFinish,
	METHOD_40_OnFireSkill,				// 释放技能
	METHOD_41_OnSummonObject,			// 召唤物体
	METHOD_42_OnSyncHP,					// 同步血量
	METHOD_43_OnChangeBattleHero,		// 更换显示英雄
	METHOD_44_OnSetOtherFlag,			// 设置其他人显示
	METHOD_45_OnWatchPlayer,			// 观察某个真实玩家
	METHOD_46_OnChangeBattlePlayerState,// 改变某个战斗玩家状态
	METHOD_47_OnChangeBuff,				// 改变buff状态
	METHOD_48_OnLevelUp,				// 升级
	METHOD_49_OnChat,					// 聊天
	METHOD_50_OnActivityInfo,			// 活动信息
	METHOD_51_OnTrialRewardRes,
	METHOD_52_OnHotDrawCard,			// 热抽
	METHOD_53_OnBuyActiveShop,			// 兑换活动商店物品
	METHOD_54_OnRewardResult,			// 活动兑换资源
	METHOD_55_OnSelectPvpTargets,		// 返回 目标pvp玩家
	METHOD_56_OnArenaLog,				// 返回日志
	METHOD_57_OnArenaClearSpace,		// 清理场景
	METHOD_58_OnActivateBlood,			// 发掘场景
	METHOD_59_OnSpaceDamageList,		// 伤害列表
	METHOD_60_OnDigReward,				// 发掘 reward结果
	METHOD_61_OnDigSpace,				// 返回发掘npc
	METHOD_62_OnDigPVP,					// 返回发掘 pvp玩家
	METHOD_63_OnDigFriendBox,			// 返回好友宝藏信息
	METHOD_64_OnOpenTreasureBox,		// 返回 开启宝箱信息
	METHOD_65_OnTreasureGetFriendBoxList,// 可获取的好友宝藏信息
	METHOD_66_OnInviteDuel,				// 切磋邀请信息
	METHOD_67_OnStartDuelReady,			// 切磋开始准备信息
	METHOD_68_OnDuelState,				// 战斗状态
	METHOD_69_OnDuelResult,				// 切磋结果
	METHOD_70_OnHeroAttribute,			// 英雄属性

	//好友系统
	METHOD_71_OnAddFriendApplyReply,
	METHOD_72_OnFriendListReply,
    METHOD_73_OnRefreshFriendInfoReply, // 刷新好友信息
    METHOD_74_OnNoticeFriendPlayerID,   // 通知好友ID
	//世界消息
	METHOD_75_OnGlobalNotice,
	
	//排行榜
	METHOD_76_OnPlayerRankInfo,			// 玩家排行榜属性 
	METHOD_77_OnHeroRankInfo,			// 英雄排行榜属性
	METHOD_78_OnPlayerBeastRankInfo,	// 返回坐骑排行信息
	METHOD_79_OnGlobalPlayerRank,		// 返回前三排行

	METHOD_80_OnFestivalReward,			// 七日活动
	METHOD_81_OnAccountDiable,			// 账号被封

	//试练塔
	METHOD_82_OnTowerSweep,
	METHOD_83_OnFinishTowerSpace,
	METHOD_84_OnTowerDie,
	METHOD_85_OnTowerFinal,

	// 秘术商店
	METHOD_86_OnBankExchange,

	// 日常战报
	METHOD_87_OnGetGlobalLevelInfo,


	// 主机服
	METHOD_88_OnDominateStrength,
	METHOD_89_OnDominateStarup,
	METHOD_90_OnDominateActive,
	METHOD_91_OnDominateLingQiAddExp,
	METHOD_92_OnDominateBeastAddExp,

	//远征
	METHOD_93_OnExpeditionInfo,			// 当前层数信息
	METHOD_94_OnChangeExpedition,		// 阵容更改返回
	METHOD_95_OnExpeditionSlotHP,		// 血量刷新信息
	METHOD_96_OnExpeditionClearSpace,	//不从新进入 清理场景
	//公会服  五行星空
	METHOD_200_OnRoomIP = 200,			// 返回room服地址
	METHOD_201_OnGetFriendState,		// 获取好友状态
	METHOD_202_OnGroupDetail,			// 返回公会详情
	METHOD_203_OnInviteGroup,			// 返回邀请信息
	METHOD_204_OnWaitMatchRoom,			// 匹配队列
	METHOD_205_OnRoomDetail,			// 返回房间数据
	METHOD_206_OnRoomMemberChange,		// 切换阵容返回
	METHOD_207_OnRoomError,				// 房间过期 返回
	METHOD_208_OnRollDetail,			// 摇奖结果
    METHOD_209_OnSkyMonsterNotice,      // 通天塔通知
	METHOD_210_OnQuitGroup,				// 退出公会
	METHOD_211_OnFesttivalEightDay,		// 八天乐数据
	METHOD_212_OnFesttivalEightDayChange,// 改变八天乐
	METHOD_213_OnFoundationData,		// 基金购买数据
	METHOD_214_OnCommonActivityInfo,	// 普通活动信息
	METHOD_215_OnOperateActivityChange,// 运营活动改变

	//主宰争霸
	METHOD_216_OnZhuZaiZhengBaDetail,//  主宰争霸主面板信息
	METHOD_217_OnPlayerRequestChargeList,//  玩家请求充值 挡板列表

	//铭文
	METHOD_218_OnInscriptionResonse, // 铭文返回消息

	//主宰争霸排行榜信息
	METHOD_219_OnZhuZaiZhengBaRank, // 主宰争霸排行榜信息

	METHOD_220_OnServerOpenTime,    // 开服时间返回信息

	METHOD_221_OnResSyncGTData,     // 七日登录需要同步通天服数据（boss、通关数）

	METHOD_222_OnDoubleRewardDetail,    // 双倍产出面板信息
	METHOD_223_OnLuckyWheelDetail,    // 幸运转盘面板信息
	METHOD_224_OnGetZhuZaiZhengHonourAvatar,    // 主宰争霸荣耀光环

	// 七王之战
	METHOD_225_OnSevenBattleDetail,
	METHOD_226_OnUpdateSevenBattleGroup,
	METHOD_227_OnSevenBattleSelfRank,
	METHOD_228_OnSevenBattleRankInfo,
	METHOD_229_OnSevenBattleTopicChange,

	// 月卡信息返回（充值反拆）
	METHOD_230_OnRecharge,

	// 五行降世
	METHOD_231_OnElementBattleDetail,

	// 五行场景
	METHOD_232_OnElementClearSpace,

	// 祝福返回
	METHOD_233_OnFestivalDropDetail,

	// 返回每日签到信息
	METHOD_234_OnRequestChargeSign,

	//组队
	METHOD_300_OnTeamList = 300,        // 组队列表
	METHOD_301_OnTeamDetail,        // 队伍详情
	METHOD_302_OnTeamResult,        // 创建、加入、退出、开战
	METHOD_303_OnTeamInvite,
	METHOD_304_OnPlayerStateList,        // 状态列表
    METHOD_305_OnBattleRecordHistory,       // 战报记录返回
	METHOD_306_OnJiuGongGeRecords,			// 九宫格获取记录
	METHOD_307_OnJuGongGeDetail,// 请求九宫格详情

    // 跨服消费
    METHOD_308_OnCrossCostDetail,
    METHOD_309_OnCrossCostSelfInfo,
	// 跨服红包
	METHOD_310_OnShowRedPackage,
	METHOD_311_OnGainRedPackage,
	// 系统开启
	METHOD_312_OnOpenSystem,


	SUP = 0,
}
