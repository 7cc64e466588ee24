/*
 * Turns typed console tokens into request packets and sends them on the cell connection. Each
 * static handler owns one request number in the 449–520 range, with gaps. It reads its arguments
 * from paramList through the per-type serializers and rejects input with tokens left over. It may
 * log a note, then rebuilds entity.RPC.OS as the shared header, the entity ID and the arguments,
 * and calls SendMessage on GameApplication.Instance.CellConn. The handlers keep no state of their
 * own and share only the entity's RPC send stream and the application's cell connection. That
 * shared stream is why each packet starts with a reset.
 */
using UnityEngine;
using System.Collections.Generic;
      
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Console handler for request 449. Each handler in this class follows the same steps: it
    /// parses the typed arguments in a fixed order, rejects the command if anything is left over,
    /// then writes a packet and sends it on the cell connection. It returns false only when parsing
    /// fails, and in that case nothing is sent.
    /// </summary>
    public static bool
    Cell_449_ChooseTeamHero(Player entity, List<string> paramList)
    {
        // A new ViStringIStream is built on every call, so a rejected or half-read command leaves
        // no read position behind for the next command.
        ViStringIStream stream = new ViStringIStream();
        // Init gives the stream the whole token list, and the reads below take tokens in list
        // order. RemainLength then counts what those reads have not taken, so checking it after
        // the last read detects surplus input.
        stream.Init(paramList);
        // Starting at 0 does not matter for the packet, because Read assigns idx through its out
        // parameter, and the value is used only when Read returns true.
        int idx = 0;
        // The typed text must parse as a 32-bit signed integer. Text that does not parse, or a
        // value outside -2147483648..2147483647, makes the read fail and the command is rejected
        // before any bytes are written.
        if( !Int32Serializer.Read(stream, out idx) )
        { return false; }
        // Extra tokens after the expected arguments reject the whole command instead of being
        // ignored. For example, "5 7" fails here even though "5" alone would be accepted.
        if( stream.RemainLength != 0 )
        { return false; }
        // The note is built only at HIGH log level, so at lower levels no string concatenation
        // happens for each command.
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> ChooseTeamHero(" + entity + ", " + idx + ")"); }

        // The send stream is cleared first so that bytes from an earlier request cannot end up in
        // front of this packet's header.
        entity.RPC.ResetSendStream();
        // Every request in this class starts with the same leading ushort 60035, followed by the
        // function number. The receiver reads these two values by position, so neither may be
        // reordered.
        entity.RPC.OS.Append((ushort)(60035));
        // This number must stay equal to the one in the method name. It is the only thing on the
        // wire that says which request this packet is.
        ushort serialIdFunc = (ushort)(449);
        // serialIdFunc is typed ushort, so Append resolves to the same ushort overload as the
        // leading value. The function number is therefore written with the same width as the
        // header value before it.
        entity.RPC.OS.Append(serialIdFunc);
        // The entity ID comes after the function number and before the arguments, in every handler
        // here.
        entity.RPC.OS.Append(entity.ID);
        // Arguments are appended in exactly the order they were parsed. The receiver decodes by
        // position, so swapping two Append calls breaks the request even though the console syntax
        // stays the same.
        Int32Serializer.Append(entity.RPC.OS, idx);
        // The connection is looked up on GameApplication.Instance at send time rather than stored,
        // so each command uses whatever CellConn the application holds at that moment.
        GameConnect conn = GameApplication.Instance.CellConn;
        // The packet is sent over CellConn, not any other connection. Every handler in this class
        // uses the same connection.
        conn.SendMessage(NetMessageType.Game);
        // true only means that parsing passed and SendMessage was called. SendMessage is given
        // just NetMessageType.Game and not the bytes built above, and no result from the send is
        // checked here.
        return true;
    }
    /// <summary>
    /// Sends request 450 as a header-only packet: the leading ushort, the function number 450 and
    /// the entity ID, with no argument bytes after them. The only accepted input is an empty
    /// parameter list.
    /// </summary>
    public static bool
    Cell_450_StartTeamBattle(Player entity, List<string> paramList)
    {
        // The stream is still built for a command with no arguments, because RemainLength on it is
        // how surplus tokens are detected.
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // This command takes no arguments, so it is accepted only when the parameter list is
        // empty. Any token at all rejects it.
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> StartTeamBattle(" + entity + ")"); }

        // The reset comes after every validation step. A rejected command returns above this point
        // and leaves entity.RPC.OS exactly as the previous request left it.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(450);
        entity.RPC.OS.Append(serialIdFunc);
        // The width of this field comes from the type of entity.ID through Append's overload, not
        // from anything in this method. Every handler writes it the same way.
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 451 takes exactly one token, read as a signed byte. For example, "1" produces the
    /// header, 451, the entity ID and then one Int8 value of 1. "" fails at the read, and "1 2"
    /// fails the leftover check.
    /// </summary>
    public static bool
    Cell_451_AgreeTeamBattle(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte type = 0;
        // The value must fit a signed byte, -128..127. For example, typing 200 fails the read
        // instead of wrapping around.
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> AgreeTeamBattle(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(451);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 452 carries one 32-bit value, sysId. For example, "12" sends sysId 12 right after
    /// the entity ID.
    /// </summary>
    public static bool
    Cell_452_BuySystemCount(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int sysId = 0;
        // An empty parameter list fails this read instead of sending sysId as 0, so a zero is sent
        // only when "0" is typed.
        if( !Int32Serializer.Read(stream, out sysId) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> BuySystemCount(" + entity + ", " + sysId + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(452);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, sysId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Requests 453, 454 and 455 have the same argument shape, one TeamTypeStruct. Their packets
    /// differ only in the function number.
    /// </summary>
    public static bool
    Cell_453_GetFriendTeamState(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // The struct built with new is replaced through the out parameter. Only the value Read
        // produces reaches the log and the packet.
        TeamTypeStruct type = new TeamTypeStruct();
        // TeamTypeStructSerializer decides how many tokens a TeamTypeStruct takes from the stream.
        // Whatever it leaves unread is caught by the leftover check that follows.
        if( !TeamTypeStructSerializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetFriendTeamState(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(453);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // The struct goes on the wire through the same serializer that parsed it, so the tokens
        // read and the bytes written stay in step.
        TeamTypeStructSerializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 454 takes the same single TeamTypeStruct as 453 and writes the same layout after the
    /// header.
    /// </summary>
    public static bool
    Cell_454_GetNearTeamState(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        TeamTypeStruct type = new TeamTypeStruct();
        if( !TeamTypeStructSerializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetNearTeamState(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        // If this value were left at 453 after copying the method, the packet would be
        // byte-for-byte the same as a 453 request with the same struct.
        ushort serialIdFunc = (ushort)(454);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        TeamTypeStructSerializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 455 follows the 453/454 layout: header, 455, entity ID, then the struct as written
    /// by TeamTypeStructSerializer.
    /// </summary>
    public static bool
    Cell_455_GetTeamList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        TeamTypeStruct type = new TeamTypeStruct();
        if( !TeamTypeStructSerializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetTeamList(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(455);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        TeamTypeStructSerializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 456 takes a TeamTypeStruct followed by a signed byte, readIdx. It is the only
    /// handler here that mixes a struct with a plain number.
    /// </summary>
    public static bool
    Cell_456_GetBattleRecordHistory(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        TeamTypeStruct type = new TeamTypeStruct();
        if( !TeamTypeStructSerializer.Read(stream, out type) )
        { return false; }
        // The second argument is read only after the struct has taken its tokens. In
        // "struct-tokens 3", the 3 becomes readIdx.
        sbyte readIdx = 0;
        if( !Int8Serializer.Read(stream, out readIdx) )
        { return false; }
        // readIdx is read last, so this check counts only the tokens after it. A trailing extra
        // token rejects the command even when both values parsed.
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetBattleRecordHistory(" + entity + ", " + type + ", " + readIdx + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(456);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // The struct comes before readIdx on the wire, matching the parse order.
        TeamTypeStructSerializer.Append(entity.RPC.OS, type);
        // readIdx is written with the Int8 serializer, the same width it was parsed with, so it
        // takes the last position after the struct's bytes.
        Int8Serializer.Append(entity.RPC.OS, readIdx);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 460 is header-only. After 456 the numbering resumes at 460, and each handler's own
    /// serialIdFunc is the only place its number is set.
    /// </summary>
    public static bool
    Cell_460_ReqSevenBattleDetail(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // No arguments are taken, and the packet holds only the header and the entity ID.
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> ReqSevenBattleDetail(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        // The leading value is the same constant in every handler, so only the function number
        // after it separates request 460 from the other header-only requests, such as 450 or 461.
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(460);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 461 takes no arguments and sends only the header, 461 and the entity ID. Any typed
    /// token makes it return false without touching the send stream.
    /// </summary>
    public static bool
    Cell_461_SevenBattleMatch(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> SevenBattleMatch(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(461);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 462 is another header-only request with the same flow as 461, differing only in the
    /// function number.
    /// </summary>
    public static bool
    Cell_462_SevenBattleSelfRank(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> SevenBattleSelfRank(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(462);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 463 takes one signed byte, idx. For example, "3" sends idx 3, and "-1" is also
    /// accepted, because the Int8 range includes negative values.
    /// </summary>
    public static bool
    Cell_463_SevenBattleScoreReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte idx = 0;
        if( !Int8Serializer.Read(stream, out idx) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> SevenBattleScoreReward(" + entity + ", " + idx + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(463);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, idx);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 464 is the only handler here that takes a 64-bit argument. For example, "9000000000"
    /// parses, although it exceeds 2147483647 and would fail in the Int32 handlers.
    /// </summary>
    public static bool
    Cell_464_SevenBattleRankInfo(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        long idx = 0;
        // This argument is read as a 64-bit signed integer, unlike the 32-bit ids elsewhere in
        // this class, and it is appended as 64 bits.
        if( !Int64Serializer.Read(stream, out idx) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> SevenBattleRankInfo(" + entity + ", " + idx + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(464);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // Int64Serializer is used on both the read and the write side. Changing only one of them
        // would change how many bytes follow the entity ID without changing what the console
        // accepts.
        Int64Serializer.Append(entity.RPC.OS, idx);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 500 opens the handlers numbered from 500 and is header-only, with no argument bytes.
    /// </summary>
    public static bool
    Cell_500_GetFoundation(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetFoundation(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(500);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 501 is header-only with the same flow as 500. Only serialIdFunc differs.
    /// </summary>
    public static bool
    Cell_501_FoundationBuy(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> FoundationBuy(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(501);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 502 takes two tokens of different widths. A bad first token stops before rewardId is
    /// read.
    /// </summary>
    public static bool
    Cell_502_FoundationReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte idx = 0;
        // The first token is a signed byte (-128..127) and the second is a 32-bit integer. For
        // example, "2 1001" gives idx 2 and rewardId 1001.
        if( !Int8Serializer.Read(stream, out idx) )
        { return false; }
        int rewardId = 0;
        if( !Int32Serializer.Read(stream, out rewardId) )
        { return false; }
        // "2" alone fails at the rewardId read, while "2 1001 5" passes both reads and is rejected
        // here, because one token remains.
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> FoundationReward(" + entity + ", " + idx + ", " + rewardId + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(502);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // On the wire, the 1-byte idx is followed by the 4-byte rewardId, in the same order they
        // were read.
        Int8Serializer.Append(entity.RPC.OS, idx);
        Int32Serializer.Append(entity.RPC.OS, rewardId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 503 takes one signed byte, type. Its packet layout is identical to 504's apart from
    /// the function number.
    /// </summary>
    public static bool
    Cell_503_GainFirstRecharge(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte type = 0;
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainFirstRecharge(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(503);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // type is appended only after the header and the entity ID, matching the order used by
        // every argument-carrying handler in this class.
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 504 has the same single-Int8 layout as 503. For example, "2" sends type 2 after the
    /// entity ID with function number 504.
    /// </summary>
    public static bool
    Cell_504_GainMonthlyRecharge(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte type = 0;
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainMonthlyRecharge(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(504);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 505 reads a 16-bit value, then a signed byte. For example, "300 1" gives param 300
    /// and type 1. "1 300" fails on the second read, because 300 is outside -128..127.
    /// </summary>
    public static bool
    Cell_505_GainVipReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        short param = 0;
        // param is a 16-bit signed value (-32768..32767) and comes before the 1-byte type, both in
        // the typed text and on the wire.
        if( !Int16Serializer.Read(stream, out param) )
        { return false; }
        sbyte type = 0;
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainVipReward(" + entity + ", " + param + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(505);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // param and type are appended in the order they were parsed, so the 16-bit value comes
        // directly after the entity ID and the byte comes last.
        Int16Serializer.Append(entity.RPC.OS, param);
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 506 takes one 32-bit value, typeValue. This is the same shape as 452 and 513, so
    /// only the function number tells them apart.
    /// </summary>
    public static bool
    Cell_506_GetOperateActivityInfo(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int typeValue = 0;
        if( !Int32Serializer.Read(stream, out typeValue) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetOperateActivityInfo(" + entity + ", " + typeValue + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(506);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, typeValue);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 507 takes typeValue and then rewardType, both parsed and appended as 32-bit values.
    /// </summary>
    public static bool
    Cell_507_GainOperateActivityReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int typeValue = 0;
        if( !Int32Serializer.Read(stream, out typeValue) )
        { return false; }
        // Both values are 32-bit integers, and their order is significant. "3 1" and "1 3" are
        // different requests.
        int rewardType = 0;
        if( !Int32Serializer.Read(stream, out rewardType) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainOperateActivityReward(" + entity + ", " + typeValue + ", " + rewardType + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(507);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, typeValue);
        // rewardType is appended second, after typeValue, so the receiver sees the same order that
        // was typed.
        Int32Serializer.Append(entity.RPC.OS, rewardType);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 508 takes one signed byte, sessionType. A value outside the Int8 range rejects the
    /// command before any bytes are written.
    /// </summary>
    public static bool
    Cell_508_PlayerRequestChargeList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte sessionType = 0;
        if( !Int8Serializer.Read(stream, out sessionType) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> PlayerRequestChargeList(" + entity + ", " + sessionType + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(508);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // sessionType is the only argument, so the packet ends with this single Int8 after the
        // entity ID.
        Int8Serializer.Append(entity.RPC.OS, sessionType);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 509 carries one signed byte, type, with the same layout as 503 and 518.
    /// </summary>
    public static bool
    Cell_509_ZhuZaiZhengBaRank(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte type = 0;
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> ZhuZaiZhengBaRank(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(509);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 510 takes one 16-bit value, modeType. For example, "-5" and "32767" are accepted,
    /// but "32768" is not.
    /// </summary>
    public static bool
    Cell_510_TurnLuckyWheel(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        short modeType = 0;
        // modeType is 16-bit, so a value such as 40000 is rejected at parse time.
        if( !Int16Serializer.Read(stream, out modeType) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> TurnLuckyWheel(" + entity + ", " + modeType + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(510);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // modeType goes out through the 16-bit serializer, matching the width it was read with.
        Int16Serializer.Append(entity.RPC.OS, modeType);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 511 is header-only. Together with 512 it sends no arguments, so two identical
    /// commands produce two identical packets.
    /// </summary>
    public static bool
    Cell_511_ZhuZaiZhengHonourAvatar(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> ZhuZaiZhengHonourAvatar(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(511);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 512 has the same header-only layout as 511 with its own function number.
    /// </summary>
    public static bool
    Cell_512_GetZhuZaiZhengHonourAvatar(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetZhuZaiZhengHonourAvatar(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(512);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 513 takes one 32-bit value, param. For example, "7" sends param 7 after the entity
    /// ID.
    /// </summary>
    public static bool
    Cell_513_GainShareReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int param = 0;
        if( !Int32Serializer.Read(stream, out param) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainShareReward(" + entity + ", " + param + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(513);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, param);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 514 is the only handler here with string arguments. Both strings go into the packet
    /// unchanged.
    /// </summary>
    public static bool
    Cell_514_GainMobilePhonBindReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // Two string tokens are required, account first and code second. One token fails on the
        // second read, and three fail the leftover check.
        string account = null;
        if( !StringSerializer.Read(stream, out account) )
        { return false; }
        string code = null;
        if( !StringSerializer.Read(stream, out code) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainMobilePhonBindReward(" + entity + ", " + account + ", ***)"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(514);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // Both strings are sent as written, account then code, in parse order.
        StringSerializer.Append(entity.RPC.OS, account);
        StringSerializer.Append(entity.RPC.OS, code);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 515 takes one signed byte, index, and sends it as a single Int8 after the entity ID.
    /// </summary>
    public static bool
    Cell_515_RefreshElementTask(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // index is limited to the signed byte range, -128..127.
        sbyte index = 0;
        if( !Int8Serializer.Read(stream, out index) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> RefreshElementTask(" + entity + ", " + index + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(515);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, index);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 516 takes one 32-bit id. It shares this layout with 517 and differs only in the
    /// function number.
    /// </summary>
    public static bool
    Cell_516_AcceptElementTask(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int id = 0;
        // The id is a full 32-bit integer here, while request 520 takes its reward id as a single
        // byte.
        if( !Int32Serializer.Read(stream, out id) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> AcceptElementTask(" + entity + ", " + id + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(516);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, id);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 517 mirrors 516: one 32-bit id, parsed and appended with Int32Serializer, under
    /// function number 517.
    /// </summary>
    public static bool
    Cell_517_GainElementTask(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int id = 0;
        if( !Int32Serializer.Read(stream, out id) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainElementTask(" + entity + ", " + id + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(517);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, id);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 518 takes one signed byte, type. For example, "0" sends a single Int8 value of 0
    /// after the entity ID.
    /// </summary>
    public static bool
    Cell_518_GetElementRank(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        sbyte type = 0;
        if( !Int8Serializer.Read(stream, out type) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GetElementRank(" + entity + ", " + type + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(518);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, type);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 519 is header-only. It is the last handler here that sends no argument bytes.
    /// </summary>
    public static bool
    Cell_519_BuyElementBattleCount(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // No arguments are taken, and any token rejects the command before sending.
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> BuyElementBattleCount(" + entity + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(519);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
    /// <summary>
    /// Request 520 takes one signed byte, rewardId, and ends the handlers in this class.
    /// </summary>
    public static bool
    Cell_520_GainElementScoreReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // rewardId is a signed byte, so ids above 127 cannot be sent through this command.
        sbyte rewardId = 0;
        if( !Int8Serializer.Read(stream, out rewardId) )
        { return false; }
        if( stream.RemainLength != 0 )
        { return false; }
        if( ViDebuger.LogLevel == ViLogLevel.HIGH )
        { ViDebuger.Note("GM >> GainElementScoreReward(" + entity + ", " + rewardId + ")"); }

        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)(60035));
        ushort serialIdFunc = (ushort)(520);
        entity.RPC.OS.Append(serialIdFunc);
        entity.RPC.OS.Append(entity.ID);
        // rewardId is written with the Int8 serializer, matching its parse, so the packet carries
        // a single byte-sized argument after the entity ID.
        Int8Serializer.Append(entity.RPC.OS, rewardId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.Game);
        return true;
    }
}
