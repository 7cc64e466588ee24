using UnityEngine;

/// <summary>
/// Lists every window id the game can open. Each member's number is its position in the enum, not a
/// stored constant.
/// </summary>
namespace WndModuleDefine
{
    /// <summary>
    /// Only WND_None has an explicit value, so each later member counts up by one: WND_LOGO is 1,
    /// WND_LOGIN is 2 and WND_ROOT is 7. Inserting, removing or reordering a member renumbers every
    /// member after it.
    /// </summary>
    public enum WNDMODULE
    {
        /// <summary>
        /// This is the default value of any WNDMODULE field, so a field that was never set reads as
        /// WND_None.
        /// </summary>
        WND_None = 0,
        WND_LOGO,
        WND_LOGIN,
        WND_CHALLENGESELLTE,            // 挑战选择
        WND_DAMAGETEXT,
        WND_MOVIE,
        WND_PRELOADING,                 // 预加载页面
        WND_ROOT,                       // 最底层窗口,为了挡住3D事件,显示一个风景图
        WND_CREATEPLAYER,               // 创建角色的窗口,包括模型,人名这类显示在3D里面的东西
        WND_QUESTGUIDE,                 // 任务的指引
        WND_UNKNOWN,
        WND_HP,
        WND_ResourceLoad,               // 资源读取中，在等待资源的时候描一个侧边的LOADING
        WND_TouchNotice,                // 点击提示窗口
        WND_MessageTip,                 // 新屏蔽词提示窗口
        WND_Battle,                     // 战斗过程界面
        WND_LOGO2, //加一个新的LOGO

        WND_ROLEBOARD,                    // 角色基本信息显示
        WND_COVER,                        // 屏蔽界面touch的界面
        WND_EFFECT,                       // 显示的EFFECT特效

        WND_GM,                           // GM窗口

        WND_STAR_UP,                      // 角色星级提升
        WND_Waiting,                      // 等待界面

        WND_PLAYERSET,                      // 玩家设置
        WND_LevelChapter,                   // 关卡显示

        WND_MAIN,                           // 主界面

        WND_FORMATION,                      // 站位界面
        WND_ROLESKILL,
        WND_HEROBASICINFO, // 英雄基本属性
        WND_DIALOG,
        WND_MONSTERS_TIP, // 怪物信息Tip
        WND_SCENCETITLE,
        WND_AIM,
        WND_Task,
        WND_GetStoryTreasureBox,            //关卡宝箱
        WND_ItemData,
        WND_EnemyInfo,
        WND_SaoDang,
        WND_ShowReward, //显示奖励
        WND_Buy, // 购买界面
        WND_Bag, //背包系统
        WND_SellItem, //售卖物品
        WND_UseItem, //使用金币钻石
        WND_ShowBattleResult,
        WND_ShowBattleResultData,
        WND_PlayerLevelUp, //玩家等级升级
        WND_Map, //世界地图
        WND_SystemMessage,//系统公告
        WND_Shop,
        WND_ChouKa, //抽卡界面
        WND_Store, //兑换商店
        WND_ACTIVITYNEW, //活动界面

        WND_DALUOJINCHI, //大罗金池
        WND_BAILONGDIAN, //白龙殿
        WND_POSTIP_WND, //展示掉落的装备特效Wnd
        WND_ARENAMAIN, //竞技场主界面
        WND_COMMOMTIP,  //通用物品获得多个提示
        WND_ARENARECORD,//竞技场战报界面
        WND_ARENARULE,//竞技场规则界面
        WND_ARENAREWARDNEW, //竞技场排名与奖励界面
        WND_ItemSourceWnd,
        WND_BEASTLIST,
        WND_BEASTINFO,
        WND_EQUIPBEAST,
        /// <summary>
        /// Still kept although marked retired, because removing it would shift every later number
        /// down by one.
        /// </summary>
        WND_CALLBOARD, //公告(废弃)
        /// <summary>
        /// This is a different member from WND_PLAYERSET above. C# names are case-sensitive, so the
        /// two are separate windows with separate numbers.
        /// </summary>
        WND_PlayerSet,//游戏设置
        WND_TuPoSuccess, //突破成功提示
        WND_UngetHeroInfo, //未获得英雄信息页面
        WND_UIHeroInfoMain,
        WND_HeroUpStarSuccess, //英雄升星成功提示
        WND_TrailReward,
        WND_Mail, //邮件列表
        WND_MailData,  // 邮件明细
        WND_PlayerInfo, //玩家个人信息面板
        WND_HeroShow,//英雄形象
        WND_CreateTeam,//队伍协力加成
        WND_TiLiInfo,//体力界面
        WND_DigTreasureInfo,//挖宝奖励
        WND_LingZangTip,  //陵葬帛书获得提示
        WND_WaBaoRecord,//挖宝记录
        WND_ArenaLiShiXinGao, //竞技场历史新高
        WND_PvpJieSuan, //PVP结算界面
        WND_ChangePlayerName,//玩家改名界面
        WND_ChangePlayerIcon,//玩家改头像界面
        WND_NewBeastInfo, //神兽新界面
        WND_SkillData, // 玩家技能信息
        WND_NewBeastGet,//神兽获取界面
        WND_CombineItem, //碎片合成界面
        WND_OtherPlayerInfoMain, //玩家相关 菜单
        WND_ChatMain,//聊天主界面

        WND_Friend, //玩家好友
        WND_PlayerCheck, //玩家查看
        WND_PlayerList, //跨服联机玩家列表
        WND_SmallChat, // 聊天小窗口

        WND_Rank, //排行榜
        WND_DailyMainTask,
        WND_ReconnectConfirmWnd,
        WND_ActivitySystem,//活动系统
        WND_Guide,
        WND_DialogGuide,
        WND_BossShow,//野外BOSS
        WND_Interaction, //人物交互
        WND_RolesHeadBarManager,//头像条管理模块
        WND_LingZhenMain,//陵镇主界面
        WND_LingZhenQiangDuo,//陵镇抢夺界面
        WND_LingZhenLogDetail,//陵镇操作日志详细界面
        WND_OnLineReward,//在线抽奖界面
        WND_Bank,
        WND_LoginShow,//开场动画
        WND_CiDeng, //辞灯
        WND_ZiWoXiuXing, //自我修行
        WND_QuanMinChongCi, //全民冲刺
        WND_OpenFunction, //功能开放界面
        WND_Tasks,//活动任务界面
        WND_TaskReward,//活动任务界面额外奖励
        WND_Beast, //战队
        WND_SmallDialogWnd, //小窗口对话框
        WND_EightDay, //七日签到
        WND_BattleTalk,//战斗小对白
        WND_PowerUp, //战力提升界面
        WND_BuyBuff,//战力不足购买界面
        WND_Ladder, //天梯祭坛界面
        WND_LadderReady, //天梯准备状况界面                    
        WND_LadderPass, //天梯通关界面
        WND_ReLingZang, //再祭陵葬
        WND_HeroBenifit, //Hero助阵效果界面
        WND_FunctionView, //功能界面展示界面
        WND_ReHeroList, //再祭陵葬英雄列表界面
        WND_GodBlessInfo, //三殿四院之下阶段冲刺信息展示界面
        WND_ReHeroMain, //再祭陵葬主界面
        WND_Master, //大师界面
        WND_BuyItem, //通用物品获得渠道界面
        WND_MonsterHunt, //百兽狩猎
        WND_BloodNew, // 血池的全新界面
        WND_HeroZhuanJi, //英雄传记
        WND_WanNengSuiPian,//万能碎片界面
        WND_TelvarelJieShuoMing,//战力说明
        /// <summary>
        /// Marked as set aside but left in place, so the numbers of later windows stay the same.
        /// </summary>
        WND_BuyFromXL,  //来自袖里乾坤的界面 暂时废弃
        WND_Expedition, //万炮齐射
        WND_HeroWing, // 琉璃天翅
        WND_CommonSuccess, //一般的合成界面
        WND_HeroWingSuccess, //一般的合成界面
        WND_UISkyMonsterWnd,
        WND_UISkyMonsterShangZhenWnd,
        WND_UIRuleDescriptionWnd,
        WND_UISkyMonsterResultWnd,
        WND_UIHeroWakeUp,
        WND_UISkyMonsterCommandWnd,
        WND_UIFirstCharge, //第一次充值界面
        WND_Vip, //VIP界面
        WND_Recharge, //充值界面
        WND_SelfPlate, //战队自定义战队图样
        WND_ResolveShow,   //技能解锁说明界面
        WND_PlateGongMing,//战队自定义
        WND_MasterSupremacy,//奉天妙乾坤界面
        WND_MasterSupremacyWait,//奉天妙乾坤协助界面
        WND_RebuyItemWnd,//经验恢复界面
        WND_LuckyWheelWnd,//紫檀摇盅
        WND_MasterShowWnd,//紫檀摇盅大家答
        WND_WeiXinShareWnd,//微信分享界面
        WND_UISkyMonsterTeamWnd,
        WND_UISevenVSSevenWnd,
        WND_UISkyRankWnd,

        WND_UISevenVSSevenCheckWnd,

        WND_UIExpansionPackWnd,
        WND_UIExpansionPackDLWnd,
        WND_MasterElementWnd,//元素师
        WND_MonsterRideWnd,//坐骑窗口

        /// <summary>
        /// Keep this member last. Its value is one past the final window, so new windows go
        /// directly above it.
        /// </summary>
        WND_PREDEFINED_END
    }
}
