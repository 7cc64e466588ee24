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
}

public interface ViRPCEntity : ViEntity
{
    ViRPCInvoker RPC { get; }
}
