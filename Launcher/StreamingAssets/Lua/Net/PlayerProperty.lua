-- Net.PlayerProperty: the player's own properties (PlayerReceiveProperty), started in Lua. Every
-- field is the own client's (ProjectAChannel.OWN_CLIENT) and arrives at start in the order below,
-- the table's field order, each in its own Start format. Updates go to the C# switch
-- (PlayerReceiveProperty.OnPropertyUpdate): no OnPropertyUpdate here.
PlayerProperty = {}

local OWN_CLIENT = 1

local FIELDS = {
    "AccountName", "PlayerName", "Level", "VIPLevel", "Faction", "Occupation",
    "Avartar", "Wing", "CreateTime", "PlayerDesc", "GuideID", "HasZhenPoint",
    "EquipBlessLevel", "ItemList", "HeroPropertyList", "SpaceServantPropertyList", "ChapterList", "MissionList",
    "NowMissionID", "MailList", "ResValueList", "ControlList", "TrialPropertyList", "ArenaInfo",
    "ArenaRankRewardInfo", "ShopItemList", "TreasureList", "TreasureSysStatus", "BoxList", "DigRecordList",
    "EquipPropertyList", "EquipAchieveList", "FriendList", "FriendBlackList", "FriendApplyList", "FriendAppliedList",
    "FriendSelfPropertyList", "FestivalInfo", "FestivalReceivedList", "DailyTaskPropertyList", "MainTaskPropertyList", "FestivalSelfStateList",
    "SharePropertyList", "TowerInfo", "BankLevel", "BankCurrentLevelExp", "OpenFunctionReward", "ServerRedPoint",
    "GlobalLevelFlag", "GlobalLevelReward", "DominateCommonProperty", "DominateEquipSoltInfoList", "HeroBlessLevel", "DominateLingQiList",
    "DominateBeastList", "DominateStoneList", "TaskList", "FinishTask", "ExpeditionLevel", "ExpeditionFinishCount",
    "ExpeditionRewardLevel", "ExpeditionJumpSlot", "ExpeditionHeroHP", "HunterList", "HunterBoxReward", "GlobalTrialPropertyList",
    "HotCardDataRound", "HotCardDataNextTime", "SkyBlessLevel", "CreateDays", "EightDayList", "EightDaySellItemNumList",
    "EightDayVersionTime", "FirstRechargeFlag", "RechargeFlag", "VipFreeRewardFlag", "VipSellRewardFlag", "FoundationTaskList",
    "FoundationRewardList", "OperateActivityList", "CommonActivityInfo", "InscriptionItemList", "ZhuZaiZhengBaRewardFlag", "RebuyList",
    "DoubleRewardList", "MobilePhoneBindInfo", "RewardFlagList", "PacketFlag", "BadgeActiveID", "BadgeList",
    "ElementTaskList", "ActivityRankValue", "TrumpTemplateID", "TrumpItemList", "TrumpAvatarList", "CeMaYangBianPropertyList",
    "JiuGongGeProperty",
}

-- The property table started last: EndProperty and Clear are handed none.
local current = nil

-- Gives every field (and a record's fields) the own client's channel, and binds the name field to
-- its entity-name record (OnPropertyUpdate hands its name type on with each PlayerName update).
function PlayerProperty.Register(prop)
    for _, name in ipairs(FIELDS) do
        prop[name]:RegisterTo(1 << OWN_CLIENT, prop)
    end
    prop.PlayerName.DataBinding = CS.ReceiveDataEntityNameProperty()
end

function PlayerProperty.StartProperty(prop, channelMask, IS, entity)
    PlayerProperty.Register(prop)
    current = prop
    if channelMask & (1 << OWN_CLIENT) == 0 then
        return
    end
    for _, name in ipairs(FIELDS) do
        prop[name]:Start(OWN_CLIENT, IS, entity)
    end
end

function PlayerProperty.EndProperty(entity)
    if current == nil then
        return
    end
    for _, name in ipairs(FIELDS) do
        current[name]:End(entity)
    end
end

function PlayerProperty.Clear()
    if current == nil then
        return
    end
    for _, name in ipairs(FIELDS) do
        current[name]:Clear()
    end
    current = nil
end
