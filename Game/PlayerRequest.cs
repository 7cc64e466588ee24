/// <summary>
/// The request kinds a command-built request starts with; the player's requests follow REQ_PLAYER.
/// </summary>
public enum RequestID : ushort
{
    REQ_PLAYER = 1,
}

/// <summary>
/// The player's request types, the second field of a REQ_PLAYER request (PlayerCommandInvoker).
/// </summary>
public enum PlayerRequest : ushort
{
    REQ_OperateActivitySelfInfo = 1,
    REQ_GainRedPackage = 2,
    REQ_GTAddSyncData = 3,
    REQ_GTCloseSyncData = 4,
    REQ_SetClientPoint = 5,
    REQ_GetAccTimeReward = 6,
    REQ_BadgeActive = 7,
    REQ_BadgeChange = 8,
    REQ_GainDownloadReward = 9,
    REQ_RequestChargeSign = 10,
    REQ_RechargeOrderState = 11,
    REQ_TrumpAvatarChange = 12,
    REQ_TrumpChange = 13,
    REQ_TrumpLevelUp = 14,
    REQ_TrumpDecompose = 15,
    REQ_TrumpDecomposeAll = 16,
    REQ_CeMaYangBianGainReward = 17,
    REQ_JiuGongGeRecords = 18,
    REQ_JiuGongGeBoxReward = 19,
    REQ_JiuGongGeConsumeReward = 20,
    REQ_JiuGongGeResetBoxReward = 21,
    REQ_SetRank = 22,
    REQ_AddItem = 23,
    REQ_AddItem_1002 = 24,
    REQ_SetTeamLevel = 25,
    REQ_ModTeamLevel = 26,
    REQ_AddServant = 27,
    REQ_ModServantExp = 28,
    REQ_ModServantLevel = 29,
    REQ_TestTreasure = 30,
    REQ_ModResValue = 31,
    REQ_ResetAll = 32,
    REQ_SetTask = 33,
}
