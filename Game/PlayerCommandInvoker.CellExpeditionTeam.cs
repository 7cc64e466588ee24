/*
 * Turns the text arguments of player GM commands into binary packets for the cell connection. Each
 * method follows the same steps. It wraps the argument strings in a ViStringIStream, parses each
 * typed argument in a fixed order, and returns false if any parse fails or input is left over.
 * Otherwise it rebuilds the entity's shared RPC output stream as a header (the constant 60035, a
 * per-command message id and the entity's ID) followed by the parsed values in the order they were
 * read. Every false return comes before the send stream is touched, so a rejected command leaves
 * it untouched and sends nothing. The filled stream is sent as a GM message on the application's
 * cell connection, and true is returned.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    // 镶嵌石分解
    public static bool Cell_354_InscriptionDecomposeAll(Player entity, List<string> paramList)
    {
        // The stream consumes the paramList entries from the front, so each Read below takes its
        // value from where the previous one stopped; the arguments must be supplied in exactly the
        // order the reads occur.
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Stays null unless the list serializer succeeds; a failed read returns false before the
        // send stream is reset, so nothing is written or sent.
        List<Int8Property> slotIndex = null;
        if(!Int8PropertySerializer.Read(stream, out slotIndex))
            return false;
        // Leftover input is an error, not ignored. Once slotIndex has consumed what it needs, any
        // remaining argument, such as a stray trailing token, makes the whole command return
        // false.
        if(stream.RemainLength != 0) return false;
        // The level check keeps the log string from being built at all unless debug logging is on.
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> InscriptionDecomposeAll(" + entity + ", " + slotIndex + ")");

        // Resets the per-entity send stream shared by every method here, so that the header
        // appended next starts a fresh packet.
        entity.RPC.ResetSendStream();

        // Leading ushort constant, identical in every command in this file and always written
        // before the message id.
        entity.RPC.OS.Append((ushort)60035);
        // The id 354 matches the number in the method name, as every id here does; each value
        // appears in only one method.
        ushort msgId = 354;
        entity.RPC.OS.Append(msgId);
        
        // The entity's ID always follows the message id, so every packet built here has the same
        // three-field header before any payload.
        entity.RPC.OS.Append(entity.ID);
        
        // The payload is written with the same serializer that parsed it, so the list's wire form
        // corresponds to what was read from the arguments.
        Int8PropertySerializer.Append(entity.RPC.OS, slotIndex);

        // The connection is fetched from the application singleton on every call rather than kept
        // in a field.
        GameConnect conn = GameApplication.Instance.CellConn;
        // SendMessage is given only the message type and no buffer, so everything appended to
        // entity.RPC.OS above must be in place before this call.
        conn.SendMessage(NetMessageType.GM);
        // True is returned as soon as SendMessage returns; nothing here waits for or inspects any
        // reply.
        return true;
    }

    // 激活镶嵌功能
    public static bool Cell_355_InscriptionActive(Player entity, List<string> paramList)
    {
        // Takes no arguments. An empty paramList passes the check below, while any argument at all
        // leaves input unread and returns false.
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> InscriptionActive(" + entity + ")");

        // From here on the packet is just the three-field header with id 355 and no payload.
        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 355;
        entity.RPC.OS.Append(msgId);
        
        // Nothing is appended after the ID because this command has no parameters.
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 激活镶嵌功能
    public static bool Cell_356_InscriptionSlotActive(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // List of unlock records parsed by that type's own serializer, which decides how many
        // entries and fields it consumes from the stream.
        List<InscriptionUnlockInfo> slotInfo = null;
        if(!InscriptionUnlockInfoSerializer.Read(stream, out slotInfo))
            return false;
        // Rejects input that goes beyond what the list serializer consumed.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> InscriptionSlotActive(" + entity + ", " + slotInfo + ")");

        // Must come after all parsing so that a failed parse leaves the shared send stream as it
        // was.
        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 356;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Appended after the entity ID using the same serializer that read it, so the record
        // layout matches the parse.
        InscriptionUnlockInfoSerializer.Append(entity.RPC.OS, slotInfo);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 请求远征Info
    public static bool Cell_400_ReqExpeditionInfo(Player entity, List<string> paramList)
    {
        // Argument-free request: any supplied argument fails the remaining-length check and the
        // method returns false without sending.
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ReqExpeditionInfo(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Id 400 opens the next group of commands after 356; only this value distinguishes the
        // header from the other argument-free commands.
        ushort msgId = 400;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 领取远征奖励
    public static bool Cell_401_ReqExpeditionReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // sbyte holds -128 to 127, so the index travels as a single signed byte and can only carry
        // values in that range.
        sbyte index = 0;
        if(!Int8Serializer.Read(stream, out index))
            return false;
        // A second argument after the index returns false instead of being dropped.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ReqExpeditionReward(" + entity + ", " + index + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 401;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // One signed byte after the header is the whole payload.
        Int8Serializer.Append(entity.RPC.OS, index);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 重置远征副本
    public static bool Cell_402_ResetExpedition(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Refuses any argument, since the packet for this command carries no payload.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ResetExpedition(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Only this id separates the packet from those of 400, 403, 404 and 405, which are
        // otherwise byte-for-byte the same header.
        ushort msgId = 402;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 跳转远征副本
    public static bool Cell_403_JumpExpedition(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // No parameters; the check passes only when paramList supplies nothing to read.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> JumpExpedition(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Id 403, with the usual constant and entity ID and nothing after them.
        ushort msgId = 403;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 远征通关，等级提升
    public static bool Cell_404_ExpeditionLevelUp(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Same argument-free pattern: leftover input means false and no packet.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ExpeditionLevelUp(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // The ids 402 to 405 differ only in this value; every other byte of those packets comes
        // from the same header writes.
        ushort msgId = 404;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 领取远征等级奖励
    public static bool Cell_405_GainExpditionLevelReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Rejects any argument; the command carries only its header.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> GainExpditionLevelReward(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Id 405 completes the group that runs from 400 to 405.
        ushort msgId = 405;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 点击扫荡
    public static bool Cell_410_HunterSweep(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // dataId is a 32-bit signed int, read and appended with Int32Serializer so that the parse
        // and the write use the same width.
        int dataId = 0;
        if(!Int32Serializer.Read(stream, out dataId))
            return false;
        // With one 32-bit argument expected, a second value makes the command fail here.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> HunterSweep(" + entity + ", " + dataId + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 410;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Four-byte-wide integer field after the header, in contrast to the single-byte fields
        // used by many of the other commands.
        Int32Serializer.Append(entity.RPC.OS, dataId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 领取DropBox
    public static bool Cell_411_HunterBoxReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Argument-free; the packet holds only the header with id 411.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> HunterBoxReward(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 411;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 好友PVP处理，获取状态
    public static bool Cell_420_GetFriendState(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // state is one signed byte, so it is limited to -128 through 127.
        sbyte state = 0;
        if(!Int8Serializer.Read(stream, out state))
            return false;
        // Extra input after the single state byte returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> GetFriendState(" + entity + ", " + state + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 420;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The state byte is the only payload field.
        Int8Serializer.Append(entity.RPC.OS, state);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 开始匹配
    public static bool Cell_421_StartGVEMatch(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // amount is read first and roomType second. With two arguments such as 3 and 1, amount
        // becomes 3 and roomType 1; a third argument would remain unread and return false at the
        // length check.
        sbyte amount = 0;
        if(!Int8Serializer.Read(stream, out amount))
            return false;
        // The second read continues where amount stopped; if only one argument was given, this
        // read fails and nothing is sent.
        sbyte roomType = 0;
        if(!Int8Serializer.Read(stream, out roomType))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> StartGVEMatch(" + entity + ", " + amount + ", " + roomType + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 421;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Appended in the same order as read; swapping these two lines would swap the meaning of
        // the two bytes for the receiver.
        Int8Serializer.Append(entity.RPC.OS, amount);
        Int8Serializer.Append(entity.RPC.OS, roomType);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 邀请对方加入房间
    public static bool Cell_422_InviteGroup(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // cid is a 64-bit signed value read and written through Int64Serializer.
        long cid = 0L;
        if(!Int64Serializer.Read(stream, out cid))
            return false;
        // Only the single 64-bit argument is allowed.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> InviteGroup(" + entity + ", " + cid + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 422;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The 64-bit cid is the whole payload.
        Int64Serializer.Append(entity.RPC.OS, cid);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 被邀请人是否同意加入房间
    public static bool Cell_423_AgreeGroup(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Two arguments in order: a 64-bit roomId, then a one-byte state. Supplying them the other
        // way round changes which text each serializer has to parse.
        long roomId = 0L;
        if(!Int64Serializer.Read(stream, out roomId))
            return false;
        sbyte state = 0;
        if(!Int8Serializer.Read(stream, out state))
            return false;
        // Both values must be consumed exactly; anything more returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> AgreeGroup(" + entity + ", " + roomId + ", " + state + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 423;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The roomId is written before state, mirroring the read order, so the field widths line
        // up for the reader.
        Int64Serializer.Append(entity.RPC.OS, roomId);
        Int8Serializer.Append(entity.RPC.OS, state);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 发起挑战
    public static bool Cell_424_StartGroupMatch(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Takes no arguments; any input returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> StartGroupMatch(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Header-only packet with id 424.
        ushort msgId = 424;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 改变房间状态
    public static bool Cell_425_ChangeRoomState(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // One signed-byte state, the same argument shape as GetFriendState but sent under id 425.
        sbyte state = 0;
        if(!Int8Serializer.Read(stream, out state))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ChangeRoomState(" + entity + ", " + state + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 425;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Single byte payload after the header.
        Int8Serializer.Append(entity.RPC.OS, state);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 改变房主选择卡牌
    public static bool Cell_426_ChangeRoomHero(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // dataId is a 32-bit signed int, the same shape as in HunterSweep but sent under message
        // id 426.
        int dataId = 0;
        if(!Int32Serializer.Read(stream, out dataId))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ChangeRoomHero(" + entity + ", " + dataId + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 426;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Written with the same 32-bit serializer that parsed it.
        Int32Serializer.Append(entity.RPC.OS, dataId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 取消匹配
    public static bool Cell_427_CancelMatchRoom(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Argument-free command; leftover input means false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> CancelMatchRoom(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 427;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 同步开骰子数据
    public static bool Cell_428_ReadyRoll(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // No parameters accepted; the header alone is sent.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ReadyRoll(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Id 428 is the only field that sets this packet apart from the other header-only ones.
        ushort msgId = 428;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 开始投掷
    public static bool Cell_429_StartRoll(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // num is a signed byte, so only values from -128 to 127 fit.
        sbyte num = 0;
        if(!Int8Serializer.Read(stream, out num))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> StartRoll(" + entity + ", " + num + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 429;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // One-byte payload following the header.
        Int8Serializer.Append(entity.RPC.OS, num);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 购买额外骰子
    public static bool Cell_430_BuyRoll(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // amount is one signed byte, the same shape as in StartRoll.
        sbyte amount = 0;
        if(!Int8Serializer.Read(stream, out amount))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> BuyRoll(" + entity + ", " + amount + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 430;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The amount byte is the whole payload.
        Int8Serializer.Append(entity.RPC.OS, amount);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 购买额外次数
    public static bool Cell_431_BuySkyMonsterCount(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Argument-free; any input returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> BuySkyMonsterCount(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 431;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 领取天空怪战报酬劳
    public static bool Cell_432_GainSkyMonsterReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // star is a 16-bit short (-32768 to 32767) and is the only 16-bit field among these
        // commands, read and written with Int16Serializer.
        short star = 0;
        if(!Int16Serializer.Read(stream, out star))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> GainSkyMonsterReward(" + entity + ", " + star + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 432;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Two-byte value appended after the header, in the same width it was parsed.
        Int16Serializer.Append(entity.RPC.OS, star);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 通知武僧结束
    public static bool Cell_433_SkyMonsterNotice(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // No arguments; the packet is only the header with id 433.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> SkyMonsterNotice(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 433;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 离开房间
    public static bool Cell_434_QuitGroup(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Takes nothing; extra input returns false without touching the send stream.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> QuitGroup(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Header-only packet identified by id 434.
        ushort msgId = 434;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 请求战队列表
    public static bool Cell_440_GetTeamList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // A list of team type structs, read in whatever count and layout TeamTypeStructSerializer
        // expects for its list overload.
        List<TeamTypeStruct> groupType = null;
        if(!TeamTypeStructSerializer.Read(stream, out groupType))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> GetTeamList(" + entity + ", " + groupType + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 440;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The list overload of the same serializer writes it back in the form it was read.
        TeamTypeStructSerializer.Append(entity.RPC.OS, groupType);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 创建战队
    public static bool Cell_441_CreateTeam(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Struct read through its own serializer; Read assigns the out parameter, which replaces
        // this default value.
        ChooseTeamStruct choose;
        choose = new ChooseTeamStruct();
        if(!ChooseTeamStructSerializer.Read(stream, out choose))
            return false;
        // groupName is the last argument and is read after all of the struct's fields, so the name
        // must follow the struct's values in paramList.
        string groupName = null;
        if(!StringSerializer.Read(stream, out groupName))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> CreateTeam(" + entity + ", " + choose.ToString() + ", " + groupName + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 441;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The struct goes first and the name second, matching the read order; that order defines
        // the payload layout.
        ChooseTeamStructSerializer.Append(entity.RPC.OS, choose);
        StringSerializer.Append(entity.RPC.OS, groupName);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 快速加入
    public static bool Cell_442_FastJoinTeam(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // A single TeamTypeStruct, unlike the list read in GetTeamList, handled by the
        // single-value overload of the same serializer.
        TeamTypeStruct groupType;
        groupType = new TeamTypeStruct();
        if(!TeamTypeStructSerializer.Read(stream, out groupType))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> FastJoinTeam(" + entity + ", " + groupType.ToString() + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 442;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Written with the same single-value overload that parsed it.
        TeamTypeStructSerializer.Append(entity.RPC.OS, groupType);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 加入战队
    public static bool Cell_443_JoinTeam(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // JoinTeamStruct is read by its own serializer, and its fields define the whole payload.
        JoinTeamStruct choose;
        choose = new JoinTeamStruct();
        if(!JoinTeamStructSerializer.Read(stream, out choose))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> JoinTeam(" + entity + ", " + choose.ToString() + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 443;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The struct is the only payload field after the header.
        JoinTeamStructSerializer.Append(entity.RPC.OS, choose);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 邀请玩家加入战队
    public static bool Cell_444_TeamInvite(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Three arguments in order: role as a 64-bit value, then groupType and sub as signed
        // bytes.
        long role = 0L;
        if(!Int64Serializer.Read(stream, out role))
            return false;
        sbyte groupType = 0;
        if(!Int8Serializer.Read(stream, out groupType))
            return false;
        sbyte sub = 0;
        if(!Int8Serializer.Read(stream, out sub))
            return false;
        // All three values must be supplied and nothing more, or the command returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> TeamInvite(" + entity + ", " + role + ", " + groupType + ", " + sub + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 444;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // Appended 64-bit first, then the two bytes, in the order they were parsed.
        Int64Serializer.Append(entity.RPC.OS, role);
        Int8Serializer.Append(entity.RPC.OS, groupType);
        Int8Serializer.Append(entity.RPC.OS, sub);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 同意加入战队
    public static bool Cell_445_AgreeTeam(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // The order here is agree (byte), inviter (64-bit), teamId (byte), which differs from
        // TeamInvite, where the 64-bit value comes first; each command keeps its own order.
        sbyte agree = 0;
        if(!Int8Serializer.Read(stream, out agree))
            return false;
        long inviter = 0L;
        if(!Int64Serializer.Read(stream, out inviter))
            return false;
        sbyte teamId = 0;
        if(!Int8Serializer.Read(stream, out teamId))
            return false;
        // Any argument after teamId leaves input unread and returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> AgreeTeam(" + entity + ", " + agree + ", " + inviter + ", " + teamId + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 445;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The write order repeats the read order exactly, so the byte, 64-bit and byte fields
        // appear in that sequence after the header.
        Int8Serializer.Append(entity.RPC.OS, agree);
        Int64Serializer.Append(entity.RPC.OS, inviter);
        Int8Serializer.Append(entity.RPC.OS, teamId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 队长转让
    public static bool Cell_446_ChangeLeader(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // role is the single 64-bit argument.
        long role = 0L;
        if(!Int64Serializer.Read(stream, out role))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> ChangeLeader(" + entity + ", " + role + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        ushort msgId = 446;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // The 64-bit role is the whole payload.
        Int64Serializer.Append(entity.RPC.OS, role);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 踢掉战队成员
    public static bool Cell_447_KickMember(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Same argument shape as ChangeLeader: one 64-bit role.
        long role = 0L;
        if(!Int64Serializer.Read(stream, out role))
            return false;
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> KickMember(" + entity + ", " + role + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Because the payload layout matches ChangeLeader's, this id 447 is what distinguishes the
        // two packets.
        ushort msgId = 447;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        Int64Serializer.Append(entity.RPC.OS, role);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }

    // 离开战队
    public static bool Cell_448_LeaveTeam(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Argument-free; any supplied value returns false.
        if(stream.RemainLength != 0) return false;
        if (ViDebuger.LogLevel == ViLogLevel.debug)
       		ViDebuger.Note("GM >> LeaveTeam(" + entity + ")");

        entity.RPC.ResetSendStream();

        entity.RPC.OS.Append((ushort)60035);
        // Header-only packet with id 448, the last in the 440 to 448 group.
        ushort msgId = 448;
        entity.RPC.OS.Append(msgId);
        
        entity.RPC.OS.Append(entity.ID);
        
        // As in every method here, the connection is looked up afresh just before sending.
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.GM);
        return true;
    }
}
