/// <summary>
/// TOTAL is the channel count, 3.
/// </summary>
public enum ProjectAChannel
{
     DB = 0
    ,OWN_CLIENT = 1
    ,ALL_CLIENT = 2
    ,TOTAL = 3
}

/// <summary>
/// Starts at 10, so ACCOUNT is 11, PLAYER 12 and CENTERRECORD 16.
/// </summary>
public enum ProjectAEntityType
{
     INF = 10
    ,ACCOUNT
    ,PLAYER
    ,GAMERECORD
    ,GHOSTPLAYER
    ,CENTERPLAYER
    ,CENTERRECORD
}

public enum ViGameLogicChannel
{
     DB = 0
    ,OWN_CLIENT = 1
    ,ALL_CLIENT = 2
    ,TOTAL = 3
}

public enum ViGameLogicEntityType
{
     INF = 1
    ,VIGAMEUNIT = 2
}

public enum NetMessageType
{
     NoACK = 0
    ,OnlyACK = 1
    ,NeedRetry = 2
    // The names the senders use: a message that is not tracked for acknowledgement, and one that is
    // tracked and sent again after a reconnect.
    ,None = NoACK, MSG_NULL = NoACK, ViNMT_NONE = NoACK, Unreliable = NoACK, Channel_UDP = NoACK
    ,Reliable = NeedRetry, RELIABLE = NeedRetry, ReliableOrdered = NeedRetry, CellReliableMessage = NeedRetry
    ,SDKMessage = NeedRetry, C2S = NeedRetry, C2C = NeedRetry, Channel_TCP = NeedRetry, ACK = NeedRetry
    ,Cell = NeedRetry, Game = NeedRetry, GM = NeedRetry, GameMessage = NeedRetry, OriginalMessage = NeedRetry
    ,kSelf = NeedRetry, SDATA_UTC_RPC = NeedRetry, MESSAGE_TYPE_CELL_TCP = NeedRetry
    ,MESSAGE_TYPE_CELL_TCP_LV2YTYPE = NeedRetry, MT_TO_ENTITYCELL = NeedRetry
}

/// <summary>
/// STRAT and END bound the login types; LOGIN_MI is 6 and END is 7.
/// </summary>
public enum ViRPCLoginType
{
     STRAT = 0
    ,LOGIN_REGISTER
    ,LOGIN_IN
    ,LOGIN_TOURISTS
    ,LOGIN_ENGERGAME
    ,LOGIN_RECONNECT
    ,LOGIN_MI
    ,END
    // Where the login comes from (SdkMgrBase, SDKManager): the engine's own login or an SDK's.
    ,Unknown = STRAT
    ,Default = Unknown
    ,Unity = 1
    ,Sdk = 2
}

public interface ViRPCEntity : ViEntity
{
    ViRPCInvoker RPC { get; }
}
