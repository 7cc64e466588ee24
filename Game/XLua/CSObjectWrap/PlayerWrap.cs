/*
 * Binds the C# Player class into an XLua Lua state so Lua scripts can call its instance methods,
 * read its properties and use its static members. __Register first looks up the ObjectTranslator
 * tied to the state. It then fills the per-instance tables between BeginObjectRegister and
 * EndObjectRegister, and afterwards fills the class table between BeginClassRegister and
 * EndClassRegister. Every entry pairs a Lua-visible key string with a callback of this partial
 * class, so scripts index by the key, not the C# method name. Both Begin/End pairs work on tables
 * held on the Lua stack, so registrations must stay inside their own pair and the two pairs must
 * not interleave.
 */
namespace XLua.CSObjectWrap
{
    using System;
    public partial class PlayerWrap
    {
        /// <summary>
        /// Works on one Lua state at a time, identified by the raw pointer L. Everything registered
        /// here lives only in that state, so each state that needs Player must be passed through
        /// this method.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The translator is looked up by the state pointer rather than created, so this
            // registration attaches to whichever translator already serves L. The same instance is
            // handed to both Begin/End pairs below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The four counts are table size hints that follow the entries below: 0 metamethods,
            // 194 methods from the METHOD_IDX calls, 23 getters and 3 setters. When a registration
            // is added or removed, the matching count should change with it so the hints keep
            // matching. The leading 0 reserves no metamethod slots, and none of the keys below are
            // metamethods.
            Utils.BeginObjectRegister(typeof(Player), L, translator, 0, 194, 23, 3, -1);
            // METHOD_IDX entries are called from Lua with colon syntax, as in
            // player:ResValue(...), so the Player instance arrives ahead of the method's own
            // arguments. Each call sets its key into the method table by name, so a repeated key
            // would replace the earlier callback rather than add a second one.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResValue", _m_ResValue);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBitFlag", _m_GetBitFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFlag", _m_GetFlag);
            // Get-prefixed keys in this run are still methods and need a call, as in
            // player:GetItem(...). Only the GETTER_IDX keys further down are read without
            // parentheses, so moving a name between the two groups changes how Lua must use it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetItem", _m_GetItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetItemCount", _m_GetItemCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHero", _m_GetHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRebuyItem", _m_GetRebuyItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHeroByID", _m_GetHeroByID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMainHero", _m_GetMainHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RandHeroTemplate", _m_RandHeroTemplate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHeroListByElement", _m_GetHeroListByElement);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHeroList", _m_GetHeroList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEquipList", _m_GetEquipList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChapter", _m_GetChapter);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMail", _m_GetMail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetControlProperty", _m_GetControlProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCommonActivity", _m_GetCommonActivity);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEightDayProperty", _m_GetEightDayProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDoubleRewardRate", _m_GetDoubleRewardRate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActivityRankValue", _m_GetActivityRankValue);
            // Registration order has no effect on lookup because entries are stored by key. The
            // position of StartProperty, PreStart, Start and End in this list therefore says
            // nothing about the order Lua must call them in.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartProperty", _m_StartProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartInViewData", _m_StartInViewData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndProperty", _m_EndProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PreStart", _m_PreStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "End", _m_End);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPropertyUpdateStart", _m_OnPropertyUpdateStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPropertyUpdate", _m_OnPropertyUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPropertyUpdateEnd", _m_OnPropertyUpdateEnd);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterSpace", _m_OnEnterSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterSpace", _m_EnterSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FillSpaceNPC", _m_FillSpaceNPC);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterGVESpace", _m_OnEnterGVESpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterMultiBattleSpace", _m_OnEnterMultiBattleSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterTowerSpace", _m_OnEnterTowerSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterExpeditionSpace", _m_OnEnterExpeditionSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterBattleSpace", _m_OnEnterBattleSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterMainSpace", _m_OnEnterMainSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExitSpace", _m_OnExitSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGMExec", _m_OnGMExec);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPosition", _m_GetPosition);
            // UpdateReqMoveTo and REQ_MoveTo are distinct keys with distinct callbacks. Lua table
            // lookup is case-sensitive, so scripts must match each key's exact case and
            // underscores.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateReqMoveTo", _m_UpdateReqMoveTo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "REQ_MoveTo", _m_REQ_MoveTo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsEnableWear", _m_IsEnableWear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndMovie", _m_EndMovie);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndCaveEnterMovie", _m_EndCaveEnterMovie);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "REQ_Dash", _m_REQ_Dash);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomPing", _m_OnRoomPing);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSweepMission", _m_OnSweepMission);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClearSpace", _m_OnClearSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExpeditionClearSpace", _m_OnExpeditionClearSpace);
            // The key is exposed exactly as spelled, and Lua scripts must index it the same way.
            // The same holds for the Arnane and Grab variants registered below, since each string
            // is its own lookup key.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChallengeSellteMode", _m_GetChallengeSellteMode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PingStat", _m_PingStat);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TimeScale", _m_TimeScale);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveToNPC", _m_MoveToNPC);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSwitchPetCDTime", _m_GetSwitchPetCDTime);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartBattleProperty", _m_StartBattleProperty);
            // This is the instance AddBuff, reached as player:AddBuff(...). A static AddBuff is
            // also registered on the class table further down, and the two are kept apart because
            // they live in different tables.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddBuff", _m_AddBuff);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetArnaneChallengeSellteMode", _m_GetArnaneChallengeSellteMode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGrabChallengeSellteMode", _m_GetGrabChallengeSellteMode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSpaceLoot", _m_OnSpaceLoot);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChat", _m_OnChat);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLeaveSpace", _m_OnLeaveSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResponePlayerFightNextEnemies", _m_OnResponePlayerFightNextEnemies);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResponePlayerAcquireHang", _m_OnResponePlayerAcquireHang);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGlobalNotice", _m_OnGlobalNotice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRewardResult", _m_OnRewardResult);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBuyActiveShop", _m_OnBuyActiveShop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCheckBattle", _m_OnCheckBattle);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCharacter", _m_GetCharacter);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCreatePlayerInSpace", _m_OnCreatePlayerInSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDeletePlayerInSpace", _m_OnDeletePlayerInSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSyncPos", _m_OnSyncPos);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoSyncPos", _m_DoSyncPos);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTrialRewardRes", _m_OnTrialRewardRes);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSelectPvpTargets", _m_OnSelectPvpTargets);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnArenaLog", _m_OnArenaLog);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLevelUp", _m_OnLevelUp);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnActivateBlood", _m_OnActivateBlood);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAllLoadFinish", _m_OnAllLoadFinish);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFireSkill", _m_OnFireSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSummonObject", _m_OnSummonObject);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoFireSkill", _m_DoFireSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSyncHP", _m_OnSyncHP);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoSyncHP", _m_DoSyncHP);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSetAction", _m_OnSetAction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnShowOtherDetail", _m_OnShowOtherDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCreateNPC", _m_OnCreateNPC);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDigReward", _m_OnDigReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDigFriendBox", _m_OnDigFriendBox);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDigSpace", _m_OnDigSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnOpenTreasureBox", _m_OnOpenTreasureBox);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnOneTreasureBox", _m_OnOneTreasureBox);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRetApplyMsg", _m_OnRetApplyMsg);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "KickTeamPlayer", _m_KickTeamPlayer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDelNPC", _m_OnDelNPC);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTreasureEliteList", _m_OnTreasureEliteList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChangeBattleHero", _m_OnChangeBattleHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnActivityInfo", _m_OnActivityInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDigPVP", _m_OnDigPVP);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRequestReady", _m_OnRequestReady);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSpaceDamageList", _m_OnSpaceDamageList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSetOtherFlag", _m_OnSetOtherFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWatchPlayer", _m_OnWatchPlayer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChangeBattlePlayerState", _m_OnChangeBattlePlayerState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInviteDuel", _m_OnInviteDuel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnStartDuelReady", _m_OnStartDuelReady);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDuelState", _m_OnDuelState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDuelResult", _m_OnDuelResult);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnArenaClearSpace", _m_OnArenaClearSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayMovment", _m_OnPlayMovment);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnHeroAttribute", _m_OnHeroAttribute);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChangeBuff", _m_OnChangeBuff);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAddFriendApplyReply", _m_OnAddFriendApplyReply);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSkyMonsterInviteApplyReply", _m_OnSkyMonsterInviteApplyReply);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFriendListReply", _m_OnFriendListReply);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRefreshFriendInfoReply", _m_OnRefreshFriendInfoReply);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnNoticeFriendPlayerID", _m_OnNoticeFriendPlayerID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayerRankInfo", _m_OnPlayerRankInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnHeroRankInfo", _m_OnHeroRankInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayerBeastRankInfo", _m_OnPlayerBeastRankInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGlobalPlayerRank", _m_OnGlobalPlayerRank);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFestivalReward", _m_OnFestivalReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAccountDiable", _m_OnAccountDiable);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTowerSweep", _m_OnTowerSweep);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFinishTowerSpace", _m_OnFinishTowerSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTowerDie", _m_OnTowerDie);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTowerFinal", _m_OnTowerFinal);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBankExchange", _m_OnBankExchange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTreasureGetFriendBoxList", _m_OnTreasureGetFriendBoxList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetGlobalLevelInfo", _m_OnGetGlobalLevelInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDominateStrength", _m_OnDominateStrength);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDominateStarup", _m_OnDominateStarup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDominateActive", _m_OnDominateActive);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDominateLingQiAddExp", _m_OnDominateLingQiAddExp);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDominateBeastAddExp", _m_OnDominateBeastAddExp);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExpeditionInfo", _m_OnExpeditionInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChangeExpedition", _m_OnChangeExpedition);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExpeditionSlotHP", _m_OnExpeditionSlotHP);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomIP", _m_OnRoomIP);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetFriendState", _m_OnGetFriendState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGroupDetail", _m_OnGroupDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnQuitGroup", _m_OnQuitGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInviteGroup", _m_OnInviteGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWaitMatchRoom", _m_OnWaitMatchRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomDetail", _m_OnRoomDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomMemberChange", _m_OnRoomMemberChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomError", _m_OnRoomError);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRollDetail", _m_OnRollDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGroupBattleFlag", _m_OnGroupBattleFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAoyiPoint", _m_OnAoyiPoint);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnHotDrawCard", _m_OnHotDrawCard);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFesttivalEightDay", _m_OnFesttivalEightDay);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFesttivalEightDayChange", _m_OnFesttivalEightDayChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFoundationData", _m_OnFoundationData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCommonActivityInfo", _m_OnCommonActivityInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnOperateActivityChange", _m_OnOperateActivityChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayerRequestChargeList", _m_OnPlayerRequestChargeList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInscriptionResonse", _m_OnInscriptionResonse);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnZhuZaiZhengBaDetail", _m_OnZhuZaiZhengBaDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnZhuZaiZhengBaRank", _m_OnZhuZaiZhengBaRank);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDoubleRewardDetail", _m_OnDoubleRewardDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFestivalDropDetail", _m_OnFestivalDropDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSelfControlObject", _m_OnSelfControlObject);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResSyncGTData", _m_OnResSyncGTData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerOpenTime", _m_OnServerOpenTime);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSendVoice", _m_OnSendVoice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLuckyWheelDetail", _m_OnLuckyWheelDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetZhuZaiZhengHonourAvatar", _m_OnGetZhuZaiZhengHonourAvatar);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSkyMonsterNotice", _m_OnSkyMonsterNotice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSevenBattleDetail", _m_OnSevenBattleDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdateSevenBattleGroup", _m_OnUpdateSevenBattleGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSevenBattleSelfRank", _m_OnSevenBattleSelfRank);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSevenBattleRankInfo", _m_OnSevenBattleRankInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSevenBattleTopicChange", _m_OnSevenBattleTopicChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRecharge", _m_OnRecharge);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnElementBattleDetail", _m_OnElementBattleDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnElementRank", _m_OnElementRank);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnElementClearSpace", _m_OnElementClearSpace);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRequestChargeSign", _m_OnRequestChargeSign);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerError", _m_OnServerError);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTeamList", _m_OnTeamList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTeamDetail", _m_OnTeamDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTeamResult", _m_OnTeamResult);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTeamInvite", _m_OnTeamInvite);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayerStateList", _m_OnPlayerStateList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBattleRecordHistory", _m_OnBattleRecordHistory);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCrossCostDetail", _m_OnCrossCostDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCrossCostSelfInfo", _m_OnCrossCostSelfInfo);
            // These two keys are spelled differently from each other, and each must be used by
            // scripts exactly as registered. Renaming one string does not touch the other or its
            // callback.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnJiuGongGeRecords", _m_OnJiuGongGeRecords);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnJuGongGeDetail", _m_OnJuGongGeDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnShowRedPackage", _m_OnShowRedPackage);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGainRedPackage", _m_OnGainRedPackage);
            // This is the last METHOD_IDX entry, so the method count of 194 passed to
            // BeginObjectRegister covers the run of method registrations that ends here.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnOpenSystem", _m_OnOpenSystem);
            // GETTER_IDX entries are read from Lua as plain fields, as in player.Exp, with no call
            // parentheses. The callback runs on every read, so the value is fetched from the C#
            // object each time rather than kept in Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLocalPlayer", _g_get_IsLocalPlayer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Exp", _g_get_Exp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "JinBi", _g_get_JinBi);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GoldBlessNum", _g_get_GoldBlessNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "YuanBao", _g_get_YuanBao);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BindYuanBao", _g_get_BindYuanBao);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DaQian", _g_get_DaQian);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TowerCoin", _g_get_TowerCoin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Tili", _g_get_Tili);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TelvarelLi", _g_get_TelvarelLi);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SpellPoint", _g_get_SpellPoint);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionExp", _g_get_ExpeditionExp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionCoin", _g_get_ExpeditionCoin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SoulStone", _g_get_SoulStone);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TianYouExp", _g_get_TianYouExp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Property", _g_get_Property);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RPC", _g_get_RPC);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RoomRPC", _g_get_RoomRPC);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Caller", _g_get_Caller);
            // m_EquipIDList, MainSpacePos and LastGm are the only keys with both a getter and a
            // setter, so they are the only instance members Lua can assign. The other twenty
            // getters are read-only from Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_EquipIDList", _g_get_m_EquipIDList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainSpacePos", _g_get_MainSpacePos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastGm", _g_get_LastGm);
            // Setter callbacks receive the instance and the assigned value from a Lua assignment
            // such as player.LastGm = v. The setter count of 3 passed to BeginObjectRegister
            // matches these three lines.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_EquipIDList", _s_set_m_EquipIDList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MainSpacePos", _s_set_MainSpacePos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LastGm", _s_set_LastGm);

			
			// Closes the instance registration and pops the tables opened by BeginObjectRegister,
			// so every instance entry must come before this line. The null arguments supply none
			// of the optional indexer, base-type or array hooks the call accepts. As a result,
			// instance keys missing from the tables above get no fallback from this registration.
			Utils.EndObjectRegister(typeof(Player), L, translator, null, null, null, null, null);

            // Starts the class table used for Player.X access from Lua. __CreateInstance is the
            // callback run when Lua constructs a Player. The counts 6, 2 and 0 are size hints for
            // five static functions plus the UnderlyingSystemType object, two class getters and no
            // class setters.
            Utils.BeginClassRegister(typeof(Player), L, __CreateInstance, 6, 2, 0);
            // CLS_IDX functions are called with dot syntax, as in Player.GetShowPlayerID(...), and
            // receive no instance argument. The _xlua_st_ suffix appears only on the C# callback
            // name; the Lua key leaves it off.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LocalShowPlayerID", _m_LocalShowPlayerID_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetShowPlayerID", _m_GetShowPlayerID_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPlayerIDByShowID", _m_GetPlayerIDByShowID_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PrintRoute", _m_PrintRoute_xlua_st_);
            // Registers AddBuff a second time, now on the class table, so Player.AddBuff(...)
            // reaches the static callback while player:AddBuff(...) reaches the instance one.
            // Neither entry overwrites the other because the tables are separate.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddBuff", _m_AddBuff_xlua_st_);
            // Stores Player's System.Type as a plain value rather than a function, so Lua can read
            // Player.UnderlyingSystemType to get the C# type object.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Player));
			
			
            // Class getters are read as Player.LocalPlayer and Player.LocalPlayerID. The class
            // setter count of 0 passed above means neither has a matching setter, so Lua can read
            // these statics but not assign them through this table.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "LocalPlayer", _g_get_LocalPlayer);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "LocalPlayerID", _g_get_LocalPlayerID);

            
			// Finishes the class table and pops it, so no class entries may be added after this
			// line. Once it returns, Player is usable from Lua through both the instance and class
			// tables built above.
			Utils.EndClassRegister(typeof(Player), L, translator);
        }
    }
}
