/*
 * Builds the Lua-side view of AllWndInstance for one Lua state, so scripts can call four instance
 * methods, read and write 149 named members on an instance, call a static Init and read a static
 * Instance. The single method first fills the per-object tables (methods, getters, setters)
 * between BeginObjectRegister and EndObjectRegister, then fills the class table between
 * BeginClassRegister and EndClassRegister. The two phases must run in that order and must not
 * interleave, because each RegisterFunc call writes into tables that the matching Begin call left
 * at fixed positions near the top of the Lua stack. The functions being registered, such as the
 * _m_, _g_get_ and _s_set_ members, are not defined here; this code only binds each one to a Lua
 * key.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap
	{
		
        /// <summary>
        /// Runs once per Lua state, and must run before any script touches AllWndInstance there.
        /// Every key and function below is bound against the state L and its translator, so a
        /// second Lua state needs its own call. The method takes no return value and reports
        /// nothing; a failure inside the xLua Utils calls surfaces from those calls, not from here.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // Looks up the ObjectTranslator that the pool keeps for this particular Lua state. The
            // translator is what moves C# objects across the boundary, and both the object and the
            // class phases below receive this same instance, so objects pushed from either side
            // share one mapping for this state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Caches the reflected type once so that BeginObjectRegister, BeginClassRegister and
			// EndClassRegister all describe the same type; EndObjectRegister repeats
			// typeof(AllWndInstance), which yields the same Type object.
			System.Type type = typeof(AllWndInstance);
            // The last four numbers are the counts the object tables are opened with: 0
            // metamethods, 4 methods, 149 getters and 149 setters. They match the registrations
            // that follow exactly, as 4 METHOD_IDX lines, then 149 GETTER_IDX lines, then 149
            // SETTER_IDX lines. Anyone who adds or removes a registration below should change the
            // matching count here so the two stay in step.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 149, 149);
			
                // METHOD_IDX, GETTER_IDX and SETTER_IDX are positions relative to the top of the
                // Lua stack, set up by BeginObjectRegister, so nothing may be pushed or popped
                // between these RegisterFunc calls. Each call stores its function under the given
                // string key, and a Lua call such as obj:GetViewController(...) on an
                // AllWndInstance is routed to _m_GetViewController.
                Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetViewController", _m_GetViewController);
                // The string key is exactly what Lua code must write; keys are compared as
                // case-sensitive strings, so obj:RegisterModuleName(...) works and any other
                // spelling or case finds nothing in the method table.
                Utils.RegisterFunc(L, Utils.METHOD_IDX, "RegisterModuleName", _m_RegisterModuleName);
                // Registered in the same method table as the two calls above, so the order of
                // these four method registrations has no effect on lookup; only the key string
                // matters.
                Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWndModuleEnum", _m_GetWndModuleEnum);
                // The key keeps its leading underscore, so Lua must call it as
                // obj:_RegWinController(...). This is the fourth and last method, which is where
                // the count of 4 passed to BeginObjectRegister comes from.
                Utils.RegisterFunc(L, Utils.METHOD_IDX, "_RegWinController", _m__RegWinController);
                // Getters begin here. A read such as inst.LoginWndInstance in Lua looks up the key
                // in the getter table and calls _g_get_LoginWndInstance, which pushes the current
                // value back to Lua. Each of the 149 getter keys from here down to PreLoadingWnd
                // also appears once in the setter block that follows, and in the same order, so
                // every member in this list can be both read and written from Lua.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LoginWndInstance", _g_get_LoginWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CreateCharacterWndInstance", _g_get_CreateCharacterWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HPWndWndInstance", _g_get_HPWndWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResourceLoadWndInstance", _g_get_ResourceLoadWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TouchNoticeWndInstance", _g_get_TouchNoticeWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MessageTipWndInstance", _g_get_MessageTipWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BattleWndInstance", _g_get_BattleWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LogoWndInstance", _g_get_LogoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RoleBoardInstance", _g_get_RoleBoardInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CoverInstance", _g_get_CoverInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "EffectInstance", _g_get_EffectInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReHeroListIns", _g_get_ReHeroListIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroZhuanJiIns", _g_get_HeroZhuanJiIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskWndInstance", _g_get_TaskWndInstance);
                // The key is the member name GetStoryTreasureBoxWndInstance as a getter; although
                // it starts with Get, it sits in the getter table and is read as a field,
                // inst.GetStoryTreasureBoxWndInstance, not called as a method.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetStoryTreasureBoxWndInstance", _g_get_GetStoryTreasureBoxWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ItemDataWndInstance", _g_get_ItemDataWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "EnemyInfoWndInstance", _g_get_EnemyInfoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SaoDangWndInstance", _g_get_SaoDangWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowRewardWndInstance", _g_get_ShowRewardWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyWndInstance", _g_get_BuyWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BagWndInstance", _g_get_BagWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SellItemWndInstance", _g_get_SellItemWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "UseItemWndInstance", _g_get_UseItemWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CombineItemWndInstance", _g_get_CombineItemWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowBattleResultWndInstance", _g_get_ShowBattleResultWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowBattleResultDataWndInstance", _g_get_ShowBattleResultDataWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerLevelUpWndInstance", _g_get_PlayerLevelUpWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapWndInstance", _g_get_MapWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SystemMessageWndInstance", _g_get_SystemMessageWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShopWndInstance", _g_get_ShopWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChouKaWndInstance", _g_get_ChouKaWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "NewMailWndInstance", _g_get_NewMailWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MailDataWndInstance", _g_get_MailDataWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerInfoWndInstance", _g_get_PlayerInfoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroShowWndInstance", _g_get_HeroShowWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CreateTeamWndInstance", _g_get_CreateTeamWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TiLiInfoWndInstance", _g_get_TiLiInfoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DigTreasureInfoWndInstance", _g_get_DigTreasureInfoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendWndInstance", _g_get_FriendWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerCheckWndInstance", _g_get_PlayerCheckWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerListWndInstance", _g_get_PlayerListWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RankWndInstance", _g_get_RankWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyBuffWndInstance", _g_get_BuyBuffWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LadderWndInstance", _g_get_LadderWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LadderReadyWndInstance", _g_get_LadderReadyWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LadderPassWndInstance", _g_get_LadderPassWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "FunctionViewInstance", _g_get_FunctionViewInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterWndInstance", _g_get_MasterWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyItemWndInstance", _g_get_BuyItemWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonsterHuntWndInstance", _g_get_MonsterHuntWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "GMWndInstance", _g_get_GMWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ColorAttributeUPWndInstance", _g_get_ColorAttributeUPWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "WaitingWndInstance", _g_get_WaitingWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerSetWndInstance", _g_get_PlayerSetWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelChapterWndInstance", _g_get_LevelChapterWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainWndInstance", _g_get_MainWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "FormationWndInstance", _g_get_FormationWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillWndInstance", _g_get_SkillWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroBasicInfoWndInstance", _g_get_HeroBasicInfoWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DialogWndInstance", _g_get_DialogWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIBattleMonsterTipWndInstance", _g_get_UIBattleMonsterTipWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIAimWndInstance", _g_get_UIAimWndInstance);
                // From here the keys no longer all end in WndInstance; keys such as ActivityNew,
                // DaLuoJinChi and the later Ins, Controll and Wnd names are used exactly as
                // written, and Lua must spell them the same way to reach them.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityNew", _g_get_ActivityNew);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DaLuoJinChi", _g_get_DaLuoJinChi);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PostipWndInstance", _g_get_PostipWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaMainIns", _g_get_ArenaMainIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ComTipIns", _g_get_ComTipIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaRecordIns", _g_get_ArenaRecordIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaRuleIns", _g_get_ArenaRuleIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaRewardIns", _g_get_ArenaRewardIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaLiShiXinGaoIns", _g_get_ArenaLiShiXinGaoIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpJieSuanIns", _g_get_PvpJieSuanIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBoardIns", _g_get_CallBoardIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerSetIns", _g_get_PlayerSetIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChangePlayerNameIns", _g_get_ChangePlayerNameIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChangePlayerIconIns", _g_get_ChangePlayerIconIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BeastListIns", _g_get_BeastListIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BeastInfoIns", _g_get_BeastInfoIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TuPoSuccessIns", _g_get_TuPoSuccessIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "UngetHeroInfoIns", _g_get_UngetHeroInfoIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroInfoMainIns", _g_get_HeroInfoMainIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReHeroMainIns", _g_get_ReHeroMainIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "UpStarSuccessIns", _g_get_UpStarSuccessIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "GodBlessInfoIns", _g_get_GodBlessInfoIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CommonSuccessInstance", _g_get_CommonSuccessInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "WanNengSuiPianIns", _g_get_WanNengSuiPianIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TelvarelJieShuoMingIns", _g_get_TelvarelJieShuoMingIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrailRewardIns", _g_get_TrailRewardIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReLingZangIns", _g_get_ReLingZangIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroBenifitIns", _g_get_HeroBenifitIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "OtherPlayerInfoMainIns", _g_get_OtherPlayerInfoMainIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ItemSourceWndInstance", _g_get_ItemSourceWndInstance);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LingZangTipIns", _g_get_LingZangTipIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChatMainWndIns", _g_get_ChatMainWndIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SmallChatWndIns", _g_get_SmallChatWndIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyMainTaskIns", _g_get_DailyMainTaskIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReconnectConfirmWndIns", _g_get_ReconnectConfirmWndIns);
                // The getters from here through SmallDialogController use names ending in Controll
                // or Controller; they are registered the same way as the window getters above and
                // sit in the same getter table, so Lua reads them with the same inst.Name syntax.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuideControll", _g_get_GuideControll);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DialogGuideControll", _g_get_DialogGuideControll);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossShowControll", _g_get_BossShowControll);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "InteractionControll", _g_get_InteractionControll);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RolesHeadBarManagerController", _g_get_RolesHeadBarManagerController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BankController", _g_get_BankController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LoginShowController", _g_get_LoginShowController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "CiDengController", _g_get_CiDengController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ZiWoXiuXingController", _g_get_ZiWoXiuXingController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "QuanMinChongCiController", _g_get_QuanMinChongCiController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "OpenFunctionController", _g_get_OpenFunctionController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskController", _g_get_TaskController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskRewardController", _g_get_TaskRewardController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BeastController", _g_get_BeastController);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SmallDialogController", _g_get_SmallDialogController);
                // EightDayActivity and BattleTalk follow the controller group without a suffix;
                // their keys are taken verbatim, like every other key in this list.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "EightDayActivity", _g_get_EightDayActivity);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BattleTalk", _g_get_BattleTalk);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PowerUpIns", _g_get_PowerUpIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BloodNewWndIns", _g_get_BloodNewWndIns);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyWndFromXL", _g_get_BuyWndFromXL);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionWnd", _g_get_ExpeditionWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroWingWnd", _g_get_HeroWingWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroWingWndSuccessWnd", _g_get_HeroWingWndSuccessWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterWnd", _g_get_SkyMonsterWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterShangZhenWnd", _g_get_SkyMonsterShangZhenWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterTeamWnd", _g_get_SkyMonsterTeamWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RuleDescriptionWnd", _g_get_RuleDescriptionWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterResultWnd", _g_get_SkyMonsterResultWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroWakeUpWnd", _g_get_HeroWakeUpWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterCommandWnd", _g_get_SkyMonsterCommandWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "FirstChargeWnd", _g_get_FirstChargeWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "VipWnd", _g_get_VipWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RechargeWnd", _g_get_RechargeWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SelfPlateWnd", _g_get_SelfPlateWnd);
                // Key strings are matched literally, so this member is reached in Lua only as
                // inst.ResolveShwoWnd, with the spelling shown.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResolveShwoWnd", _g_get_ResolveShwoWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlateGongMingWnd", _g_get_PlateGongMingWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterSupremacyWnd", _g_get_MasterSupremacyWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterSupremacyWaitWnd", _g_get_MasterSupremacyWaitWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterShowWnd", _g_get_MasterShowWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SevenVSSevenWnd", _g_get_SevenVSSevenWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyRankWnd", _g_get_SkyRankWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "SevenVSSevenCheckWnd", _g_get_SevenVSSevenCheckWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "RebuyItemWnd", _g_get_RebuyItemWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "LuckyWheelWnd", _g_get_LuckyWheelWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "WeiXinShareWnd", _g_get_WeiXinShareWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpansionPackWnd", _g_get_ExpansionPackWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpansionPackDLWnd", _g_get_ExpansionPackDLWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterElementWnd", _g_get_MasterElementWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonsterRideWnd", _g_get_MonsterRideWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "DamageTextWnd", _g_get_DamageTextWnd);
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "MovieWnd", _g_get_MovieWnd);
                // PreLoadingWnd is the 149th getter, counting from LoginWndInstance; this is the
                // end of the getter block that the 149 in BeginObjectRegister accounts for.
                Utils.RegisterFunc(L, Utils.GETTER_IDX, "PreLoadingWnd", _g_get_PreLoadingWnd);
                // Setters begin here and repeat the getter key list one for one. An assignment
                // such as inst.LoginWndInstance = v in Lua finds the key in the setter table and
                // calls _s_set_LoginWndInstance, which takes the value from the Lua stack. A key
                // present among the getters but missing here would make that member read-only from
                // Lua, so any member added to the getter block needs a matching line in this
                // block, and the setter count raised with it.
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LoginWndInstance", _s_set_LoginWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CreateCharacterWndInstance", _s_set_CreateCharacterWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HPWndWndInstance", _s_set_HPWndWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ResourceLoadWndInstance", _s_set_ResourceLoadWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TouchNoticeWndInstance", _s_set_TouchNoticeWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MessageTipWndInstance", _s_set_MessageTipWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BattleWndInstance", _s_set_BattleWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LogoWndInstance", _s_set_LogoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RoleBoardInstance", _s_set_RoleBoardInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CoverInstance", _s_set_CoverInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "EffectInstance", _s_set_EffectInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ReHeroListIns", _s_set_ReHeroListIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroZhuanJiIns", _s_set_HeroZhuanJiIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TaskWndInstance", _s_set_TaskWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "GetStoryTreasureBoxWndInstance", _s_set_GetStoryTreasureBoxWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ItemDataWndInstance", _s_set_ItemDataWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "EnemyInfoWndInstance", _s_set_EnemyInfoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SaoDangWndInstance", _s_set_SaoDangWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowRewardWndInstance", _s_set_ShowRewardWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BuyWndInstance", _s_set_BuyWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BagWndInstance", _s_set_BagWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SellItemWndInstance", _s_set_SellItemWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "UseItemWndInstance", _s_set_UseItemWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CombineItemWndInstance", _s_set_CombineItemWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowBattleResultWndInstance", _s_set_ShowBattleResultWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowBattleResultDataWndInstance", _s_set_ShowBattleResultDataWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerLevelUpWndInstance", _s_set_PlayerLevelUpWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MapWndInstance", _s_set_MapWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SystemMessageWndInstance", _s_set_SystemMessageWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShopWndInstance", _s_set_ShopWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChouKaWndInstance", _s_set_ChouKaWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "NewMailWndInstance", _s_set_NewMailWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MailDataWndInstance", _s_set_MailDataWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerInfoWndInstance", _s_set_PlayerInfoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroShowWndInstance", _s_set_HeroShowWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CreateTeamWndInstance", _s_set_CreateTeamWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TiLiInfoWndInstance", _s_set_TiLiInfoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DigTreasureInfoWndInstance", _s_set_DigTreasureInfoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendWndInstance", _s_set_FriendWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerCheckWndInstance", _s_set_PlayerCheckWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerListWndInstance", _s_set_PlayerListWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RankWndInstance", _s_set_RankWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BuyBuffWndInstance", _s_set_BuyBuffWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LadderWndInstance", _s_set_LadderWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LadderReadyWndInstance", _s_set_LadderReadyWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LadderPassWndInstance", _s_set_LadderPassWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "FunctionViewInstance", _s_set_FunctionViewInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MasterWndInstance", _s_set_MasterWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BuyItemWndInstance", _s_set_BuyItemWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MonsterHuntWndInstance", _s_set_MonsterHuntWndInstance);
                // Like every setter here, this one is looked up by the exact key string; the
                // setter table and the getter table are kept as separate tables, so a name has to
                // be registered in both for reads and writes to work.
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "GMWndInstance", _s_set_GMWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ColorAttributeUPWndInstance", _s_set_ColorAttributeUPWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "WaitingWndInstance", _s_set_WaitingWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerSetWndInstance", _s_set_PlayerSetWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelChapterWndInstance", _s_set_LevelChapterWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MainWndInstance", _s_set_MainWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "FormationWndInstance", _s_set_FormationWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillWndInstance", _s_set_SkillWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroBasicInfoWndInstance", _s_set_HeroBasicInfoWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DialogWndInstance", _s_set_DialogWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "UIBattleMonsterTipWndInstance", _s_set_UIBattleMonsterTipWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "UIAimWndInstance", _s_set_UIAimWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityNew", _s_set_ActivityNew);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DaLuoJinChi", _s_set_DaLuoJinChi);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PostipWndInstance", _s_set_PostipWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaMainIns", _s_set_ArenaMainIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ComTipIns", _s_set_ComTipIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaRecordIns", _s_set_ArenaRecordIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaRuleIns", _s_set_ArenaRuleIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaRewardIns", _s_set_ArenaRewardIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaLiShiXinGaoIns", _s_set_ArenaLiShiXinGaoIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpJieSuanIns", _s_set_PvpJieSuanIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBoardIns", _s_set_CallBoardIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerSetIns", _s_set_PlayerSetIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChangePlayerNameIns", _s_set_ChangePlayerNameIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChangePlayerIconIns", _s_set_ChangePlayerIconIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BeastListIns", _s_set_BeastListIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BeastInfoIns", _s_set_BeastInfoIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TuPoSuccessIns", _s_set_TuPoSuccessIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "UngetHeroInfoIns", _s_set_UngetHeroInfoIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroInfoMainIns", _s_set_HeroInfoMainIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ReHeroMainIns", _s_set_ReHeroMainIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "UpStarSuccessIns", _s_set_UpStarSuccessIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "GodBlessInfoIns", _s_set_GodBlessInfoIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CommonSuccessInstance", _s_set_CommonSuccessInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "WanNengSuiPianIns", _s_set_WanNengSuiPianIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TelvarelJieShuoMingIns", _s_set_TelvarelJieShuoMingIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TrailRewardIns", _s_set_TrailRewardIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ReLingZangIns", _s_set_ReLingZangIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroBenifitIns", _s_set_HeroBenifitIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "OtherPlayerInfoMainIns", _s_set_OtherPlayerInfoMainIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ItemSourceWndInstance", _s_set_ItemSourceWndInstance);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LingZangTipIns", _s_set_LingZangTipIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChatMainWndIns", _s_set_ChatMainWndIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SmallChatWndIns", _s_set_SmallChatWndIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DailyMainTaskIns", _s_set_DailyMainTaskIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ReconnectConfirmWndIns", _s_set_ReconnectConfirmWndIns);
                // The controller setters mirror the controller getters above, in the same order
                // and with the same key strings, so assigning inst.GuideControll from Lua reaches
                // _s_set_GuideControll.
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuideControll", _s_set_GuideControll);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DialogGuideControll", _s_set_DialogGuideControll);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BossShowControll", _s_set_BossShowControll);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "InteractionControll", _s_set_InteractionControll);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RolesHeadBarManagerController", _s_set_RolesHeadBarManagerController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BankController", _s_set_BankController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LoginShowController", _s_set_LoginShowController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "CiDengController", _s_set_CiDengController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ZiWoXiuXingController", _s_set_ZiWoXiuXingController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "QuanMinChongCiController", _s_set_QuanMinChongCiController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "OpenFunctionController", _s_set_OpenFunctionController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TaskController", _s_set_TaskController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "TaskRewardController", _s_set_TaskRewardController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BeastController", _s_set_BeastController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SmallDialogController", _s_set_SmallDialogController);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "EightDayActivity", _s_set_EightDayActivity);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BattleTalk", _s_set_BattleTalk);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PowerUpIns", _s_set_PowerUpIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BloodNewWndIns", _s_set_BloodNewWndIns);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "BuyWndFromXL", _s_set_BuyWndFromXL);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionWnd", _s_set_ExpeditionWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroWingWnd", _s_set_HeroWingWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroWingWndSuccessWnd", _s_set_HeroWingWndSuccessWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyMonsterWnd", _s_set_SkyMonsterWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyMonsterShangZhenWnd", _s_set_SkyMonsterShangZhenWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyMonsterTeamWnd", _s_set_SkyMonsterTeamWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RuleDescriptionWnd", _s_set_RuleDescriptionWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyMonsterResultWnd", _s_set_SkyMonsterResultWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroWakeUpWnd", _s_set_HeroWakeUpWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyMonsterCommandWnd", _s_set_SkyMonsterCommandWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "FirstChargeWnd", _s_set_FirstChargeWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "VipWnd", _s_set_VipWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RechargeWnd", _s_set_RechargeWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SelfPlateWnd", _s_set_SelfPlateWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ResolveShwoWnd", _s_set_ResolveShwoWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlateGongMingWnd", _s_set_PlateGongMingWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MasterSupremacyWnd", _s_set_MasterSupremacyWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MasterSupremacyWaitWnd", _s_set_MasterSupremacyWaitWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MasterShowWnd", _s_set_MasterShowWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SevenVSSevenWnd", _s_set_SevenVSSevenWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyRankWnd", _s_set_SkyRankWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "SevenVSSevenCheckWnd", _s_set_SevenVSSevenCheckWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "RebuyItemWnd", _s_set_RebuyItemWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "LuckyWheelWnd", _s_set_LuckyWheelWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "WeiXinShareWnd", _s_set_WeiXinShareWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpansionPackWnd", _s_set_ExpansionPackWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpansionPackDLWnd", _s_set_ExpansionPackDLWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MasterElementWnd", _s_set_MasterElementWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MonsterRideWnd", _s_set_MonsterRideWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "DamageTextWnd", _s_set_DamageTextWnd);
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "MovieWnd", _s_set_MovieWnd);
                // PreLoadingWnd closes the setter block as the 149th setter, matching both the
                // getter count and the setter count passed to BeginObjectRegister.
                Utils.RegisterFunc(L, Utils.SETTER_IDX, "PreLoadingWnd", _s_set_PreLoadingWnd);
            
            
            // Closes the object phase and attaches the filled tables to AllWndInstance for this
            // Lua state, which also releases the stack positions that METHOD_IDX, GETTER_IDX and
            // SETTER_IDX pointed at. The nulls supply no custom index or new-index handlers and no
            // base type, so Lua member lookups on an instance go only through the method, getter
            // and setter tables filled above. This call must come before BeginClassRegister, since
            // the class phase reuses stack positions near the top.
            Utils.EndObjectRegister(typeof(AllWndInstance), L, translator, null, null,
                null, null, null);
            // Opens the class phase for the same type. __CreateInstance is the function used when
            // Lua constructs an AllWndInstance through the class table. The counts 2, 1 and 0
            // match what follows: two class fields (Init and UnderlyingSystemType), one static
            // getter (Instance) and no static setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 0);
            // CLS_IDX is the class table, so Init is called on the type itself from Lua, as
            // AllWndInstance.Init(...), and goes to _m_Init_xlua_st_, not through an instance. It
            // is the first of the two class fields counted in BeginClassRegister.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Init", _m_Init_xlua_st_);
            // RegisterObject pushes the Type object through the translator and stores it under
            // UnderlyingSystemType in the class table, so Lua can get the System.Type for
            // AllWndInstance from the class table. This is the second class field in the count of
            // 2.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(AllWndInstance));
			
			
            // The only static getter, so AllWndInstance.Instance is readable from Lua but has no
            // matching setter, which is why the static setter count is 0. A script typically reads
            // this first and then uses the instance getters, setters and methods registered above
            // on the value it returns.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
			
			// Finishes the class phase for the same type and state. After this returns, both the
			// instance tables and the class table are attached, and scripts in L can use
			// AllWndInstance through the keys registered above; until this point the class-level
			// keys are not yet usable.
			Utils.EndClassRegister(type, L, translator);
        }
	}
}
