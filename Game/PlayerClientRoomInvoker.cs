/*
 * Builds and sends room-connection RPC messages for a Player: each static method writes a fixed
 * method number (0 through 12), the player's ID and its arguments into the room connection's send
 * stream, then sends it over UDP. Unlike the cell invokers, these methods never consult the
 * connection's ACK set, so every call resets the stream, sends, and returns its method number. The
 * ID and argument order written here form the layout the receiver reads. All methods share
 * GameApplication.Instance.RoomConn and its RPC writer, so each message is written and sent before
 * the next one begins.
 */
using System.Collections.Generic;

/// <summary>
/// Holder for static invokers only; none of them needs an instance, so the empty constructor is
/// never required to call them.
/// </summary>
public class PlayerClientRoomInvoker
{
    public PlayerClientRoomInvoker()
    {

    }

    /// <summary>
    /// Method 0; sends the caller-supplied PingTime as a 64-bit integer after the player ID. Its
    /// success value is 0, the same value the cell invokers use for a refusal, though no refusal
    /// path exists in this class.
    /// </summary>
    public static ushort Ping(Player entity, long PingTime)
    {
        ushort method = 0;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> Ping("+entity+", "+PingTime+")");
        }
        // Room invokers write through RoomConn rather than the cell connection and skip any ACK
        // check, so repeated calls with the same number are each sent.
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        // Reset before writing, since every invoker on this connection writes into the same
        // stream.
        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        Int64Serializer.Append(rpc.OS, PingTime);
        // UDP channel, as for every method in this class.
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 1; after the player ID come TargetID as 64-bit unsigned, SpaceID as 32-bit unsigned,
    /// then Pos through the vector serializer, in that order.
    /// </summary>
    public static ushort SyncPos(Player entity, ulong TargetID, uint SpaceID, ViVector3 Pos)
    {
        ushort method = 1;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SyncPos("+entity+", "+TargetID+", "+SpaceID+", "+Pos+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        UInt64Serializer.Append(rpc.OS, TargetID);
        UInt32Serializer.Append(rpc.OS, SpaceID);
        ViVector3Serializer.Append(rpc.OS, Pos);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    public static ushort SpaceLoadFinish(Player entity)
    {
        // Method 2 carries nothing beyond the player ID.
        ushort method = 2;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SpaceLoadFinish("+entity+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 3; the whole FireSkillStruct is written by its own serializer, so its field layout is
    /// defined there rather than here.
    /// </summary>
    public static ushort FireSkill(Player entity, FireSkillStruct Info)
    {
        ushort method = 3;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> FireSkill("+entity+", "+Info+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        FireSkillStructSerializer.Append(rpc.OS, Info);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    public static ushort SummonObject(Player entity, SummonObjectInfo Info)
    {
        ushort method = 4;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SummonObject("+entity+", "+Info+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        SummonObjectInfoSerializer.Append(rpc.OS, Info);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 5; the list overload of BattleHitPropertySerializer.Append writes the whole HitList,
    /// so the count and element encoding are decided by that serializer.
    /// </summary>
    public static ushort BattleHitList(Player entity, List<BattleHitProperty> HitList)
    {
        ushort method = 5;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            // List<T> does not override ToString, so this note shows the list's type name rather
            // than the individual hits.
            ViDebuger.Note("Invoker >> BattleHitList("+entity+", "+HitList+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        BattleHitPropertySerializer.Append(rpc.OS, HitList);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    public static ushort GroupBattleFlag(Player entity, sbyte Flag)
    {
        // Method 6; same one-signed-byte payload shape as AoyiPoint, method 8.
        ushort method = 6;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> GroupBattleFlag("+entity+", "+Flag+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Flag);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 7; Content is written by StringSerializer, whose encoding and length handling are
    /// defined in that serializer.
    /// </summary>
    public static ushort ReqChat(Player entity, string Content)
    {
        ushort method = 7;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> ReqChat("+entity+", "+Content+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        StringSerializer.Append(rpc.OS, Content);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    public static ushort AoyiPoint(Player entity, sbyte Point)
    {
        ushort method = 8;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> AoyiPoint("+entity+", "+Point+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Point);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 9; field order is Type as 8-bit, ObjectIndex as 64-bit unsigned, SkillIndex as
    /// 32-bit, then Pos.
    /// </summary>
    public static ushort ReleaseSkillControl(Player entity, sbyte Type, ulong ObjectIndex, int SkillIndex, ViVector3 Pos)
    {
        ushort method = 9;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> ReleaseSkillControl("+entity+", "+Type+", "+ObjectIndex+", "+SkillIndex+", "+Pos+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Type);
        UInt64Serializer.Append(rpc.OS, ObjectIndex);
        Int32Serializer.Append(rpc.OS, SkillIndex);
        ViVector3Serializer.Append(rpc.OS, Pos);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 10; Pos and Dir both use the vector serializer with Pos first, followed by Speed as a
    /// 32-bit integer.
    /// </summary>
    public static ushort SetObjectPos(Player entity, ulong TargetID, ViVector3 Pos, ViVector3 Dir, int Speed)
    {
        ushort method = 10;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SetObjectPos("+entity+", "+TargetID+", "+Pos+", "+Dir+", "+Speed+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        UInt64Serializer.Append(rpc.OS, TargetID);
        ViVector3Serializer.Append(rpc.OS, Pos);
        ViVector3Serializer.Append(rpc.OS, Dir);
        Int32Serializer.Append(rpc.OS, Speed);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 11; the list is passed whole to the RoomBattleResult serializer, as in BattleHitList.
    /// </summary>
    public static ushort RoomBattleResultList(Player entity, List<RoomBattleResult> List)
    {
        ushort method = 11;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> RoomBattleResultList("+entity+", "+List+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        RoomBattleResultSerializer.Append(rpc.OS, List);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }

    /// <summary>
    /// Method 12, the highest number in this class; VoiceInfo is encoded entirely by
    /// VoiceInfoSerializer and sent over UDP like the rest.
    /// </summary>
    public static ushort SendVoice(Player entity, VoiceInfo Info)
    {
        ushort method = 12;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SendVoice("+entity+", "+Info+")");
        }
        GameConnect conn = GameApplication.Instance.RoomConn;
        ViRPCInvoker rpc = conn.RPC;

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        VoiceInfoSerializer.Append(rpc.OS, Info);
        conn.SendMessage(NetMessageType.Channel_UDP);
        return method;
    }
}
