/*
 * Encodes player requests and sends them from the client to the cell side, with one static method
 * per remote call. Each method picks a fixed UInt16 identifier and logs its arguments when the log
 * level allows. It then takes the RPC invoker of GameApplication.Instance.CellConn, resets its
 * send stream, writes the identifier, the player's ID and each argument through a type-specific
 * serializer, and sends. SyncPos goes out unreliably with no busy check. Every other method first
 * asks conn.ACK whether its identifier is held, and if so returns 0 without sending. All methods
 * write into the one connection's stream, so a call's reset, writes and send must not interleave
 * with another call's.
 */
using System;
using System.Collections.Generic;

public partial class PlayerClientCellInvoker
{
    /// <summary>
    /// The constructor does nothing. Every other member is static, so callers go through the class
    /// name and no instance state exists.
    /// </summary>
    public PlayerClientCellInvoker()
    {
    }

    /// <summary>
    /// Sends the player's position together with a target ID and a space ID. Unlike the other
    /// methods, it has no conn.ACK check, so every call writes and sends. It always returns 0.
    /// </summary>
    public static UInt16 SyncPos(Player entity, UInt64 TargetID, UInt32 SpaceID, ViVector3 NONE)
    {
        // Identifier 0 leads the payload. The receiving side can only tell which call arrived from
        // this value, so it must stay paired with this exact argument layout.
        UInt16 IID = 0;
        // The log string is built only when the level equals Low. At any other level the
        // concatenation of the entity and arguments is never evaluated.
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            // The entity and the arguments become text through string concatenation. In C#, a null
            // reference here concatenates as an empty string rather than throwing.
            ViDebuger.Note("Invoker >> SyncPos(" + entity + ", " + TargetID + ", " + SpaceID + ", " + NONE + ")");
        }

        // The connection is read from the application instance on every call rather than cached. A
        // different CellConn set on GameApplication.Instance is therefore used from the next call
        // onward.
        GameConnect conn = GameApplication.Instance.CellConn;
        // conn.RPC supplies the output stream OS that every method in this class writes into.
        ViRPCInvoker invoker = conn.RPC;

        // The reset runs before any Append, so the message is built from the start of the shared
        // stream rather than after whatever an earlier call left there.
        invoker.ResetSendStream();

        // The header order is the identifier first, then entity.ID, both written by OS.Append
        // directly. Every method in this class writes this same two-field header before its own
        // arguments.
        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        // Arguments follow in parameter order: TargetID as UInt64, SpaceID as UInt32, then the
        // vector NONE. Swapping any two of these would make the reader decode the wrong fields.
        UInt64Serializer.Append(invoker.OS, TargetID);
        UInt32Serializer.Append(invoker.OS, SpaceID);
        ViVector3Serializer.Append(invoker.OS, NONE);

        // Sent as NetMessageType.Unreliable. Nothing in this method records the send in conn.ACK,
        // checks for delivery or resends.
        conn.SendMessage(NetMessageType.Unreliable);

        return IID;
    }

    /// <summary>
    /// Asks for a move to the given space. It returns 1 when sent, and 0 when skipped because
    /// identifier 1 is still held in conn.ACK.
    /// </summary>
    public static UInt16 GotoSpace(Player entity, UInt32 Space)
    {
        UInt16 IID = 1;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> GotoSpace(" + entity + ", " + Space + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        // This is the busy guard. If conn.ACK already holds this identifier, the method logs a
        // notice and returns 0 before resetting or writing, so the stream is left untouched. The
        // check is per identifier: while GotoSpace (1) is blocked, TransSpace (3) can still send.
        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        // Layout: identifier 1, entity.ID, then Space written as UInt32.
        UInt32Serializer.Append(invoker.OS, Space);

        // Sent as reliable. Since every identifier used by the guarded methods is nonzero, their
        // callers can tell a skipped send (return 0) from a sent one (return equals the
        // identifier).
        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 2. It carries only the two-field header with no arguments, and it keeps the same
    /// busy guard as the other reliable calls.
    /// </summary>
    public static UInt16 SpaceLoadFinish(Player entity)
    {
        UInt16 IID = 2;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SpaceLoadFinish(" + entity + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        // As in every reliable method below, the guard comes before ResetSendStream. Moving it
        // after the reset would clear the stream even when nothing is sent.
        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 3. The header is followed by a single UInt32, TransID. A successful call returns
    /// 3.
    /// </summary>
    public static UInt16 TransSpace(Player entity, UInt32 TransID)
    {
        UInt16 IID = 3;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> TransSpace(" + entity + ", " + TransID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS, TransID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 4 with one UInt32, Avatar. Its layout matches GotoSpace and TransSpace except for
    /// the leading identifier, which is the only thing that separates them on the wire.
    /// </summary>
    public static UInt16 SetAvatar(Player entity, UInt32 Avatar)
    {
        UInt16 IID = 4;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SetAvatar(" + entity + ", " + Avatar + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS, Avatar);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 5. Type is an SByte and goes through Int8Serializer, so its signed range of -128
    /// to 127 is all that can be sent.
    /// </summary>
    public static UInt16 PlayMovment(Player entity, SByte Type)
    {
        UInt16 IID = 5;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> PlayMovment(" + entity + ", " + Type + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS, Type);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 6. After the header it writes PlayerID as UInt64, then SystemType and FormType as
    /// two Int16 values, in that order.
    /// </summary>
    public static UInt16 ShowOtherDetail(Player entity, UInt64 PlayerID, Int16 SystemType, Int16 FormType)
    {
        UInt16 IID = 6;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ShowOtherDetail(" + entity + ", " + PlayerID + ", " + SystemType + ", " + FormType + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt64Serializer.Append(invoker.OS, PlayerID);
        Int16Serializer.Append(invoker.OS, SystemType);
        Int16Serializer.Append(invoker.OS, FormType);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 7. PlayerID is signed Int64 here and goes through Int64Serializer, while
    /// ShowOtherDetail sends its PlayerID as UInt64. The serializer follows each parameter's
    /// declared type, so changing one means changing the other.
    /// </summary>
    public static UInt16 ShowHeroDetail(Player entity, Int64 PlayerID, Int32 HeroID)
    {
        UInt16 IID = 7;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ShowHeroDetail(" + entity + ", " + PlayerID + ", " + HeroID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int64Serializer.Append(invoker.OS, PlayerID);
        Int32Serializer.Append(invoker.OS, HeroID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 8. FormType (Int16) is written first, then the whole BattleForm through
    /// BattleFormSerializer. How the form's own fields are laid out is left entirely to that
    /// serializer.
    /// </summary>
    public static UInt16 SaveDefenceForm(Player entity, Int16 FormType, BattleForm FormInfo)
    {
        UInt16 IID = 8;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SaveDefenceForm(" + entity + ", " + FormType + ", " + FormInfo + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int16Serializer.Append(invoker.OS, FormType);
        // The form is written after FormType. The reader must consume the Int16 before it can
        // decode the form.
        BattleFormSerializer.Append(invoker.OS, FormInfo);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 9, which has the longest argument list in this class. After the header:
    /// BattleType Int16, FormInfo via BattleFormSerializer, Pos as a vector, then Param1 and Param2
    /// as Int32.
    /// </summary>
    public static UInt16 StartBattleSpace(Player entity, Int16 BattleType, BattleForm FormInfo, ViVector3 Pos, Int32 Param1, Int32 Param2)
    {
        UInt16 IID = 9;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> StartBattleSpace(" + entity + ", " + BattleType + ", " + FormInfo + ", " + Pos + ", " + Param1 + ", " + Param2 + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int16Serializer.Append(invoker.OS, BattleType);
        BattleFormSerializer.Append(invoker.OS, FormInfo);
        ViVector3Serializer.Append(invoker.OS, Pos);
        // Param1 and Param2 share a type, so passing them in the wrong order still encodes without
        // error but reaches the receiver swapped.
        Int32Serializer.Append(invoker.OS, Param1);
        Int32Serializer.Append(invoker.OS, Param2);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 10. After the header it writes BattleType (Int16), BattleID (UInt32) and Count
    /// (UInt16). Count therefore ranges from 0 to 65535.
    /// </summary>
    public static UInt16 SweepBattleSpace(Player entity, Int16 BattleType, UInt32 BattleID, UInt16 Count)
    {
        UInt16 IID = 10;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SweepBattleSpace(" + entity + ", " + BattleType + ", " + BattleID + ", " + Count + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int16Serializer.Append(invoker.OS, BattleType);
        UInt32Serializer.Append(invoker.OS, BattleID);
        UInt16Serializer.Append(invoker.OS, Count);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 11. The header is followed by one CheckBattleResult, encoded by
    /// CheckBattleResultSerializer.
    /// </summary>
    public static UInt16 FinishBattle(Player entity, CheckBattleResult Result)
    {
        UInt16 IID = 11;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> FinishBattle(" + entity + ", " + Result + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        CheckBattleResultSerializer.Append(invoker.OS, Result);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 12. The header is followed by one FireSkillStruct written by
    /// FireSkillStructSerializer. Because the guard is per identifier, a second FireSkill while 12
    /// is held in conn.ACK returns 0 and is dropped, not queued.
    /// </summary>
    public static UInt16 FireSkill(Player entity, FireSkillStruct Info)
    {
        UInt16 IID = 12;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> FireSkill(" + entity + ", " + Info + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        FireSkillStructSerializer.Append(invoker.OS, Info);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 13. The header is followed by a single SummonObjectInfo through its own
    /// serializer.
    /// </summary>
    public static UInt16 SummonObject(Player entity, SummonObjectInfo Info)
    {
        UInt16 IID = 13;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SummonObject(" + entity + ", " + Info + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        SummonObjectInfoSerializer.Append(invoker.OS, Info);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 14. The whole HitList is passed to the list overload of
    /// BattleHitPropertySerializer, which decides how the element count and the elements are
    /// encoded.
    /// </summary>
    public static UInt16 BattleHitList(Player entity, List<BattleHitProperty> HitList)
    {
        UInt16 IID = 14;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> BattleHitList(" + entity + ", " + HitList + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        BattleHitPropertySerializer.Append(invoker.OS, HitList);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 15. The header is followed by one Int64, HeroID. Several methods below send a
    /// hero ID as Int32 instead, so the two kinds of call are not interchangeable.
    /// </summary>
    public static UInt16 ChangeBattleHero(Player entity, Int64 HeroID)
    {
        UInt16 IID = 15;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ChangeBattleHero(" + entity + ", " + HeroID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int64Serializer.Append(invoker.OS, HeroID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 16. After the header it writes PlayerID (Int64), then Flag as an SByte through
    /// Int8Serializer.
    /// </summary>
    public static UInt16 SetOtherFlag(Player entity, Int64 PlayerID, SByte Flag)
    {
        UInt16 IID = 16;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SetOtherFlag(" + entity + ", " + PlayerID + ", " + Flag + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int64Serializer.Append(invoker.OS, PlayerID);
        Int8Serializer.Append(invoker.OS, Flag);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 17. The header is followed by PlayerID as Int64, the same layout as
    /// ChangeBattleHero apart from the identifier.
    /// </summary>
    public static UInt16 WatchPlayer(Player entity, Int64 PlayerID)
    {
        UInt16 IID = 17;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> WatchPlayer(" + entity + ", " + PlayerID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int64Serializer.Append(invoker.OS, PlayerID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 18. After the header it writes TemplateID (UInt32) and Num (Int32). SaleItem and
    /// BuyItem send their Num as Int16, so the three calls encode quantities with different widths.
    /// </summary>
    public static UInt16 UseItem(Player entity, UInt32 TemplateID, Int32 Num)
    {
        UInt16 IID = 18;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> UseItem(" + entity + ", " + TemplateID + ", " + Num + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS, TemplateID);
        Int32Serializer.Append(invoker.OS, Num);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 19. The list goes through the list overload of ItemPropertySerializer as a single
    /// argument after the header.
    /// </summary>
    public static UInt16 UseItemList(Player entity, List<ItemProperty> ItemList)
    {
        UInt16 IID = 19;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> UseItemList(" + entity + ", " + ItemList + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        ItemPropertySerializer.Append(invoker.OS, ItemList);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 20. After the header it writes TemplateID (UInt32) and Num (Int16). Num is
    /// signed, so the type itself does not stop a negative quantity from being encoded.
    /// </summary>
    public static UInt16 SaleItem(Player entity, UInt32 TemplateID, Int16 Num)
    {
        UInt16 IID = 20;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SaleItem(" + entity + ", " + TemplateID + ", " + Num + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS, TemplateID);
        Int16Serializer.Append(invoker.OS, Num);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 21. Its layout is identical to SaleItem, so only the leading 21 versus 20 tells
    /// the receiver whether this is a buy or a sale.
    /// </summary>
    public static UInt16 BuyItem(Player entity, UInt32 TemplateID, Int16 Num)
    {
        UInt16 IID = 21;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> BuyItem(" + entity + ", " + TemplateID + ", " + Num + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS, TemplateID);
        Int16Serializer.Append(invoker.OS, Num);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 22. CardType and IsMulti are both SByte values sent through Int8Serializer.
    /// IsMulti is a number, not a bool, so any value from -128 to 127 is encoded as given.
    /// </summary>
    public static UInt16 DrawCard(Player entity, SByte CardType, SByte IsMulti)
    {
        UInt16 IID = 22;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> DrawCard(" + entity + ", " + CardType + ", " + IsMulti + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS, CardType);
        Int8Serializer.Append(invoker.OS, IsMulti);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 23. The header is followed by Round as a single SByte.
    /// </summary>
    public static UInt16 HotDrawCard(Player entity, SByte Round)
    {
        UInt16 IID = 23;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> HotDrawCard(" + entity + ", " + Round + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS, Round);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 24. The header is followed by one Int32, Number.
    /// </summary>
    public static UInt16 ChangeShowPlayerNum(Player entity, Int32 Number)
    {
        UInt16 IID = 24;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ChangeShowPlayerNum(" + entity + ", " + Number + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, Number);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 25. Desc goes through StringSerializer, which decides how its length and
    /// characters are encoded. The log line above only concatenates it for display.
    /// </summary>
    public static UInt16 SetSelfDesc(Player entity, String Desc)
    {
        UInt16 IID = 25;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> SetSelfDesc(" + entity + ", " + Desc + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        StringSerializer.Append(invoker.OS, Desc);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 26. It carries only the header, with no arguments.
    /// </summary>
    public static UInt16 BuyTili(Player entity)
    {
        UInt16 IID = 26;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> BuyTili(" + entity + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 27. It is header-only like BuyTili, so the two are told apart solely by 27 versus
    /// 26.
    /// </summary>
    public static UInt16 GainTili(Player entity)
    {
        UInt16 IID = 27;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> GainTili(" + entity + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 50. This class uses no identifiers between 28 and 49, so the numbering jumps
    /// here. Each value must still match what the receiver expects for this layout: header plus
    /// HeroID as Int32.
    /// </summary>
    public static UInt16 CombineServant(Player entity, Int32 HeroID)
    {
        UInt16 IID = 50;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> CombineServant(" + entity + ", " + HeroID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 51, with the same header-plus-Int32 layout as CombineServant.
    /// </summary>
    public static UInt16 QualityUpServant(Player entity, Int32 HeroID)
    {
        UInt16 IID = 51;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> QualityUpServant(" + entity + ", " + HeroID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 52, again the header plus one Int32 HeroID. Methods 50 through 52 differ on the
    /// wire only by their identifier.
    /// </summary>
    public static UInt16 LevelUpServantStar(Player entity, Int32 HeroID)
    {
        UInt16 IID = 52;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> LevelUpServantStar(" + entity + ", " + HeroID + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 53. After the header it writes HeroID (Int32), then Level (Int16).
    /// </summary>
    public static UInt16 LevelUpHero(Player entity, Int32 HeroID, Int16 Level)
    {
        UInt16 IID = 53;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> LevelUpHero(" + entity + ", " + HeroID + ", " + Level + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int16Serializer.Append(invoker.OS, Level);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 54. After HeroID (Int32), the SlotList of SByte values goes through the list
    /// overload of Int8Serializer, which encodes the whole list in one call.
    /// </summary>
    public static UInt16 ActiveHeroRankSlot(Player entity, Int32 HeroID, List<SByte> SlotList)
    {
        UInt16 IID = 54;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ActiveHeroRankSlot(" + entity + ", " + HeroID + ", " + SlotList + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, SlotList);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 55. After the header it writes HeroID (Int32) and Slot (SByte).
    /// </summary>
    public static UInt16 HeroSpellLevelUp(Player entity, Int32 HeroID, SByte Slot)
    {
        UInt16 IID = 55;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> HeroSpellLevelUp(" + entity + ", " + HeroID + ", " + Slot + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, Slot);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 56. Its layout is identical to HeroSpellLevelUp, so the receiver separates the
    /// two by 56 versus 55 alone.
    /// </summary>
    public static UInt16 HeroSpellLevelUpMax(Player entity, Int32 HeroID, SByte Slot)
    {
        UInt16 IID = 56;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> HeroSpellLevelUpMax(" + entity + ", " + HeroID + ", " + Slot + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, Slot);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 57. It carries only the header. As with every guarded method, a call made while
    /// 57 is held in conn.ACK logs the busy notice and returns 0.
    /// </summary>
    public static UInt16 BuySpellPoint(Player entity)
    {
        UInt16 IID = 57;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> BuySpellPoint(" + entity + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 58, with the same HeroID (Int32) plus Slot (SByte) layout as 55 and 56.
    /// </summary>
    public static UInt16 ActiveHeroFate(Player entity, Int32 HeroID, SByte Slot)
    {
        UInt16 IID = 58;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ActiveHeroFate(" + entity + ", " + HeroID + ", " + Slot + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, Slot);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 59. After the header it writes HeroID (Int32), then Type and Number as two SByte
    /// values. Number therefore covers only -128 to 127.
    /// </summary>
    public static UInt16 ExchangeHeroChip(Player entity, Int32 HeroID, SByte Type, SByte Number)
    {
        UInt16 IID = 59;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> ExchangeHeroChip(" + entity + ", " + HeroID + ", " + Type + ", " + Number + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, Type);
        Int8Serializer.Append(invoker.OS, Number);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }

    /// <summary>
    /// Identifier 60, the highest in this class. It uses the HeroID plus Slot layout shared with
    /// 55, 56 and 58.
    /// </summary>
    public static UInt16 OpenHeroEnchant(Player entity, Int32 HeroID, SByte Slot)
    {
        UInt16 IID = 60;
        if (ViDebuger.LogLevel == ViLogLevel.Low)
        {
            ViDebuger.Note("Invoker >> OpenHeroEnchant(" + entity + ", " + HeroID + ", " + Slot + ")");
        }

        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker invoker = conn.RPC;

        if (conn.ACK.Has(IID)) { ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!"); return 0; }
        invoker.ResetSendStream();

        invoker.OS.Append(IID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS, HeroID);
        Int8Serializer.Append(invoker.OS, Slot);

        conn.SendMessage(NetMessageType.Reliable);

        return IID;
    }
}
