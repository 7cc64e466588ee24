/*
 * Turns text-form command arguments for a Player into binary messages sent on the cell connection.
 * The two Exec overloads hand a command name and argument list to the base
 * ViEntityCommandInvoker<Player>.Exec; the ViEntity overload first narrows the entity to Player.
 * Every Cell_ method follows one sequence: parse its arguments from a ViStringIStream in a fixed
 * order, reject the call if any input is left over, log at kFourth, then rebuild entity.RPC's send
 * stream and send it on GameApplication.Instance.CellConn as kSelf. The rebuilt stream holds the
 * ushort 60035, the command number, entity.ID and the parsed values. All methods share that one
 * send stream, so each message is reset, filled and sent within a single call. A false result
 * means parsing failed and nothing was sent.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Hides the base static Exec with a Player-typed version and forwards the arguments unchanged,
    /// so the result is whatever the base reports for this name and argument list.
    /// </summary>
    new public static bool Exec(Player entity, string name, List<string> paramList)
    {
        return ViEntityCommandInvoker<Player>.Exec(entity, name, paramList);
    }

    /// <summary>
    /// Entry point for callers that hold only a ViEntity. The as-cast gives null both for a null
    /// entity and for any entity that is not a Player, so both cases return false without
    /// dispatching.
    /// </summary>
    new public static bool Exec(ViEntity entity, string name, List<string> paramList)
    {
        Player typeEntity = entity as Player;
        if (typeEntity == null)
            return false;
        // typeEntity is statically a Player, so this call binds to the Player overload above
        // rather than recursing into this one.
        return Exec(typeEntity, name, paramList);
    }

    /// <summary>
    /// Reads spaceId (unsigned 64-bit), serverFrame (unsigned 32-bit) and a ViVector3 position, in
    /// that order, and forwards them under command number 0. A failed read at any step returns
    /// false before the send stream is touched.
    /// </summary>
    public static bool Cell_0_SyncPos(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        // Init loads the string list into the stream, and each Read below consumes from it in
        // turn, so the order of paramList must follow the read order.
        paramStream.Init(paramList);
        
        // The starting 0 is only a placeholder: out requires Read to assign spaceId, so the
        // initial value never reaches the message.
        ulong spaceId = 0ul;
        if (!UInt64Serializer.Read(paramStream, out spaceId))
            return false;
        uint serverFrame = 0u;
        if (!UInt32Serializer.Read(paramStream, out serverFrame))
            return false;
        ViVector3 position = new ViVector3();
        if (!ViVector3Serializer.Read(paramStream, out position))
            return false;

        // Rejects leftover input, so surplus arguments fail the command instead of being dropped
        // silently; an extra value after the position makes this return false with nothing sent.
        if (paramStream.RemainLength != 0)
            return false;

        // The test is equality, so the note is written only when the level is exactly kFourth; any
        // other level, higher or lower, skips it.
        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SyncPos(" + entity + ", " + spaceId + ", " + serverFrame + ", " + position + ")");
        // Clears whatever an earlier command left in the shared send stream, so the header below
        // starts the new message.
        entity.RPC.ResetSendStream();
        // This fixed ushort opens every message built in this class, ahead of the command number.
        entity.RPC.OS.Append((ushort)60035);
        // The command number written here matches the number in the method name. Declaring it
        // ushort selects the same Append overload used for the header.
        ushort rpcCmd = 0;
        entity.RPC.OS.Append(rpcCmd);
        // The sending entity's ID follows the command number and comes before the arguments.
        entity.RPC.OS.Append(entity.ID);
        // Arguments are appended in the same order, and with the same serializers, used to read
        // them.
        UInt64Serializer.Append(entity.RPC.OS, spaceId);
        UInt32Serializer.Append(entity.RPC.OS, serverFrame);
        ViVector3Serializer.Append(entity.RPC.OS, position);
        // The connection is fetched from the application singleton at send time rather than
        // cached, so whichever CellConn is current at this moment is used.
        GameConnect conn = GameApplication.Instance.CellConn;
        // Sending comes last, only after the header, the ID and every argument have been appended.
        conn.SendMessage(NetMessageType.kSelf);
        // true reports only that the message was built and handed to SendMessage; it says nothing
        // about the outcome on the receiving side.
        return true;
    }

    /// <summary>
    /// Command 1 carries one unsigned 32-bit spaceStaticId. For example, if the list parses to 1001
    /// with nothing after it, the message is 60035, 1, entity.ID, 1001. A second value would trip
    /// the RemainLength check and return false.
    /// </summary>
    public static bool Cell_1_GotoSpace(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint spaceStaticId = 0u;
        if (!UInt32Serializer.Read(paramStream, out spaceStaticId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> GotoSpace(" + entity + ", " + spaceStaticId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 1;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceStaticId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 2 has no arguments. Nothing is read, so the RemainLength check alone decides the
    /// result, and the call succeeds only when Init leaves the stream empty. The message is just
    /// the header, the command number and entity.ID.
    /// </summary>
    public static bool Cell_2_SpaceLoadFinish(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SpaceLoadFinish(" + entity + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 2;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 3 forwards one unsigned 32-bit mcId, read and appended with UInt32Serializer;
    /// otherwise the flow mirrors Cell_1_GotoSpace.
    /// </summary>
    public static bool Cell_3_TransSpace(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint mcId = 0u;
        if (!UInt32Serializer.Read(paramStream, out mcId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> TransSpace(" + entity + ", " + mcId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 3;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, mcId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 4 has the same shape as Cell_3_TransSpace, with csMcId as its single unsigned 32-bit
    /// value.
    /// </summary>
    public static bool Cell_4_SetAvatar(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint csMcId = 0u;
        if (!UInt32Serializer.Read(paramStream, out csMcId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SetAvatar(" + entity + ", " + csMcId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 4;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, csMcId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 5 carries one movmentId held as sbyte, so only values from -128 to 127 can be
    /// represented; it is read and written with Int8Serializer.
    /// </summary>
    public static bool Cell_5_PlayMovment(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        sbyte movmentId = 0;
        if (!Int8Serializer.Read(paramStream, out movmentId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> PlayMovment(" + entity + ", " + movmentId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 5;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, movmentId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 6 reads an unsigned 64-bit uin, then two signed 16-bit values, subId and
    /// loadFinishId, and appends them in that order after entity.ID. Here uin is a ulong using
    /// UInt64Serializer, while Cell_16_SetOtherFlag and Cell_17_WatchPlayer read their uin as a
    /// signed long with Int64Serializer.
    /// </summary>
    public static bool Cell_6_ShowOtherDetail(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        ulong uin = 0ul;
        if (!UInt64Serializer.Read(paramStream, out uin))
            return false;
        short subId = 0;
        if (!Int16Serializer.Read(paramStream, out subId))
            return false;
        short loadFinishId = 0;
        if (!Int16Serializer.Read(paramStream, out loadFinishId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> ShowOtherDetail(" + entity + ", " + uin + ", " + subId + ", " + loadFinishId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 6;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt64Serializer.Append(entity.RPC.OS, uin);
        Int16Serializer.Append(entity.RPC.OS, subId);
        Int16Serializer.Append(entity.RPC.OS, loadFinishId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 7 sends a signed 64-bit heroUid and an int isStore. isStore is read as a full int
    /// rather than a boolean type, so any int value passes through unchanged.
    /// </summary>
    public static bool Cell_7_ShowHeroDetail(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        long heroUid = 0L;
        if (!Int64Serializer.Read(paramStream, out heroUid))
            return false;
        int isStore = 0;
        if (!Int32Serializer.Read(paramStream, out isStore))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> ShowHeroDetail(" + entity + ", " + heroUid + ", " + isStore + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 7;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int64Serializer.Append(entity.RPC.OS, heroUid);
        Int32Serializer.Append(entity.RPC.OS, isStore);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 8 reads a short formType followed by a whole BattleForm through
    /// BattleFormSerializer. Whatever that serializer reads must use up the rest of the stream, or
    /// the RemainLength check fails.
    /// </summary>
    public static bool Cell_8_SaveDefenceForm(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        short formType = 0;
        if (!Int16Serializer.Read(paramStream, out formType))
            return false;
        // The new BattleForm() is overwritten through Read's out argument, so it has no effect on
        // the data that is sent.
        BattleForm info = new BattleForm();
        if (!BattleFormSerializer.Read(paramStream, out info))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        // info is joined into the note by string concatenation, so the log shows whatever
        // BattleForm's ToString yields.
        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SaveDefenceForm(" + entity + ", " + formType + ", " + info + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 8;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int16Serializer.Append(entity.RPC.OS, formType);
        BattleFormSerializer.Append(entity.RPC.OS, info);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 9 carries the most values in this class: short battleType, a BattleForm, a ViVector3
    /// belongPos, then int versionCode and int sweepRound. They are read and appended in the same
    /// order, so adding a field means changing both sequences in step.
    /// </summary>
    public static bool Cell_9_StartBattleSpace(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        short battleType = 0;
        if (!Int16Serializer.Read(paramStream, out battleType))
            return false;
        BattleForm form = new BattleForm();
        if (!BattleFormSerializer.Read(paramStream, out form))
            return false;
        ViVector3 belongPos = new ViVector3();
        if (!ViVector3Serializer.Read(paramStream, out belongPos))
            return false;
        int versionCode = 0;
        if (!Int32Serializer.Read(paramStream, out versionCode))
            return false;
        int sweepRound = 0;
        if (!Int32Serializer.Read(paramStream, out sweepRound))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> StartBattleSpace(" + entity + ", " + battleType + ", " + form + ", " + belongPos + ", " + versionCode + ", " + sweepRound + ")");
        // As in every method here, the stream is reset only after all five reads and the leftover
        // check pass, so a rejected call leaves the send stream as it was.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 9;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int16Serializer.Append(entity.RPC.OS, battleType);
        BattleFormSerializer.Append(entity.RPC.OS, form);
        ViVector3Serializer.Append(entity.RPC.OS, belongPos);
        Int32Serializer.Append(entity.RPC.OS, versionCode);
        Int32Serializer.Append(entity.RPC.OS, sweepRound);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 10 sends short battleType, an unsigned 32-bit victoryCount and an unsigned 16-bit
    /// rewardCoin (0 to 65535). The reads run in turn, so a bad victoryCount stops parsing before
    /// rewardCoin is read.
    /// </summary>
    public static bool Cell_10_SweepBattleSpace(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        short battleType = 0;
        if (!Int16Serializer.Read(paramStream, out battleType))
            return false;
        uint victoryCount = 0u;
        if (!UInt32Serializer.Read(paramStream, out victoryCount))
            return false;
        ushort rewardCoin = 0;
        if (!UInt16Serializer.Read(paramStream, out rewardCoin))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SweepBattleSpace(" + entity + ", " + battleType + ", " + victoryCount + ", " + rewardCoin + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 10;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int16Serializer.Append(entity.RPC.OS, battleType);
        UInt32Serializer.Append(entity.RPC.OS, victoryCount);
        UInt16Serializer.Append(entity.RPC.OS, rewardCoin);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 11's whole payload is one CheckBattleResult, read and written by
    /// CheckBattleResultSerializer. As in Cell_8_SaveDefenceForm, that read must consume all the
    /// input for the call to succeed.
    /// </summary>
    public static bool Cell_11_FinishBattle(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        CheckBattleResult result = new CheckBattleResult();
        if (!CheckBattleResultSerializer.Read(paramStream, out result))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> FinishBattle(" + entity + ", " + result + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 11;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        CheckBattleResultSerializer.Append(entity.RPC.OS, result);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 12 forwards a single FireSkillStruct and follows the same flow as
    /// Cell_11_FinishBattle, using FireSkillStructSerializer.
    /// </summary>
    public static bool Cell_12_FireSkill(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        FireSkillStruct info = new FireSkillStruct();
        if (!FireSkillStructSerializer.Read(paramStream, out info))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> FireSkill(" + entity + ", " + info + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 12;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        FireSkillStructSerializer.Append(entity.RPC.OS, info);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 13 forwards a single SummonObjectInfo through SummonObjectInfoSerializer, using the
    /// same one-structure layout as Cell_12_FireSkill.
    /// </summary>
    public static bool Cell_13_SummonObject(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        SummonObjectInfo info = new SummonObjectInfo();
        if (!SummonObjectInfoSerializer.Read(paramStream, out info))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SummonObject(" + entity + ", " + info + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 13;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        SummonObjectInfoSerializer.Append(entity.RPC.OS, info);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 14 sends a list of BattleHitProperty. The list starts as null, is produced through
    /// the out argument of BattleHitPropertySerializer.Read, and is written back with the same
    /// serializer's Append.
    /// </summary>
    public static bool Cell_14_BattleHitList(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        List<BattleHitProperty> hitList = null;
        if (!BattleHitPropertySerializer.Read(paramStream, out hitList))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        // hitList is concatenated into the note, so the log shows List<T>.ToString, which gives
        // the type name rather than the elements.
        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> BattleHitList(" + entity + ", " + hitList + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 14;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        BattleHitPropertySerializer.Append(entity.RPC.OS, hitList);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 15 carries one signed 64-bit heroUid, the same type Cell_7_ShowHeroDetail uses for
    /// its heroUid.
    /// </summary>
    public static bool Cell_15_ChangeBattleHero(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        long heroUid = 0L;
        if (!Int64Serializer.Read(paramStream, out heroUid))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> ChangeBattleHero(" + entity + ", " + heroUid + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 15;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int64Serializer.Append(entity.RPC.OS, heroUid);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 16 sends a signed 64-bit uin followed by an sbyte flag. The flag is sent as read,
    /// with no check here that it is 0 or 1.
    /// </summary>
    public static bool Cell_16_SetOtherFlag(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        long uin = 0L;
        if (!Int64Serializer.Read(paramStream, out uin))
            return false;
        sbyte flag = 0;
        if (!Int8Serializer.Read(paramStream, out flag))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SetOtherFlag(" + entity + ", " + uin + ", " + flag + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 16;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int64Serializer.Append(entity.RPC.OS, uin);
        Int8Serializer.Append(entity.RPC.OS, flag);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 17 sends only the signed 64-bit uin, the same first field as Cell_16_SetOtherFlag
    /// but without the flag.
    /// </summary>
    public static bool Cell_17_WatchPlayer(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        long uin = 0L;
        if (!Int64Serializer.Read(paramStream, out uin))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> WatchPlayer(" + entity + ", " + uin + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 17;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int64Serializer.Append(entity.RPC.OS, uin);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 18 sends an unsigned 32-bit itmUid and a signed 32-bit itmCount. itmCount is not
    /// range-checked here, so zero or negative counts are passed on as given.
    /// </summary>
    public static bool Cell_18_UseItem(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint itmUid = 0u;
        if (!UInt32Serializer.Read(paramStream, out itmUid))
            return false;
        int itmCount = 0;
        if (!Int32Serializer.Read(paramStream, out itmCount))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> UseItem(" + entity + ", " + itmUid + ", " + itmCount + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 18;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, itmUid);
        Int32Serializer.Append(entity.RPC.OS, itmCount);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 19 sends a List&lt;ItemProperty&gt; through ItemPropertySerializer. As in
    /// Cell_14_BattleHitList, the list is created by Read, and the log note shows only the list
    /// type.
    /// </summary>
    public static bool Cell_19_UseItemList(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        List<ItemProperty> itmList = null;
        if (!ItemPropertySerializer.Read(paramStream, out itmList))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> UseItemList(" + entity + ", " + itmList + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 19;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        ItemPropertySerializer.Append(entity.RPC.OS, itmList);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 20 sends itmUid as an unsigned 32-bit value and count as a short. That is narrower
    /// than the int count of Cell_18_UseItem, so only -32768 to 32767 fit.
    /// </summary>
    public static bool Cell_20_SaleItem(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint itmUid = 0u;
        if (!UInt32Serializer.Read(paramStream, out itmUid))
            return false;
        short count = 0;
        if (!Int16Serializer.Read(paramStream, out count))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SaleItem(" + entity + ", " + itmUid + ", " + count + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 20;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, itmUid);
        Int16Serializer.Append(entity.RPC.OS, count);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 21 has the same layout as Cell_20_SaleItem, with storeItemId in place of itmUid;
    /// apart from that, the two differ only in the command number.
    /// </summary>
    public static bool Cell_21_BuyItem(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        uint storeItemId = 0u;
        if (!UInt32Serializer.Read(paramStream, out storeItemId))
            return false;
        short count = 0;
        if (!Int16Serializer.Read(paramStream, out count))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> BuyItem(" + entity + ", " + storeItemId + ", " + count + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 21;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, storeItemId);
        Int16Serializer.Append(entity.RPC.OS, count);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 22 sends two sbytes, cardPoolId then claimType, each limited to -128 to 127 and
    /// appended in the order they were read.
    /// </summary>
    public static bool Cell_22_DrawCard(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        sbyte cardPoolId = 0;
        if (!Int8Serializer.Read(paramStream, out cardPoolId))
            return false;
        sbyte claimType = 0;
        if (!Int8Serializer.Read(paramStream, out claimType))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> DrawCard(" + entity + ", " + cardPoolId + ", " + claimType + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 22;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, cardPoolId);
        Int8Serializer.Append(entity.RPC.OS, claimType);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 23 sends only cardPoolId: the first field of Cell_22_DrawCard, without claimType.
    /// </summary>
    public static bool Cell_23_HotDrawCard(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        sbyte cardPoolId = 0;
        if (!Int8Serializer.Read(paramStream, out cardPoolId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> HotDrawCard(" + entity + ", " + cardPoolId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 23;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, cardPoolId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 24 sends a single int num, which is not range-checked here.
    /// </summary>
    public static bool Cell_24_ChangeShowPlayerNum(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        int num = 0;
        if (!Int32Serializer.Read(paramStream, out num))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> ChangeShowPlayerNum(" + entity + ", " + num + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 24;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, num);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 25 sends one string, desc, through StringSerializer. It starts as null and is set
    /// through Read's out argument, then appended unchanged with no length check here.
    /// </summary>
    public static bool Cell_25_SetSelfDesc(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        string desc = null;
        if (!StringSerializer.Read(paramStream, out desc))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> SetSelfDesc(" + entity + ", " + desc + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 25;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        StringSerializer.Append(entity.RPC.OS, desc);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 26, like Cell_2_SpaceLoadFinish, takes no arguments and sends only the header, the
    /// command number and entity.ID.
    /// </summary>
    public static bool Cell_26_BuyTili(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> BuyTili(" + entity + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 26;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 27 is the same empty-payload message as Cell_26_BuyTili, differing only in its
    /// command number.
    /// </summary>
    public static bool Cell_27_GainTili(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> GainTili(" + entity + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 27;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 50 sends one int baseId. Command numbers jump from 27 to 50 here; because each
    /// method sets rpcCmd explicitly, the gap does not shift any other command.
    /// </summary>
    public static bool Cell_50_CombineServant(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        int baseId = 0;
        if (!Int32Serializer.Read(paramStream, out baseId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> CombineServant(" + entity + ", " + baseId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 50;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, baseId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }

    /// <summary>
    /// Command 51 sends one int servantId, in the same layout as Cell_50_CombineServant.
    /// </summary>
    public static bool Cell_51_QualityUpServant(Player entity, List<string> paramList)
    {
        ViStringIStream paramStream = new ViStringIStream();
        paramStream.Init(paramList);
        
        int servantId = 0;
        if (!Int32Serializer.Read(paramStream, out servantId))
            return false;

        if (paramStream.RemainLength != 0)
            return false;

        if (ViDebuger.LogLevel == ViLogLevel.kFourth)
            ViDebuger.Note("GM >> QualityUpServant(" + entity + ", " + servantId + ")");
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        ushort rpcCmd = 51;
        entity.RPC.OS.Append(rpcCmd);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, servantId);
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.kSelf);
        return true;
    }
}
