/*
 * Exposes PlayerReceiveProperty to Lua through xLua. __Register fills the object's method, getter
 * and setter tables and the class table, and points each Lua name at a static callback here. Each
 * callback finds the ObjectTranslator for its Lua state, reads arguments from fixed stack slots,
 * works on the C# object and returns how many values it left for Lua. Instance callbacks take the
 * object from slot 1 through Self, member setters take the new value from slot 2 through Value,
 * and static hook setters take a Lua function from slot 1. Exceptions caught in the try blocks
 * become Lua errors through Error.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Every member is static and each callback looks the translator up again from L, so nothing is
    /// kept between calls.
    /// </summary>
    public class PlayerReceivePropertyWrap
    {
        /// <summary>
        /// Binds the type for one Lua state. The counts given to BeginObjectRegister and
        /// BeginClassRegister equal the registrations made before each matching End call, so adding
        /// or removing a registration should keep them equal.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is what converts between C# objects and Lua values in the callbacks
            // below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(PlayerReceiveProperty);

            // The counts are 0 metamethods, 4 methods, 97 instance getters and 97 instance
            // setters, which matches the RegisterFunc calls up to EndObjectRegister.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 97, 97, -1);
            // Four instance methods. A Lua colon call such as obj:Clear() puts the object in slot
            // 1, which is where Self reads it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPropertyUpdate", _m_OnPropertyUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartProperty", _m_StartProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndProperty", _m_EndProperty);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clear", _m_Clear);

            // One getter per member, in field order. These strings are the keys Lua scripts use,
            // and renaming a C# field does not change them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AccountName", _g_get_AccountName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerName", _g_get_PlayerName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Level", _g_get_Level);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VIPLevel", _g_get_VIPLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Faction", _g_get_Faction);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Occupation", _g_get_Occupation);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Avartar", _g_get_Avartar);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Wing", _g_get_Wing);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CreateTime", _g_get_CreateTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerDesc", _g_get_PlayerDesc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuideID", _g_get_GuideID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasZhenPoint", _g_get_HasZhenPoint);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipBlessLevel", _g_get_EquipBlessLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ItemList", _g_get_ItemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroPropertyList", _g_get_HeroPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SpaceServantPropertyList", _g_get_SpaceServantPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChapterList", _g_get_ChapterList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MissionList", _g_get_MissionList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NowMissionID", _g_get_NowMissionID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MailList", _g_get_MailList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResValueList", _g_get_ResValueList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ControlList", _g_get_ControlList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrialPropertyList", _g_get_TrialPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaInfo", _g_get_ArenaInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaRankRewardInfo", _g_get_ArenaRankRewardInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShopItemList", _g_get_ShopItemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TreasureList", _g_get_TreasureList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TreasureSysStatus", _g_get_TreasureSysStatus);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BoxList", _g_get_BoxList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DigRecordList", _g_get_DigRecordList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipPropertyList", _g_get_EquipPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipAchieveList", _g_get_EquipAchieveList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendList", _g_get_FriendList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendBlackList", _g_get_FriendBlackList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendApplyList", _g_get_FriendApplyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendAppliedList", _g_get_FriendAppliedList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendSelfPropertyList", _g_get_FriendSelfPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FestivalInfo", _g_get_FestivalInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FestivalReceivedList", _g_get_FestivalReceivedList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyTaskPropertyList", _g_get_DailyTaskPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainTaskPropertyList", _g_get_MainTaskPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FestivalSelfStateList", _g_get_FestivalSelfStateList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SharePropertyList", _g_get_SharePropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TowerInfo", _g_get_TowerInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BankLevel", _g_get_BankLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BankCurrentLevelExp", _g_get_BankCurrentLevelExp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OpenFunctionReward", _g_get_OpenFunctionReward);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ServerRedPoint", _g_get_ServerRedPoint);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GlobalLevelFlag", _g_get_GlobalLevelFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GlobalLevelReward", _g_get_GlobalLevelReward);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DominateCommonProperty", _g_get_DominateCommonProperty);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DominateEquipSoltInfoList", _g_get_DominateEquipSoltInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroBlessLevel", _g_get_HeroBlessLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DominateLingQiList", _g_get_DominateLingQiList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DominateBeastList", _g_get_DominateBeastList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DominateStoneList", _g_get_DominateStoneList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskList", _g_get_TaskList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FinishTask", _g_get_FinishTask);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionLevel", _g_get_ExpeditionLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionFinishCount", _g_get_ExpeditionFinishCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionRewardLevel", _g_get_ExpeditionRewardLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionJumpSlot", _g_get_ExpeditionJumpSlot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionHeroHP", _g_get_ExpeditionHeroHP);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HunterList", _g_get_HunterList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HunterBoxReward", _g_get_HunterBoxReward);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GlobalTrialPropertyList", _g_get_GlobalTrialPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HotCardDataRound", _g_get_HotCardDataRound);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HotCardDataNextTime", _g_get_HotCardDataNextTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyBlessLevel", _g_get_SkyBlessLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CreateDays", _g_get_CreateDays);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EightDayList", _g_get_EightDayList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EightDaySellItemNumList", _g_get_EightDaySellItemNumList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EightDayVersionTime", _g_get_EightDayVersionTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FirstRechargeFlag", _g_get_FirstRechargeFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RechargeFlag", _g_get_RechargeFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VipFreeRewardFlag", _g_get_VipFreeRewardFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VipSellRewardFlag", _g_get_VipSellRewardFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FoundationTaskList", _g_get_FoundationTaskList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FoundationRewardList", _g_get_FoundationRewardList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OperateActivityList", _g_get_OperateActivityList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CommonActivityInfo", _g_get_CommonActivityInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "InscriptionItemList", _g_get_InscriptionItemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ZhuZaiZhengBaRewardFlag", _g_get_ZhuZaiZhengBaRewardFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RebuyList", _g_get_RebuyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DoubleRewardList", _g_get_DoubleRewardList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MobilePhoneBindInfo", _g_get_MobilePhoneBindInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RewardFlagList", _g_get_RewardFlagList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PacketFlag", _g_get_PacketFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BadgeActiveID", _g_get_BadgeActiveID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BadgeList", _g_get_BadgeList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ElementTaskList", _g_get_ElementTaskList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityRankValue", _g_get_ActivityRankValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrumpTemplateID", _g_get_TrumpTemplateID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrumpItemList", _g_get_TrumpItemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrumpAvatarList", _g_get_TrumpAvatarList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CeMaYangBianPropertyList", _g_get_CeMaYangBianPropertyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "JiuGongGeProperty", _g_get_JiuGongGeProperty);

            // The setters mirror the getters one for one. An assignment from Lua replaces the
            // member object on the instance rather than changing its contents.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AccountName", _s_set_AccountName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerName", _s_set_PlayerName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Level", _s_set_Level);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "VIPLevel", _s_set_VIPLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Faction", _s_set_Faction);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Occupation", _s_set_Occupation);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Avartar", _s_set_Avartar);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Wing", _s_set_Wing);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CreateTime", _s_set_CreateTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerDesc", _s_set_PlayerDesc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuideID", _s_set_GuideID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HasZhenPoint", _s_set_HasZhenPoint);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EquipBlessLevel", _s_set_EquipBlessLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ItemList", _s_set_ItemList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroPropertyList", _s_set_HeroPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SpaceServantPropertyList", _s_set_SpaceServantPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChapterList", _s_set_ChapterList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MissionList", _s_set_MissionList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NowMissionID", _s_set_NowMissionID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MailList", _s_set_MailList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ResValueList", _s_set_ResValueList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ControlList", _s_set_ControlList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TrialPropertyList", _s_set_TrialPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaInfo", _s_set_ArenaInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ArenaRankRewardInfo", _s_set_ArenaRankRewardInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShopItemList", _s_set_ShopItemList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TreasureList", _s_set_TreasureList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TreasureSysStatus", _s_set_TreasureSysStatus);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BoxList", _s_set_BoxList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DigRecordList", _s_set_DigRecordList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EquipPropertyList", _s_set_EquipPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EquipAchieveList", _s_set_EquipAchieveList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendList", _s_set_FriendList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendBlackList", _s_set_FriendBlackList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendApplyList", _s_set_FriendApplyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendAppliedList", _s_set_FriendAppliedList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FriendSelfPropertyList", _s_set_FriendSelfPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FestivalInfo", _s_set_FestivalInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FestivalReceivedList", _s_set_FestivalReceivedList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DailyTaskPropertyList", _s_set_DailyTaskPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MainTaskPropertyList", _s_set_MainTaskPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FestivalSelfStateList", _s_set_FestivalSelfStateList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SharePropertyList", _s_set_SharePropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TowerInfo", _s_set_TowerInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BankLevel", _s_set_BankLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BankCurrentLevelExp", _s_set_BankCurrentLevelExp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OpenFunctionReward", _s_set_OpenFunctionReward);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ServerRedPoint", _s_set_ServerRedPoint);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GlobalLevelFlag", _s_set_GlobalLevelFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GlobalLevelReward", _s_set_GlobalLevelReward);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DominateCommonProperty", _s_set_DominateCommonProperty);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DominateEquipSoltInfoList", _s_set_DominateEquipSoltInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeroBlessLevel", _s_set_HeroBlessLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DominateLingQiList", _s_set_DominateLingQiList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DominateBeastList", _s_set_DominateBeastList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DominateStoneList", _s_set_DominateStoneList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TaskList", _s_set_TaskList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FinishTask", _s_set_FinishTask);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionLevel", _s_set_ExpeditionLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionFinishCount", _s_set_ExpeditionFinishCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionRewardLevel", _s_set_ExpeditionRewardLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionJumpSlot", _s_set_ExpeditionJumpSlot);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ExpeditionHeroHP", _s_set_ExpeditionHeroHP);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HunterList", _s_set_HunterList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HunterBoxReward", _s_set_HunterBoxReward);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GlobalTrialPropertyList", _s_set_GlobalTrialPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HotCardDataRound", _s_set_HotCardDataRound);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HotCardDataNextTime", _s_set_HotCardDataNextTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkyBlessLevel", _s_set_SkyBlessLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CreateDays", _s_set_CreateDays);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EightDayList", _s_set_EightDayList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EightDaySellItemNumList", _s_set_EightDaySellItemNumList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EightDayVersionTime", _s_set_EightDayVersionTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FirstRechargeFlag", _s_set_FirstRechargeFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RechargeFlag", _s_set_RechargeFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "VipFreeRewardFlag", _s_set_VipFreeRewardFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "VipSellRewardFlag", _s_set_VipSellRewardFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FoundationTaskList", _s_set_FoundationTaskList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FoundationRewardList", _s_set_FoundationRewardList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OperateActivityList", _s_set_OperateActivityList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CommonActivityInfo", _s_set_CommonActivityInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "InscriptionItemList", _s_set_InscriptionItemList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ZhuZaiZhengBaRewardFlag", _s_set_ZhuZaiZhengBaRewardFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RebuyList", _s_set_RebuyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DoubleRewardList", _s_set_DoubleRewardList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MobilePhoneBindInfo", _s_set_MobilePhoneBindInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RewardFlagList", _s_set_RewardFlagList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PacketFlag", _s_set_PacketFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BadgeActiveID", _s_set_BadgeActiveID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BadgeList", _s_set_BadgeList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ElementTaskList", _s_set_ElementTaskList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityRankValue", _s_set_ActivityRankValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TrumpTemplateID", _s_set_TrumpTemplateID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TrumpItemList", _s_set_TrumpItemList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TrumpAvatarList", _s_set_TrumpAvatarList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CeMaYangBianPropertyList", _s_set_CeMaYangBianPropertyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "JiuGongGeProperty", _s_set_JiuGongGeProperty);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Class table: __CreateInstance handles construction, followed by 4 class fields
            // (ConvertChannel, SIZE, INDEX_PROPERTY_COUNT, UnderlyingSystemType) and 5 getter and
            // setter pairs for the static hooks.
            Utils.BeginClassRegister(type, L, __CreateInstance, 4, 5, 5);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertChannel", _m_ConvertChannel_xlua_st_);
            // These values are read from the static readonly fields at registration time.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SIZE", PlayerReceiveProperty.SIZE);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "INDEX_PROPERTY_COUNT", PlayerReceiveProperty.INDEX_PROPERTY_COUNT);
            // UnderlyingSystemType gives Lua the System.Type object for the class.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            // Static hook accessors. Lua installs a handler by assigning a function to one of
            // these class fields, which sets the static delegate that PlayerReceiveProperty checks
            // before running its own code.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "lua_Register", _g_get_lua_Register);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "lua_StartProperty", _g_get_lua_StartProperty);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "lua_EndProperty", _g_get_lua_EndProperty);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "lua_Clear", _g_get_lua_Clear);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "lua_OnPropertyUpdate", _g_get_lua_OnPropertyUpdate);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "lua_Register", _s_set_lua_Register);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "lua_StartProperty", _s_set_lua_StartProperty);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "lua_EndProperty", _s_set_lua_EndProperty);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "lua_Clear", _s_set_lua_Clear);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "lua_OnPropertyUpdate", _s_set_lua_OnPropertyUpdate);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Slot 1 holds the target of instance methods and member access. The direct cast throws
        /// InvalidCastException if that slot holds a C# object of another type.
        /// </summary>
        static PlayerReceiveProperty Self(ObjectTranslator translator, IntPtr L)
        {
            return (PlayerReceiveProperty)translator.FastGetCSObj(L, 1);
        }

        /// <summary>
        /// Setter helper. Slot 2 holds the value Lua is assigning; GetObject converts it toward
        /// typeof(T) and the result is cast to T.
        /// </summary>
        static T Value<T>(ObjectTranslator translator, IntPtr L)
        {
            return (T)translator.GetObject(L, 2, typeof(T));
        }

        /// <summary>
        /// Raises a Lua error whose message is "c# exception:" followed by e.ToString(), which
        /// includes the exception's type, message and stack trace. Callers return its result
        /// directly.
        /// </summary>
        static int Error(IntPtr L, Exception e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + e);
        }

        /// <summary>
        /// Constructor entry. The check accepts only a stack holding exactly one value and then
        /// pushes one new instance as the single result. Any other count, for example one extra
        /// argument that makes the count 2, goes to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    translator.Push(L, new PlayerReceiveProperty());
                    return 1;
                }
            }
            catch (Exception e) { return Error(L, e); }
            // Reached only when the count check fails; an exception thrown inside the try returns
            // through Error instead.
            return LuaAPI.luaL_error(L, "invalid arguments to PlayerReceiveProperty constructor!");
        }

        /// <summary>
        /// Static function, so arguments start at slot 1 and no object is involved. lua_toboolean
        /// follows Lua truthiness: nil and false read as false and every other value, including 0,
        /// reads as true, while omitted arguments are nil. Example: ConvertChannel(true, nil, 1)
        /// passes (true, false, true) and pushes 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertChannel_xlua_st_(IntPtr L)
        {
            try
            {
                bool isServer = LuaAPI.lua_toboolean(L, 1);
                bool isClient = LuaAPI.lua_toboolean(L, 2);
                bool isOffline = LuaAPI.lua_toboolean(L, 3);
                // The ushort result is pushed as a Lua integer, and returning 1 tells Lua there is
                // one result.
                LuaAPI.xlua_pushinteger(L, PlayerReceiveProperty.ConvertChannel(isServer, isClient, isOffline));
                return 1;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Lua-callable OnPropertyUpdate, with the object in slot 1, the index in slot 2, the
        /// stream in slot 3 and the entity in slot 4. If lua_OnPropertyUpdate is set, this call
        /// goes straight to that Lua handler instead of the C# switch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPropertyUpdate(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PlayerReceiveProperty self = Self(translator, L);
            try
            {
                // lua_tonumber yields a double, and the cast to byte drops any fraction toward
                // zero (14.9 becomes 14). Whole numbers from 0 to 97, other than 6, reach a
                // member.
                byte index = (byte)LuaAPI.lua_tonumber(L, 2);
                ViIStream stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                self.OnPropertyUpdate(index, stream, entity);
                // The method returns no values to Lua.
                return 0;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Lua-callable StartProperty. Unlike OnPropertyUpdate, the index is read with
        /// xlua_tointeger and narrowed to ushort, so in the default unchecked context 65536 wraps
        /// to 0 and 65537 to 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PlayerReceiveProperty self = Self(translator, L);
            try
            {
                ushort index = (ushort)LuaAPI.xlua_tointeger(L, 2);
                ViIStream stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                self.StartProperty(index, stream, entity);
                return 0;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Only the entity, in slot 2, is passed on; the object is in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PlayerReceiveProperty self = Self(translator, L);
            try
            {
                ViEntity entity = (ViEntity)translator.GetObject(L, 2, typeof(ViEntity));
                self.EndProperty(entity);
                return 0;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Takes no arguments beyond the object. With lua_Clear unset the call has no effect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Clear(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PlayerReceiveProperty self = Self(translator, L);
            try
            {
                self.Clear();
                return 0;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Pushes AccountName, the index-0 string member, as the single result. Lua receives the
        /// wrapper object, not a plain string, and a failure in Self or Push becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AccountName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).AccountName); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes PlayerName, the index-1 member whose DataBinding supplies the name type during
        /// updates.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).PlayerName); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the ViReceiveDataInt16 member Level (index 2). Lua reads its value through the
        /// wrapper's own members, not as a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Level(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).Level); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes VIPLevel, the Int16 member at index 3, as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VIPLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).VIPLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes Faction, the UInt8 member at index 4; errors from Self or Push become Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Faction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).Faction); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes Occupation, the UInt8 member at index 5, as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Occupation(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).Occupation); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes Avartar, the Int32 member at index 7, the first index after the gap at 6.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Avartar(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).Avartar); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes Wing, the Int32 member at index 8, as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Wing(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).Wing); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes CreateTime, the unsigned 64-bit member at index 9.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CreateTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).CreateTime); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes PlayerDesc, the index-10 string sized by RECEIVE_DATA_STRING_SIZE.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerDesc(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).PlayerDesc); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes GuideID, the Int32 member at index 11.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GuideID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).GuideID); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HasZhenPoint, the signed 8-bit member at index 12.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HasZhenPoint(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HasZhenPoint); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EquipBlessLevel, the signed 8-bit member at index 13.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EquipBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EquipBlessLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ItemList, the int-keyed dictionary at index 14, as one result; a failure in Self
        /// or Push becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ItemList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HeroPropertyList, the int-keyed dictionary at index 15.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HeroPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HeroPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes SpaceServantPropertyList, the int-keyed dictionary at index 16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SpaceServantPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).SpaceServantPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ChapterList, the int-keyed dictionary at index 17.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ChapterList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ChapterList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes MissionList, the int-keyed dictionary at index 18.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MissionList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).MissionList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes NowMissionID, the UInt32 member at index 19.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NowMissionID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).NowMissionID); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes MailList, the dictionary keyed by long at index 20.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MailList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).MailList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ResValueList, the ushort-keyed Int64Property dictionary at index 21.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ResValueList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ResValueList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ControlList, the ushort-keyed dictionary at index 22.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ControlList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ControlList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TrialPropertyList, the uint-keyed dictionary at index 23.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrialPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TrialPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ArenaInfo, the composite member at index 24, as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ArenaInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ArenaRankRewardInfo, the Int32 member at index 25.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaRankRewardInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ArenaRankRewardInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ShopItemList, the int-keyed dictionary at index 26.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ShopItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ShopItemList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TreasureList, the dictionary keyed by short at index 27.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TreasureList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TreasureList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TreasureSysStatus, the UInt8 member at index 28.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TreasureSysStatus(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TreasureSysStatus); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes BoxList, the Int32Property array at index 29.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BoxList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).BoxList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DigRecordList, the array at index 30.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DigRecordList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DigRecordList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EquipPropertyList, the int-keyed dictionary at index 31.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EquipPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EquipPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EquipAchieveList, the int-keyed dictionary at index 32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EquipAchieveList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EquipAchieveList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FriendList (index 33), one of four collections that share the ulong-keyed
        /// FriendBaseProperty type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FriendList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FriendBlackList, the same type as FriendList but at index 34.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendBlackList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FriendBlackList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FriendApplyList, the same type again at index 35.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendApplyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FriendApplyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FriendAppliedList, the last of the four, at index 36.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendAppliedList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FriendAppliedList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FriendSelfPropertyList, the ulong-keyed dictionary at index 37.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FriendSelfPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FriendSelfPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FestivalInfo, the composite member at index 38.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FestivalInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FestivalInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FestivalReceivedList, the array at index 39.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FestivalReceivedList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FestivalReceivedList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DailyTaskPropertyList, the ulong-keyed dictionary at index 40.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DailyTaskPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DailyTaskPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes MainTaskPropertyList, the same type as the previous getter's member but at index
        /// 41.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MainTaskPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).MainTaskPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FestivalSelfStateList, the int-keyed dictionary at index 42.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FestivalSelfStateList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FestivalSelfStateList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes SharePropertyList, the ulong-keyed dictionary at index 43.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SharePropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).SharePropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TowerInfo, the composite member at index 44.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TowerInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TowerInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes BankLevel, the Int32 member at index 45.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BankLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).BankLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes BankCurrentLevelExp, the Int32 member at index 46.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BankCurrentLevelExp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).BankCurrentLevelExp); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes OpenFunctionReward, the int set at index 47.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OpenFunctionReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).OpenFunctionReward); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ServerRedPoint, the Int32 member at index 48.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ServerRedPoint(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ServerRedPoint); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes GlobalLevelFlag, the Int32 member at index 49.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GlobalLevelFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).GlobalLevelFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes GlobalLevelReward, the Int32 member at index 50.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GlobalLevelReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).GlobalLevelReward); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DominateCommonProperty, the composite member at index 51.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DominateCommonProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DominateCommonProperty); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DominateEquipSoltInfoList, the int-keyed dictionary at index 52.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DominateEquipSoltInfoList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DominateEquipSoltInfoList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HeroBlessLevel, the Int32 member at index 53.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HeroBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HeroBlessLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DominateLingQiList, the ushort-keyed dictionary at index 54.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DominateLingQiList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DominateLingQiList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DominateBeastList, the int-keyed dictionary at index 55.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DominateBeastList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DominateBeastList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DominateStoneList, the int-keyed dictionary at index 56.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DominateStoneList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DominateStoneList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TaskList, the int-keyed Int32Property dictionary at index 57.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TaskList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FinishTask, the int set at index 58.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FinishTask(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FinishTask); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ExpeditionLevel, the Int16 member at index 59.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ExpeditionLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ExpeditionFinishCount, the Int16 member at index 60.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionFinishCount(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ExpeditionFinishCount); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ExpeditionRewardLevel, the Int16 member at index 61.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionRewardLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ExpeditionRewardLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ExpeditionJumpSlot, the Int16 member at index 62.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionJumpSlot(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ExpeditionJumpSlot); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ExpeditionHeroHP, the int-keyed Int8Property dictionary at index 63.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionHeroHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ExpeditionHeroHP); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HunterList, the int-keyed dictionary at index 64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HunterList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HunterList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HunterBoxReward, the UInt8 member at index 65.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HunterBoxReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HunterBoxReward); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes GlobalTrialPropertyList, the uint-keyed dictionary at index 66.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GlobalTrialPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).GlobalTrialPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HotCardDataRound, the Int32 member at index 67.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HotCardDataRound(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HotCardDataRound); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes HotCardDataNextTime, the signed 64-bit member at index 68.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HotCardDataNextTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).HotCardDataNextTime); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes SkyBlessLevel, the Int32 member at index 69.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkyBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).SkyBlessLevel); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes CreateDays, the Int32 member at index 70.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CreateDays(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).CreateDays); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EightDayList, the EightDay-typed dictionary at index 71.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EightDayList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EightDayList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EightDaySellItemNumList, the int-keyed Int32Property dictionary at index 72.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EightDaySellItemNumList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EightDaySellItemNumList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes EightDayVersionTime, the signed 64-bit member at index 73.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EightDayVersionTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).EightDayVersionTime); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FirstRechargeFlag, the signed 8-bit member at index 74.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FirstRechargeFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FirstRechargeFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes RechargeFlag, the Int32 member at index 75.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RechargeFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).RechargeFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes VipFreeRewardFlag, the Int32 member at index 76.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VipFreeRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).VipFreeRewardFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes VipSellRewardFlag, the Int32 member at index 77.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_VipSellRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).VipSellRewardFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FoundationTaskList, an EightDay-typed dictionary at index 78.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FoundationTaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FoundationTaskList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes FoundationRewardList, an EightDay-typed dictionary at index 79.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FoundationRewardList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).FoundationRewardList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes OperateActivityList, the int-keyed dictionary at index 80.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OperateActivityList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).OperateActivityList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes CommonActivityInfo, the int-keyed dictionary at index 81.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CommonActivityInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).CommonActivityInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes InscriptionItemList, the int-keyed dictionary at index 82.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_InscriptionItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).InscriptionItemList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ZhuZaiZhengBaRewardFlag, the Int32 member at index 83.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ZhuZaiZhengBaRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ZhuZaiZhengBaRewardFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes RebuyList, the sbyte-keyed dictionary at index 84.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RebuyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).RebuyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes DoubleRewardList, the sbyte-keyed Int8Property dictionary at index 85.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DoubleRewardList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).DoubleRewardList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes MobilePhoneBindInfo, the composite member at index 86.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MobilePhoneBindInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).MobilePhoneBindInfo); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes RewardFlagList, the sbyte-keyed Int32Property dictionary at index 87.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RewardFlagList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).RewardFlagList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes PacketFlag, the Int32 member at index 88.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PacketFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).PacketFlag); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes BadgeActiveID, the signed 8-bit member at index 89.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BadgeActiveID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).BadgeActiveID); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes BadgeList, the sbyte-keyed dictionary at index 90.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BadgeList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).BadgeList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ElementTaskList, an EightDay-typed dictionary at index 91.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ElementTaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ElementTaskList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ActivityRankValue, the sbyte-keyed Int32Property dictionary at index 92.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActivityRankValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).ActivityRankValue); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TrumpTemplateID, the Int32 member at index 93.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrumpTemplateID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TrumpTemplateID); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TrumpItemList, the int-keyed dictionary at index 94.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrumpItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TrumpItemList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes TrumpAvatarList, the int-keyed Int32Property dictionary at index 95.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrumpAvatarList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).TrumpAvatarList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes CeMaYangBianPropertyList, the ulong-keyed FestivalSelfState dictionary at index
        /// 96.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CeMaYangBianPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).CeMaYangBianPropertyList); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes JiuGongGeProperty, the composite member at the highest index, 97.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_JiuGongGeProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, Self(translator, L).JiuGongGeProperty); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Class getter with no object argument. It pushes the current lua_Register delegate, which
        /// is null until Lua assigns one.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lua_Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, PlayerReceiveProperty.lua_Register); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the lua_StartProperty delegate, or null if no handler has been assigned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lua_StartProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, PlayerReceiveProperty.lua_StartProperty); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the lua_EndProperty delegate as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lua_EndProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, PlayerReceiveProperty.lua_EndProperty); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the lua_Clear delegate as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lua_Clear(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, PlayerReceiveProperty.lua_Clear); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the lua_OnPropertyUpdate delegate; a non-null value means OnPropertyUpdate is
        /// forwarding to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lua_OnPropertyUpdate(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { translator.Push(L, PlayerReceiveProperty.lua_OnPropertyUpdate); }
            catch (Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Replaces AccountName with the ViReceiveDataString in slot 2. Later index-0 updates go to
        /// the new object, and a value of another C# type fails the cast and becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AccountName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).AccountName = Value<ViReceiveDataString>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces PlayerName. The new object's DataBinding must be a
        /// ReceiveDataEntityNameProperty, or the next index-1 update throws when it reads NameType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayerName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).PlayerName = Value<ViReceiveDataString>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces Level with the ViReceiveDataInt16 from slot 2, and index-2 updates then fill
        /// the new object. The method returns no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Level(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).Level = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces VIPLevel; the slot-2 value must cast to ViReceiveDataInt16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VIPLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).VIPLevel = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces Faction; the slot-2 value must cast to ViReceiveDataUInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Faction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).Faction = Value<ViReceiveDataUInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces Occupation; later index-5 updates go to the assigned object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Occupation(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).Occupation = Value<ViReceiveDataUInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces Avartar with a ViReceiveDataInt32 from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Avartar(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).Avartar = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces Wing; index-8 updates follow the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Wing(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).Wing = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces CreateTime; the slot-2 value must cast to ViReceiveDataUInt64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CreateTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).CreateTime = Value<ViReceiveDataUInt64>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces PlayerDesc with a ViReceiveDataString from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayerDesc(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).PlayerDesc = Value<ViReceiveDataString>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces GuideID; index-11 updates then reach the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GuideID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).GuideID = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HasZhenPoint; the slot-2 value must cast to ViReceiveDataInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HasZhenPoint(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HasZhenPoint = Value<ViReceiveDataInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EquipBlessLevel with a ViReceiveDataInt8 from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EquipBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EquipBlessLevel = Value<ViReceiveDataInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ItemList. The slot-2 object must be this exact generic dictionary type, because
        /// a dictionary with other type arguments is a different type and fails the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ItemList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataItemProperty, ItemProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HeroPropertyList; index-15 updates go to the assigned dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HeroPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HeroPropertyList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHeroProperty, HeroProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces SpaceServantPropertyList with a dictionary of the same generic type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SpaceServantPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).SpaceServantPropertyList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataSpaceServantProperty, SpaceServantProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ChapterList; later index-17 updates fill the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ChapterList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ChapterList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataChapterProperty, ChapterProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces MissionList with an int-keyed dictionary of the same type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MissionList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).MissionList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataMissionProperty, MissionProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces NowMissionID; the slot-2 value must cast to ViReceiveDataUInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NowMissionID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).NowMissionID = Value<ViReceiveDataUInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces MailList, whose type needs the long key paired with ViStreamInt64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MailList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).MailList = Value<ViReceiveDataDictionary<ViStreamInt64, long, ReceiveDataMailProperty, MailProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ResValueList with a ushort-keyed Int64Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ResValueList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ResValueList = Value<ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ControlList; index-22 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ControlList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ControlList = Value<ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataControlProperty, ControlProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TrialPropertyList with a uint-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TrialPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TrialPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTrialProperty, TrialProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ArenaInfo; the slot-2 value must cast to ReceiveDataArenaProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ArenaInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ArenaInfo = Value<ReceiveDataArenaProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ArenaRankRewardInfo with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ArenaRankRewardInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ArenaRankRewardInfo = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ShopItemList; index-26 updates then reach the assigned dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ShopItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ShopItemList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataShopItemProperty, ShopItemProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TreasureList, whose type is keyed by short through ViStreamInt16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TreasureList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TreasureList = Value<ViReceiveDataDictionary<ViStreamInt16, short, ReceiveDataTreasureProperty, TreasureProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TreasureSysStatus with a ViReceiveDataUInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TreasureSysStatus(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TreasureSysStatus = Value<ViReceiveDataUInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces BoxList with an Int32Property array; index-29 updates follow it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BoxList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).BoxList = Value<ViReceiveDataArray<ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DigRecordList with an array of the same element types.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DigRecordList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DigRecordList = Value<ViReceiveDataArray<ReceiveDataTreasureDigRecord, TreasureDigRecord>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EquipPropertyList with an int-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EquipPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EquipPropertyList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipProperty, EquipProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EquipAchieveList; later index-32 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EquipAchieveList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EquipAchieveList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEquipAchieveProperty, EquipAchieveProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FriendList. Because indices 33 to 36 share one type, the cast accepts any of
        /// those four collections, and assigning one here makes two fields refer to the same
        /// object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FriendList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FriendBlackList; the cast accepts any of the four collections of the shared
        /// type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendBlackList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FriendBlackList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FriendApplyList with a ulong-keyed FriendBaseProperty dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendApplyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FriendApplyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FriendAppliedList; index-36 updates go to the assigned object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendAppliedList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FriendAppliedList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FriendSelfPropertyList with a ulong-keyed FriendSelfProperty dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FriendSelfPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FriendSelfPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendSelfProperty, FriendSelfProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FestivalInfo; the value must cast to ReceiveDataFestivalDataProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FestivalInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FestivalInfo = Value<ReceiveDataFestivalDataProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FestivalReceivedList with an array of the same element types.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FestivalReceivedList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FestivalReceivedList = Value<ViReceiveDataArray<ReceiveDataFestivalReceiveProperty, FestivalReceiveProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DailyTaskPropertyList, which shares its type with MainTaskPropertyList.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DailyTaskPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DailyTaskPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces MainTaskPropertyList; index-41 updates follow the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MainTaskPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).MainTaskPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FestivalSelfStateList. The int key means CeMaYangBianPropertyList's ulong-keyed
        /// object fails this cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FestivalSelfStateList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FestivalSelfStateList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces SharePropertyList with a ulong-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SharePropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).SharePropertyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalShareStateProperty, FestivalShareStateProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TowerInfo; the value must cast to ReceiveDataTowerProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TowerInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TowerInfo = Value<ReceiveDataTowerProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces BankLevel with a ViReceiveDataInt32 from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BankLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).BankLevel = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces BankCurrentLevelExp; index-46 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BankCurrentLevelExp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).BankCurrentLevelExp = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces OpenFunctionReward with an int set of the same generic type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OpenFunctionReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).OpenFunctionReward = Value<ViReceiveDataSet<ViStreamInt32, int>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ServerRedPoint with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ServerRedPoint(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ServerRedPoint = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces GlobalLevelFlag; index-49 updates then reach the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GlobalLevelFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).GlobalLevelFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces GlobalLevelReward with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GlobalLevelReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).GlobalLevelReward = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DominateCommonProperty; the value must cast to ReceiveDataDominateProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DominateCommonProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DominateCommonProperty = Value<ReceiveDataDominateProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DominateEquipSoltInfoList with an int-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DominateEquipSoltInfoList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DominateEquipSoltInfoList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateEquipSoltInfo, DominateEquipSoltInfo>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HeroBlessLevel; index-53 updates follow the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HeroBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HeroBlessLevel = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DominateLingQiList with a ushort-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DominateLingQiList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DominateLingQiList = Value<ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataDominateLingQiProperty, DominateLingQiProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DominateBeastList with an int-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DominateBeastList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DominateBeastList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateBeastProperty, DominateBeastProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DominateStoneList; index-56 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DominateStoneList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DominateStoneList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataDominateStoneProperty, DominateStoneProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TaskList. Its type is shared with EightDaySellItemNumList and TrumpAvatarList,
        /// so objects from those members also pass the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TaskList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FinishTask with an int set.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FinishTask(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FinishTask = Value<ViReceiveDataSet<ViStreamInt32, int>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ExpeditionLevel with a ViReceiveDataInt16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ExpeditionLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ExpeditionLevel = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ExpeditionFinishCount; index-60 updates reach the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ExpeditionFinishCount(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ExpeditionFinishCount = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ExpeditionRewardLevel with a ViReceiveDataInt16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ExpeditionRewardLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ExpeditionRewardLevel = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ExpeditionJumpSlot with a ViReceiveDataInt16.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ExpeditionJumpSlot(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ExpeditionJumpSlot = Value<ViReceiveDataInt16>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ExpeditionHeroHP with an int-keyed Int8Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ExpeditionHeroHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ExpeditionHeroHP = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt8Property, Int8Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HunterList; index-64 updates follow the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HunterList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HunterList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataHunterProperty, HunterProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HunterBoxReward with a ViReceiveDataUInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HunterBoxReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HunterBoxReward = Value<ViReceiveDataUInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces GlobalTrialPropertyList with a uint-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GlobalTrialPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).GlobalTrialPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataGlobalTrialProperty, GlobalTrialProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HotCardDataRound with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HotCardDataRound(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HotCardDataRound = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces HotCardDataNextTime; the value must cast to ViReceiveDataInt64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HotCardDataNextTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).HotCardDataNextTime = Value<ViReceiveDataInt64>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces SkyBlessLevel; index-69 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SkyBlessLevel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).SkyBlessLevel = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces CreateDays with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CreateDays(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).CreateDays = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EightDayList. The EightDay dictionary type is shared with three other members,
        /// so any of their objects passes the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EightDayList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EightDayList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EightDaySellItemNumList with an int-keyed Int32Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EightDaySellItemNumList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EightDaySellItemNumList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces EightDayVersionTime with a ViReceiveDataInt64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EightDayVersionTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).EightDayVersionTime = Value<ViReceiveDataInt64>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FirstRechargeFlag; the value must cast to ViReceiveDataInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FirstRechargeFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FirstRechargeFlag = Value<ViReceiveDataInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces RechargeFlag with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RechargeFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).RechargeFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces VipFreeRewardFlag; index-76 updates follow the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VipFreeRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).VipFreeRewardFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces VipSellRewardFlag with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_VipSellRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).VipSellRewardFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FoundationTaskList with an EightDay-typed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FoundationTaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FoundationTaskList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces FoundationRewardList; index-79 updates go to the assigned object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_FoundationRewardList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).FoundationRewardList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces OperateActivityList with an int-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OperateActivityList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).OperateActivityList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataOperateActivityBase, OperateActivityBase>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces CommonActivityInfo with an int-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CommonActivityInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).CommonActivityInfo = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCommonActivityProperty, CommonActivityProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces InscriptionItemList; index-82 updates reach the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_InscriptionItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).InscriptionItemList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInscriptionItemProperty, InscriptionItemProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ZhuZaiZhengBaRewardFlag with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ZhuZaiZhengBaRewardFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ZhuZaiZhengBaRewardFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces RebuyList with an sbyte-keyed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RebuyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).RebuyList = Value<ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataRebuyProperty, RebuyProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces DoubleRewardList with an sbyte-keyed Int8Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DoubleRewardList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).DoubleRewardList = Value<ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt8Property, Int8Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces MobilePhoneBindInfo; the value must cast to ReceiveDataMobilePhoneBindProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MobilePhoneBindInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).MobilePhoneBindInfo = Value<ReceiveDataMobilePhoneBindProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces RewardFlagList. Its type is shared with ActivityRankValue, so either object
        /// passes the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RewardFlagList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).RewardFlagList = Value<ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces PacketFlag with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PacketFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).PacketFlag = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces BadgeActiveID with a ViReceiveDataInt8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BadgeActiveID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).BadgeActiveID = Value<ViReceiveDataInt8>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces BadgeList; index-90 updates go to the new object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BadgeList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).BadgeList = Value<ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataBadgeProperty, BadgeProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ElementTaskList with an EightDay-typed dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ElementTaskList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ElementTaskList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ActivityRankValue with an sbyte-keyed Int32Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ActivityRankValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).ActivityRankValue = Value<ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TrumpTemplateID with a ViReceiveDataInt32.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TrumpTemplateID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TrumpTemplateID = Value<ViReceiveDataInt32>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TrumpItemList; index-94 updates follow the assigned object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TrumpItemList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TrumpItemList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataTrumpItemProperty, TrumpItemProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces TrumpAvatarList with an int-keyed Int32Property dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TrumpAvatarList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).TrumpAvatarList = Value<ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces CeMaYangBianPropertyList. Only a ulong-keyed FestivalSelfState dictionary
        /// passes the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CeMaYangBianPropertyList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).CeMaYangBianPropertyList = Value<ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty>>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces JiuGongGeProperty, the member at the highest index; the value must cast to
        /// ReceiveDataJiuGongGeProperty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_JiuGongGeProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { Self(translator, L).JiuGongGeProperty = Value<ReceiveDataJiuGongGeProperty>(translator, L); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Class setter, so the value is in slot 1 with no object before it. It converts the Lua
        /// function to Action&lt;PlayerReceiveProperty&gt; and stores it in the shared static
        /// field.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lua_Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { PlayerReceiveProperty.lua_Register = translator.GetDelegate<Action<PlayerReceiveProperty>>(L, 1); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Stores the Lua function as lua_StartProperty. From then on every instance's
        /// StartProperty forwards its object, index, stream and entity to it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lua_StartProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { PlayerReceiveProperty.lua_StartProperty = translator.GetDelegate<Action<PlayerReceiveProperty, ushort, ViIStream, ViEntity>>(L, 1); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Stores the Lua function as lua_EndProperty, which every instance's EndProperty then
        /// calls with the entity.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lua_EndProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { PlayerReceiveProperty.lua_EndProperty = translator.GetDelegate<Action<ViEntity>>(L, 1); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Stores the Lua function as lua_Clear, the only thing any instance's Clear runs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lua_Clear(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { PlayerReceiveProperty.lua_Clear = translator.GetDelegate<Action>(L, 1); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Stores the Lua function as lua_OnPropertyUpdate. Once it is set, every instance's
        /// OnPropertyUpdate hands each index to Lua and skips the C# switch, including calls that
        /// come from Lua itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lua_OnPropertyUpdate(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try { PlayerReceiveProperty.lua_OnPropertyUpdate = translator.GetDelegate<Action<ushort, byte, ViIStream, ViEntity>>(L, 1); }
            catch (Exception e) { return Error(L, e); }
            return 0;
        }
    }
}
