public partial class PlayerClientCellInvoker
{
    /// <summary>
    /// Requests method 1025 on the cell connection with only the player's ID as payload. Returns
    /// 1025 when the message was sent, or 0 when the connection's ACK set already holds 1025, in
    /// which case nothing is written or sent.
    /// </summary>
    public static ushort OpenAllMission(Player entity)
    {
        // Method number, written first in the message and returned on success; the methods in this
        // class use 1025 through 1039, one number each.
        ushort method = 1025;
        // The trace text is built only when the level equals LOG_LEVEL_OPERATE exactly; any other
        // level, higher or lower, skips the string concatenation entirely.
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> OpenAllMission(" + entity + ")");
        }
        // Every method here reaches the cell connection and its RPC writer through the
        // GameApplication singleton, so calls to any of them share one connection object.
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        // If the ACK set already contains this method number, the request is refused: a note is
        // logged and 0 is returned before the stream is reset or written. Because 0 is not a
        // method number in this class, callers can compare the result with 0 to tell a refused
        // call from a sent one.
        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        // Clear the reused send stream first so bytes from the previous message are not sent again
        // ahead of this one.
        rpc.ResetSendStream();

        // Layout read by the receiver: method number, then the player's ID, then the arguments in
        // parameter order; changing this order or a serializer type changes the wire format.
        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        // Sent over the TCP channel; every invoker in this class uses TCP, while the room invokers
        // use UDP.
        conn.SendMessage(NetMessageType.Channel_TCP);
        // The returned value is the same number written at the start of the message.
        return method;
    }

    /// <summary>
    /// Same flow as OpenAllMission under number 1026, with MissionID appended as a 32-bit integer
    /// after the player ID.
    /// </summary>
    public static ushort OpenMission(Player entity,int MissionID)
    {
        ushort method = 1026;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> OpenMission(" + entity +", "+MissionID +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,MissionID);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1027; Mount, Wing and Count go out in that order as three 32-bit integers, so for (5,
    /// 2, 10) the payload after the ID reads 5, 2, 10.
    /// </summary>
    public static ushort TestPlayer(Player entity,int Mount,int Wing,int Count)
    {
        ushort method = 1027;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> TestPlayer(" + entity +", "+Mount+", "+Wing+", "+Count +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,Mount);
Int32Serializer.Append(rpc.OS,Wing);
Int32Serializer.Append(rpc.OS,Count);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1028, with an ID-only payload like OpenAllMission.
    /// </summary>
    public static ushort TestSendArenaMail(Player entity)
    {
        ushort method = 1028;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> TestSendArenaMail(" + entity +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1029; Day is a signed byte, so only -128 to 127 can be passed, and it is written with
    /// the 8-bit serializer.
    /// </summary>
    public static ushort ChangeRegistTime(Player entity,sbyte Day)
    {
        ushort method = 1029;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> ChangeRegistTime(" + entity +", "+Day +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int8Serializer.Append(rpc.OS,Day);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1030; Stage is a short written with the 16-bit serializer, which limits it to -32768
    /// to 32767.
    /// </summary>
    public static ushort Recharge(Player entity,short Stage)
    {
        ushort method = 1030;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> Recharge(" + entity +", "+Stage +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int16Serializer.Append(rpc.OS,Stage);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1031, with BuyNum as a single 32-bit integer after the ID.
    /// </summary>
    public static ushort FoundationBuyNum(Player entity,int BuyNum)
    {
        ushort method = 1031;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> FoundationBuyNum(" + entity +", "+BuyNum +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,BuyNum);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1032; InscriptionID is written before Level, and the receiver must read them in that
    /// same order.
    /// </summary>
    public static ushort DominateAddIns(Player entity,int InscriptionID,int Level)
    {
        ushort method = 1032;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> DominateAddIns(" + entity +", "+InscriptionID+", "+Level +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,InscriptionID);
Int32Serializer.Append(rpc.OS,Level);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1033, with a single signed-byte Type after the ID.
    /// </summary>
    public static ushort SkyMonsterHero(Player entity,sbyte Type)
    {
        ushort method = 1033;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SkyMonsterHero(" + entity +", "+Type +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int8Serializer.Append(rpc.OS,Type);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1034, ID-only payload; SetServerOpenTime below sends the identical layout under 1035,
    /// so the method number alone distinguishes the two.
    /// </summary>
    public static ushort GetServerOpenTime(Player entity)
    {
        ushort method = 1034;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> GetServerOpenTime(" + entity +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    public static ushort SetServerOpenTime(Player entity)
    {
        ushort method = 1035;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SetServerOpenTime(" + entity +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1036; same payload shape as SkyMonsterHero, one signed byte, under a different
    /// number.
    /// </summary>
    public static ushort TestGTPush(Player entity,sbyte Type)
    {
        ushort method = 1036;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> TestGTPush(" + entity +", "+Type +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int8Serializer.Append(rpc.OS,Type);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1037, with MaxPlayer written as a 32-bit integer exactly as passed.
    /// </summary>
    public static ushort SetMaxPlayer(Player entity,int MaxPlayer)
    {
        ushort method = 1037;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SetMaxPlayer(" + entity +", "+MaxPlayer +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,MaxPlayer);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1038; TrumpBaseID then Level, both 32-bit, matching the DominateAddIns layout under a
    /// different number.
    /// </summary>
    public static ushort AddTrump(Player entity,int TrumpBaseID,int Level)
    {
        ushort method = 1038;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> AddTrump(" + entity +", "+TrumpBaseID+", "+Level +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int32Serializer.Append(rpc.OS,TrumpBaseID);
Int32Serializer.Append(rpc.OS,Level);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

    /// <summary>
    /// Number 1039, the last in this class; the ID argument is a signed byte written after
    /// entity.ID, which always comes first regardless.
    /// </summary>
    public static ushort SetPlayerToX(Player entity,sbyte ID)
    {
        ushort method = 1039;
        if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_OPERATE)
        {   
            ViDebuger.Note("Invoker >> SetPlayerToX(" + entity +", "+ID +")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;

        if (conn.ACK.Has(method))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }

        rpc.ResetSendStream();

        rpc.OS.Append(method);
        rpc.OS.Append(entity.ID);
Int8Serializer.Append(rpc.OS,ID);
        conn.SendMessage(NetMessageType.Channel_TCP);
        return method;
    }

}
