/*
 * Exposes the C# enum WndModuleDefine.WNDMODULE to Lua through xLua by building a class table that
 * holds one field per enum member, plus UnderlyingSystemType and a __CastFrom function. __Register
 * must run first, against a Lua state whose ObjectTranslator is in ObjectTranslatorPool.
 * __CastFrom later finds that same translator by the state pointer and turns a Lua number or
 * member-name string into an enum value pushed back to Lua. The 169 member names appear twice,
 * once as field registrations and once as string comparisons, in the same order. Both lists and
 * the field count passed to BeginClassRegister have to change together whenever the enum gains,
 * loses or renames a member.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// A static-only wrapper with no fields, so it carries no state between calls; everything it
    /// needs comes from the Lua state pointer and the translator looked up from it.
    /// </summary>
    public class WndModuleDefineWNDMODULEWrap 
    {
        /// <summary>
        /// Registration runs in a fixed order. The object (instance) side is opened and closed
        /// first. Then the class table is opened, every field and function is added, and it is
        /// closed. Utils.CLS_IDX refers to the class table that BeginClassRegister leaves on the
        /// Lua stack. Because of that, each RegisterObject and RegisterFunc call has to stay
        /// between BeginClassRegister and EndClassRegister. Moved outside that span, the same index
        /// would address a different stack slot.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up once and reused for every call below, because
			// RegisterObject needs it to turn each boxed enum constant into a Lua value.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The four zero counts declare no instance metamethods, methods, getters or setters.
			// An enum value handed to Lua therefore gets nothing per-instance from this wrapper;
			// all useful members live on the class table built afterwards.
			Utils.BeginObjectRegister(typeof(WndModuleDefine.WNDMODULE), L, translator, 0, 0, 0, 0, -1);
			// The five null arguments match the zero counts passed to BeginObjectRegister: there
			// are no metamethod, method, getter or setter tables to install, so the object
			// registration closes empty.
			Utils.EndObjectRegister(typeof(WndModuleDefine.WNDMODULE), L, translator, null, null, null, null, null);
            // The null creator registers no constructor for the class table. The field count 171
            // equals the 169 enum member names registered below, plus UnderlyingSystemType, plus
            // the __CastFrom function (169 + 1 + 1 = 171). Adding or removing a member means
            // adjusting this number alongside the new or removed RegisterObject line and its
            // __CastFrom branch. The two zeros mean no static getters or setters.
            Utils.BeginClassRegister(typeof(WndModuleDefine.WNDMODULE), L, null, 171, 0, 0); 
			// Each registration pairs a string key with a separately written enum constant.
			// Renaming the C# member makes this line fail to compile until the constant is
			// updated, but the string is independent. If only the constant is changed, Lua code
			// keeps seeing the old name as the field key, and __CastFrom keeps matching the old
			// string.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_None", WndModuleDefine.WNDMODULE.WND_None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LOGO", WndModuleDefine.WNDMODULE.WND_LOGO);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LOGIN", WndModuleDefine.WNDMODULE.WND_LOGIN);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CHALLENGESELLTE", WndModuleDefine.WNDMODULE.WND_CHALLENGESELLTE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DAMAGETEXT", WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MOVIE", WndModuleDefine.WNDMODULE.WND_MOVIE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PRELOADING", WndModuleDefine.WNDMODULE.WND_PRELOADING);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ROOT", WndModuleDefine.WNDMODULE.WND_ROOT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CREATEPLAYER", WndModuleDefine.WNDMODULE.WND_CREATEPLAYER);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_QUESTGUIDE", WndModuleDefine.WNDMODULE.WND_QUESTGUIDE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UNKNOWN", WndModuleDefine.WNDMODULE.WND_UNKNOWN);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HP", WndModuleDefine.WNDMODULE.WND_HP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ResourceLoad", WndModuleDefine.WNDMODULE.WND_ResourceLoad);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TouchNotice", WndModuleDefine.WNDMODULE.WND_TouchNotice);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MessageTip", WndModuleDefine.WNDMODULE.WND_MessageTip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Battle", WndModuleDefine.WNDMODULE.WND_Battle);
			// WND_LOGO and WND_LOGO2 are registered as two independent keys; the class table
			// treats them as unrelated fields whatever their numeric values are.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LOGO2", WndModuleDefine.WNDMODULE.WND_LOGO2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ROLEBOARD", WndModuleDefine.WNDMODULE.WND_ROLEBOARD);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_COVER", WndModuleDefine.WNDMODULE.WND_COVER);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_EFFECT", WndModuleDefine.WNDMODULE.WND_EFFECT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_GM", WndModuleDefine.WNDMODULE.WND_GM);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_STAR_UP", WndModuleDefine.WNDMODULE.WND_STAR_UP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Waiting", WndModuleDefine.WNDMODULE.WND_Waiting);
			// WND_PLAYERSET here and WND_PlayerSet further down differ only in letter case. Lua
			// table keys are case-sensitive, so both end up as separate fields, and Lua code must
			// use the exact casing of the one it means.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PLAYERSET", WndModuleDefine.WNDMODULE.WND_PLAYERSET);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LevelChapter", WndModuleDefine.WNDMODULE.WND_LevelChapter);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MAIN", WndModuleDefine.WNDMODULE.WND_MAIN);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_FORMATION", WndModuleDefine.WNDMODULE.WND_FORMATION);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ROLESKILL", WndModuleDefine.WNDMODULE.WND_ROLESKILL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HEROBASICINFO", WndModuleDefine.WNDMODULE.WND_HEROBASICINFO);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DIALOG", WndModuleDefine.WNDMODULE.WND_DIALOG);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MONSTERS_TIP", WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SCENCETITLE", WndModuleDefine.WNDMODULE.WND_SCENCETITLE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_AIM", WndModuleDefine.WNDMODULE.WND_AIM);
			// WND_Task and the later WND_Tasks are distinct keys; a Lua lookup of one never falls
			// through to the other.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Task", WndModuleDefine.WNDMODULE.WND_Task);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_GetStoryTreasureBox", WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ItemData", WndModuleDefine.WNDMODULE.WND_ItemData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_EnemyInfo", WndModuleDefine.WNDMODULE.WND_EnemyInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SaoDang", WndModuleDefine.WNDMODULE.WND_SaoDang);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ShowReward", WndModuleDefine.WNDMODULE.WND_ShowReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Buy", WndModuleDefine.WNDMODULE.WND_Buy);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Bag", WndModuleDefine.WNDMODULE.WND_Bag);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SellItem", WndModuleDefine.WNDMODULE.WND_SellItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UseItem", WndModuleDefine.WNDMODULE.WND_UseItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ShowBattleResult", WndModuleDefine.WNDMODULE.WND_ShowBattleResult);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ShowBattleResultData", WndModuleDefine.WNDMODULE.WND_ShowBattleResultData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlayerLevelUp", WndModuleDefine.WNDMODULE.WND_PlayerLevelUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Map", WndModuleDefine.WNDMODULE.WND_Map);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SystemMessage", WndModuleDefine.WNDMODULE.WND_SystemMessage);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Shop", WndModuleDefine.WNDMODULE.WND_Shop);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ChouKa", WndModuleDefine.WNDMODULE.WND_ChouKa);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Store", WndModuleDefine.WNDMODULE.WND_Store);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ACTIVITYNEW", WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DALUOJINCHI", WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BAILONGDIAN", WndModuleDefine.WNDMODULE.WND_BAILONGDIAN);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_POSTIP_WND", WndModuleDefine.WNDMODULE.WND_POSTIP_WND);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ARENAMAIN", WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_COMMOMTIP", WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ARENARECORD", WndModuleDefine.WNDMODULE.WND_ARENARECORD);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ARENARULE", WndModuleDefine.WNDMODULE.WND_ARENARULE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ARENAREWARDNEW", WndModuleDefine.WNDMODULE.WND_ARENAREWARDNEW);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ItemSourceWnd", WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BEASTLIST", WndModuleDefine.WNDMODULE.WND_BEASTLIST);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BEASTINFO", WndModuleDefine.WNDMODULE.WND_BEASTINFO);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_EQUIPBEAST", WndModuleDefine.WNDMODULE.WND_EQUIPBEAST);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CALLBOARD", WndModuleDefine.WNDMODULE.WND_CALLBOARD);
			// This is the mixed-case counterpart of WND_PLAYERSET registered earlier. Both keys
			// live side by side in the class table, and __CastFrom likewise tests each spelling in
			// its own branch.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlayerSet", WndModuleDefine.WNDMODULE.WND_PlayerSet);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TuPoSuccess", WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UngetHeroInfo", WndModuleDefine.WNDMODULE.WND_UngetHeroInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIHeroInfoMain", WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroUpStarSuccess", WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TrailReward", WndModuleDefine.WNDMODULE.WND_TrailReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Mail", WndModuleDefine.WNDMODULE.WND_Mail);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MailData", WndModuleDefine.WNDMODULE.WND_MailData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlayerInfo", WndModuleDefine.WNDMODULE.WND_PlayerInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroShow", WndModuleDefine.WNDMODULE.WND_HeroShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CreateTeam", WndModuleDefine.WNDMODULE.WND_CreateTeam);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TiLiInfo", WndModuleDefine.WNDMODULE.WND_TiLiInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DigTreasureInfo", WndModuleDefine.WNDMODULE.WND_DigTreasureInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LingZangTip", WndModuleDefine.WNDMODULE.WND_LingZangTip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_WaBaoRecord", WndModuleDefine.WNDMODULE.WND_WaBaoRecord);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ArenaLiShiXinGao", WndModuleDefine.WNDMODULE.WND_ArenaLiShiXinGao);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PvpJieSuan", WndModuleDefine.WNDMODULE.WND_PvpJieSuan);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ChangePlayerName", WndModuleDefine.WNDMODULE.WND_ChangePlayerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ChangePlayerIcon", WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_NewBeastInfo", WndModuleDefine.WNDMODULE.WND_NewBeastInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SkillData", WndModuleDefine.WNDMODULE.WND_SkillData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_NewBeastGet", WndModuleDefine.WNDMODULE.WND_NewBeastGet);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CombineItem", WndModuleDefine.WNDMODULE.WND_CombineItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_OtherPlayerInfoMain", WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ChatMain", WndModuleDefine.WNDMODULE.WND_ChatMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Friend", WndModuleDefine.WNDMODULE.WND_Friend);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlayerCheck", WndModuleDefine.WNDMODULE.WND_PlayerCheck);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlayerList", WndModuleDefine.WNDMODULE.WND_PlayerList);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SmallChat", WndModuleDefine.WNDMODULE.WND_SmallChat);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Rank", WndModuleDefine.WNDMODULE.WND_Rank);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DailyMainTask", WndModuleDefine.WNDMODULE.WND_DailyMainTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ReconnectConfirmWnd", WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ActivitySystem", WndModuleDefine.WNDMODULE.WND_ActivitySystem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Guide", WndModuleDefine.WNDMODULE.WND_Guide);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_DialogGuide", WndModuleDefine.WNDMODULE.WND_DialogGuide);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BossShow", WndModuleDefine.WNDMODULE.WND_BossShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Interaction", WndModuleDefine.WNDMODULE.WND_Interaction);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_RolesHeadBarManager", WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LingZhenMain", WndModuleDefine.WNDMODULE.WND_LingZhenMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LingZhenQiangDuo", WndModuleDefine.WNDMODULE.WND_LingZhenQiangDuo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LingZhenLogDetail", WndModuleDefine.WNDMODULE.WND_LingZhenLogDetail);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_OnLineReward", WndModuleDefine.WNDMODULE.WND_OnLineReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Bank", WndModuleDefine.WNDMODULE.WND_Bank);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LoginShow", WndModuleDefine.WNDMODULE.WND_LoginShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CiDeng", WndModuleDefine.WNDMODULE.WND_CiDeng);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ZiWoXiuXing", WndModuleDefine.WNDMODULE.WND_ZiWoXiuXing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_QuanMinChongCi", WndModuleDefine.WNDMODULE.WND_QuanMinChongCi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_OpenFunction", WndModuleDefine.WNDMODULE.WND_OpenFunction);
			// WND_Tasks is registered after WND_Task, and the two are looked up independently;
			// registration order has no effect on which value a key returns.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Tasks", WndModuleDefine.WNDMODULE.WND_Tasks);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TaskReward", WndModuleDefine.WNDMODULE.WND_TaskReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Beast", WndModuleDefine.WNDMODULE.WND_Beast);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SmallDialogWnd", WndModuleDefine.WNDMODULE.WND_SmallDialogWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_EightDay", WndModuleDefine.WNDMODULE.WND_EightDay);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BattleTalk", WndModuleDefine.WNDMODULE.WND_BattleTalk);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PowerUp", WndModuleDefine.WNDMODULE.WND_PowerUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BuyBuff", WndModuleDefine.WNDMODULE.WND_BuyBuff);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Ladder", WndModuleDefine.WNDMODULE.WND_Ladder);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LadderReady", WndModuleDefine.WNDMODULE.WND_LadderReady);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LadderPass", WndModuleDefine.WNDMODULE.WND_LadderPass);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ReLingZang", WndModuleDefine.WNDMODULE.WND_ReLingZang);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroBenifit", WndModuleDefine.WNDMODULE.WND_HeroBenifit);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_FunctionView", WndModuleDefine.WNDMODULE.WND_FunctionView);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ReHeroList", WndModuleDefine.WNDMODULE.WND_ReHeroList);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_GodBlessInfo", WndModuleDefine.WNDMODULE.WND_GodBlessInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ReHeroMain", WndModuleDefine.WNDMODULE.WND_ReHeroMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Master", WndModuleDefine.WNDMODULE.WND_Master);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BuyItem", WndModuleDefine.WNDMODULE.WND_BuyItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MonsterHunt", WndModuleDefine.WNDMODULE.WND_MonsterHunt);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BloodNew", WndModuleDefine.WNDMODULE.WND_BloodNew);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroZhuanJi", WndModuleDefine.WNDMODULE.WND_HeroZhuanJi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_WanNengSuiPian", WndModuleDefine.WNDMODULE.WND_WanNengSuiPian);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_TelvarelJieShuoMing", WndModuleDefine.WNDMODULE.WND_TelvarelJieShuoMing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_BuyFromXL", WndModuleDefine.WNDMODULE.WND_BuyFromXL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Expedition", WndModuleDefine.WNDMODULE.WND_Expedition);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroWing", WndModuleDefine.WNDMODULE.WND_HeroWing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_CommonSuccess", WndModuleDefine.WNDMODULE.WND_CommonSuccess);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_HeroWingSuccess", WndModuleDefine.WNDMODULE.WND_HeroWingSuccess);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyMonsterWnd", WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyMonsterShangZhenWnd", WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIRuleDescriptionWnd", WndModuleDefine.WNDMODULE.WND_UIRuleDescriptionWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyMonsterResultWnd", WndModuleDefine.WNDMODULE.WND_UISkyMonsterResultWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIHeroWakeUp", WndModuleDefine.WNDMODULE.WND_UIHeroWakeUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyMonsterCommandWnd", WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIFirstCharge", WndModuleDefine.WNDMODULE.WND_UIFirstCharge);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Vip", WndModuleDefine.WNDMODULE.WND_Vip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_Recharge", WndModuleDefine.WNDMODULE.WND_Recharge);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_SelfPlate", WndModuleDefine.WNDMODULE.WND_SelfPlate);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_ResolveShow", WndModuleDefine.WNDMODULE.WND_ResolveShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PlateGongMing", WndModuleDefine.WNDMODULE.WND_PlateGongMing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MasterSupremacy", WndModuleDefine.WNDMODULE.WND_MasterSupremacy);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MasterSupremacyWait", WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_RebuyItemWnd", WndModuleDefine.WNDMODULE.WND_RebuyItemWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_LuckyWheelWnd", WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MasterShowWnd", WndModuleDefine.WNDMODULE.WND_MasterShowWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_WeiXinShareWnd", WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyMonsterTeamWnd", WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISevenVSSevenWnd", WndModuleDefine.WNDMODULE.WND_UISevenVSSevenWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISkyRankWnd", WndModuleDefine.WNDMODULE.WND_UISkyRankWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UISevenVSSevenCheckWnd", WndModuleDefine.WNDMODULE.WND_UISevenVSSevenCheckWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIExpansionPackWnd", WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_UIExpansionPackDLWnd", WndModuleDefine.WNDMODULE.WND_UIExpansionPackDLWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MasterElementWnd", WndModuleDefine.WNDMODULE.WND_MasterElementWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_MonsterRideWnd", WndModuleDefine.WNDMODULE.WND_MonsterRideWnd);
			// WND_PREDEFINED_END is registered like any other member. Lua can read it as a field,
			// and __CastFrom accepts its name, so nothing here treats it as an end marker or
			// excludes it.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "WND_PREDEFINED_END", WndModuleDefine.WNDMODULE.WND_PREDEFINED_END);
			
			
			// UnderlyingSystemType stores the System.Type object for the enum on the class table.
			// Lua code can then reach the C# type itself, for example to hand it to APIs that
			// expect a Type.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(WndModuleDefine.WNDMODULE));
			// __CastFrom is the only function placed on the class table. It is how Lua code
			// converts a plain number or a member-name string into this enum type.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // Closes the class table opened by BeginClassRegister. It has to come after every
            // field and function registration, since those address the table by its stack
            // position.
            Utils.EndClassRegister(typeof(WndModuleDefine.WNDMODULE), L, translator);
        }

        
        /// <summary>
        /// The attribute marks __CastFrom as a static callback that native Lua code invokes
        /// directly. It matters on ahead-of-time compiled platforms (Mono AOT and IL2CPP), where
        /// native-to-managed callbacks must be declared this way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			// The callback receives only the state pointer, so the translator is looked up again
			// here from that pointer rather than held in a field. It is the one registered for
			// this Lua state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // Only the first Lua argument is examined; any further arguments passed to __CastFrom
		    // are ignored.
		    LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// A Lua number is cast straight to the enum. A C# enum cast performs no range check,
			// so any integer yields a WNDMODULE value, including integers that match none of the
			// registered names.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// For example, __CastFrom(5) reads 5 from stack slot 1, casts it to WNDMODULE, and
				// pushes that value through the translator's dedicated push method for this enum.
				// Which named member 5 corresponds to is decided by the enum's declaration, not by
				// this wrapper.
				translator.PushWndModuleDefineWNDMODULE(L, (WndModuleDefine.WNDMODULE)LuaAPI.xlua_tointeger(L, 1));
				// Returning 1 tells Lua that exactly one value was pushed as the result.
				return 1;
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// The string branch is a linear chain of exact, case-sensitive comparisons in the
				// same order as the registrations above; the first equal string wins. For example,
				// "WND_Bag" is the 41st comparison, so it matches after 40 failed ones. An unknown
				// string fails all 169 before reaching the error branch.
				if(LuaAPI.xlua_is_eq_str(L, 1, "WND_None")) 
				{
					// Every branch only pushes its constant and falls through to the single return
					// 1 after the chain, so a match never returns from inside its block.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_None);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LOGO")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LOGO);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LOGIN")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LOGIN);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CHALLENGESELLTE")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CHALLENGESELLTE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DAMAGETEXT")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MOVIE")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MOVIE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PRELOADING")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PRELOADING);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ROOT")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ROOT);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CREATEPLAYER")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CREATEPLAYER);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_QUESTGUIDE")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_QUESTGUIDE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UNKNOWN")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UNKNOWN);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HP")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ResourceLoad")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ResourceLoad);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TouchNotice")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TouchNotice);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MessageTip")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MessageTip);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Battle")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Battle);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LOGO2")) 
				{
					// The comparison is whole-string equality, not a prefix test. "WND_LOGO" was
					// checked earlier yet cannot capture "WND_LOGO2"; it fails that earlier test
					// and reaches this branch.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LOGO2);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ROLEBOARD")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ROLEBOARD);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_COVER")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_COVER);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_EFFECT")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_EFFECT);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_GM")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_GM);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_STAR_UP")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_STAR_UP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Waiting")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Waiting);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PLAYERSET")) 
				{
					// Matches only the all-capitals spelling. "WND_PlayerSet" fails here and is
					// handled by its own branch later in the chain.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PLAYERSET);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LevelChapter")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LevelChapter);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MAIN")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MAIN);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_FORMATION")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_FORMATION);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ROLESKILL")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ROLESKILL);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HEROBASICINFO")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HEROBASICINFO);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DIALOG")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DIALOG);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MONSTERS_TIP")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SCENCETITLE")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SCENCETITLE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_AIM")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_AIM);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Task")) 
				{
					// "WND_Tasks" is tested much later; because equality is exact, "WND_Tasks"
					// fails this check instead of being taken as "WND_Task".
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Task);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_GetStoryTreasureBox")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ItemData")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ItemData);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_EnemyInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_EnemyInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SaoDang")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SaoDang);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ShowReward")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ShowReward);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Buy")) 
				{
					// Several later names start with "WND_Buy" (WND_BuyBuff, WND_BuyItem,
					// WND_BuyFromXL). Exact equality keeps this earlier branch from capturing
					// them, so the chain's order does not need longer names first.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Buy);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Bag")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Bag);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SellItem")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SellItem);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UseItem")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UseItem);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ShowBattleResult")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ShowBattleResult);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ShowBattleResultData")) 
				{
					// WND_ShowBattleResult was tested just before this. With exact matching, the
					// longer "WND_ShowBattleResultData" passes over it and lands here.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ShowBattleResultData);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlayerLevelUp")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlayerLevelUp);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Map")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Map);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SystemMessage")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SystemMessage);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Shop")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Shop);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ChouKa")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ChouKa);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Store")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Store);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ACTIVITYNEW")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DALUOJINCHI")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BAILONGDIAN")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BAILONGDIAN);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_POSTIP_WND")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_POSTIP_WND);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ARENAMAIN")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_COMMOMTIP")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ARENARECORD")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ARENARECORD);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ARENARULE")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ARENARULE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ARENAREWARDNEW")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ARENAREWARDNEW);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ItemSourceWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BEASTLIST")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BEASTLIST);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BEASTINFO")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BEASTINFO);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_EQUIPBEAST")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_EQUIPBEAST);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CALLBOARD")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CALLBOARD);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlayerSet")) 
				{
					// The mixed-case spelling has its own branch, separate from WND_PLAYERSET. Lua
					// code passing either exact spelling gets that member; any other casing falls
					// through to the error.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlayerSet);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TuPoSuccess")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UngetHeroInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UngetHeroInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIHeroInfoMain")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroUpStarSuccess")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TrailReward")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TrailReward);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Mail")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Mail);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MailData")) 
				{
					// WND_Mail, tested just above, shares this prefix; exact equality routes
					// "WND_MailData" here instead.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MailData);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlayerInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlayerInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroShow")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroShow);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CreateTeam")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CreateTeam);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TiLiInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TiLiInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DigTreasureInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DigTreasureInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LingZangTip")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LingZangTip);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_WaBaoRecord")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_WaBaoRecord);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ArenaLiShiXinGao")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ArenaLiShiXinGao);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PvpJieSuan")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PvpJieSuan);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ChangePlayerName")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ChangePlayerName);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ChangePlayerIcon")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_NewBeastInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_NewBeastInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SkillData")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SkillData);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_NewBeastGet")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_NewBeastGet);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CombineItem")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CombineItem);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_OtherPlayerInfoMain")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ChatMain")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ChatMain);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Friend")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Friend);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlayerCheck")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlayerCheck);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlayerList")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlayerList);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SmallChat")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SmallChat);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Rank")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Rank);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DailyMainTask")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DailyMainTask);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ReconnectConfirmWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ActivitySystem")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ActivitySystem);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Guide")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Guide);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_DialogGuide")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_DialogGuide);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BossShow")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BossShow);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Interaction")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Interaction);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_RolesHeadBarManager")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LingZhenMain")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LingZhenMain);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LingZhenQiangDuo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LingZhenQiangDuo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LingZhenLogDetail")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LingZhenLogDetail);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_OnLineReward")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_OnLineReward);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Bank")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Bank);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LoginShow")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LoginShow);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CiDeng")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CiDeng);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ZiWoXiuXing")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ZiWoXiuXing);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_QuanMinChongCi")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_QuanMinChongCi);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_OpenFunction")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_OpenFunction);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Tasks")) 
				{
					// The plural name reaches this branch only because the earlier WND_Task test
					// requires the whole string to be equal.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Tasks);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TaskReward")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TaskReward);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Beast")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Beast);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SmallDialogWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SmallDialogWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_EightDay")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_EightDay);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BattleTalk")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BattleTalk);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PowerUp")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PowerUp);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BuyBuff")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BuyBuff);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Ladder")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Ladder);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LadderReady")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LadderReady);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LadderPass")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LadderPass);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ReLingZang")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ReLingZang);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroBenifit")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroBenifit);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_FunctionView")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_FunctionView);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ReHeroList")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ReHeroList);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_GodBlessInfo")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_GodBlessInfo);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ReHeroMain")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ReHeroMain);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Master")) 
				{
					// Later names such as WND_MasterSupremacy, WND_MasterSupremacyWait,
					// WND_MasterShowWnd and WND_MasterElementWnd begin with this text. They still
					// pass through this test and match their own branches further down.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Master);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BuyItem")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BuyItem);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MonsterHunt")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MonsterHunt);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BloodNew")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BloodNew);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroZhuanJi")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroZhuanJi);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_WanNengSuiPian")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_WanNengSuiPian);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_TelvarelJieShuoMing")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_TelvarelJieShuoMing);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_BuyFromXL")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_BuyFromXL);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Expedition")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Expedition);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroWing")) 
				{
					// "WND_HeroWingSuccess" is checked a few branches later; this test does not
					// capture it, since the whole string must be equal.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroWing);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_CommonSuccess")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_CommonSuccess);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_HeroWingSuccess")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_HeroWingSuccess);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyMonsterWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyMonsterShangZhenWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIRuleDescriptionWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIRuleDescriptionWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyMonsterResultWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyMonsterResultWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIHeroWakeUp")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIHeroWakeUp);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyMonsterCommandWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIFirstCharge")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIFirstCharge);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Vip")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Vip);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_Recharge")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_Recharge);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_SelfPlate")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_SelfPlate);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_ResolveShow")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_ResolveShow);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PlateGongMing")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PlateGongMing);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MasterSupremacy")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MasterSupremacy);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MasterSupremacyWait")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_RebuyItemWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_RebuyItemWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_LuckyWheelWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MasterShowWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MasterShowWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_WeiXinShareWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyMonsterTeamWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISevenVSSevenWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISevenVSSevenWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISkyRankWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISkyRankWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UISevenVSSevenCheckWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UISevenVSSevenCheckWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIExpansionPackWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_UIExpansionPackDLWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_UIExpansionPackDLWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MasterElementWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MasterElementWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_MonsterRideWnd")) 
				{
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_MonsterRideWnd);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "WND_PREDEFINED_END")) 
				{
					// The final and 169th comparison. A name that matches nothing, including an
					// empty string or a wrong-case spelling, costs all 169 comparisons before the
					// error branch.
					translator.PushWndModuleDefineWNDMODULE(L, WndModuleDefine.WNDMODULE.WND_PREDEFINED_END);
				}
				else
				{
					// An unmatched string raises a Lua error with this message instead of pushing
					// a default value, so a Lua caller sees a failed call (catchable with pcall)
					// rather than a silent fallback.
					return LuaAPI.luaL_error(L, "invalid string for WndModuleDefine.WNDMODULE!");
				}
				// Shared by every matching string branch: each pushed exactly one value, so one
				// result is reported.
				return 1;
			}
			else
			{
				// Every other argument type ends here: nil, boolean, table, function and userdata.
				// That includes a value that is already a WNDMODULE, since it is not a Lua number
				// or string. The message ends with the LuaTypes name of the argument's type, for
				// example LUA_TBOOLEAN for true or false.
				return LuaAPI.luaL_error(L, "invalid lua type for WndModuleDefine.WNDMODULE! Expect number or string, got + " + lua_type);
			}
        }
	}
}
