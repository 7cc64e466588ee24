/*
 * Each static method sends one request over the cell connection of GameApplication.Instance. It
 * picks a fixed ushort method ID, logs the call at one log level, and refuses to send while the
 * connection's ACK set already holds that ID. Otherwise it clears the RPC send stream, writes the
 * method ID, the player's ID and then the arguments in parameter order, and passes the message to
 * the connection with NetMessageType.NeedRetry. Every method writes into the stream taken from
 * conn.RPC, so each resets it before writing. The return value is the method ID when sent and 0
 * when blocked; no ID used here is 0, so callers can tell the two apart.
 */
using System;
using System.Collections.Generic;

public partial class PlayerClientCellInvoker
{
    /// <summary>
    /// Sends request 604 with ActiveID as the only argument, written as a signed byte after the
    /// player ID. For example, ActiveID 3 puts 604, entity.ID and 3 into the stream in that order.
    /// Returns 604 when sent, or 0 if 604 is still in the connection's ACK set.
    /// </summary>
    public static ushort BadgeActive(Player entity, sbyte ActiveID)
    {
        ushort MethodID = 604;
        // The note text is concatenated only when LogLevel equals the level cast from 0. At any
        // other level neither the string building nor entity's ToString runs.
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> BadgeActive(" + entity + ", " + ActiveID + ")");
        }
        // The connection and its invoker are read from GameApplication.Instance on every call
        // rather than kept in a field. Whatever CellConn returns at call time is the connection
        // used.
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        // The busy check is keyed only by this method's ID. While it is pending, nothing is
        // written and the send stream is left untouched. The method returns 0, so a caller that
        // ignores the return value cannot tell the request was dropped.
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        // The stream is reset before anything is appended because the same invoker's stream serves
        // every method in this class. Without the reset, the bytes of the previous request would
        // sit in front of this one.
        rpc.ResetSendStream();
        // The order of appends is the message layout: method ID, then entity ID, then the
        // arguments. The receiver decodes in this order, so moving any append changes what every
        // later field is read as.
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, ActiveID);
        // Reached only after the busy check passed and the stream was rebuilt. NeedRetry is the
        // message type passed by every method in this class.
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 605 with the same layout as BadgeActive, a single signed-byte ActiveID after
    /// the player ID. On the wire only the method ID separates the two requests.
    /// </summary>
    public static ushort BadgeChange(Player entity, sbyte ActiveID)
    {
        ushort MethodID = 605;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> BadgeChange(" + entity + ", " + ActiveID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        // ACK entries are per ID, so a pending 604 from BadgeActive does not block this 605. The
        // reverse also holds.
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, ActiveID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 606 with one signed-byte Flag after the player ID. Returns 606 or 0, like the
    /// others.
    /// </summary>
    public static ushort GainDownloadReward(Player entity, sbyte Flag)
    {
        ushort MethodID = 606;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> GainDownloadReward(" + entity + ", " + Flag + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Flag);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 607 with ParamList written as one string field through StringSerializer. The
    /// debug note prints the full ParamList text.
    /// </summary>
    public static ushort RequestChargeSign(Player entity, string ParamList)
    {
        ushort MethodID = 607;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> RequestChargeSign(" + entity + ", " + ParamList + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        StringSerializer.Append(rpc.OS, ParamList);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 608 with the string OrderID. The busy check ignores the argument, so while any
    /// 608 is pending a query for a different OrderID is also refused and returns 0.
    /// </summary>
    public static ushort RechargeOrderState(Player entity, string OrderID)
    {
        ushort MethodID = 608;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> RechargeOrderState(" + entity + ", " + OrderID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        StringSerializer.Append(rpc.OS, OrderID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 609 with one int, TrumpTemplateID, after the player ID.
    /// </summary>
    public static ushort TrumpAvatarChange(Player entity, int TrumpTemplateID)
    {
        ushort MethodID = 609;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TrumpAvatarChange(" + entity + ", " + TrumpTemplateID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TrumpTemplateID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 610 with two arguments in declaration order: Slot as a signed byte, then
    /// TrumpID as an int. For example, Slot 2 and TrumpID 5001 produce 610, entity.ID, 2, 5001.
    /// </summary>
    public static ushort TrumpChange(Player entity, sbyte Slot, int TrumpID)
    {
        ushort MethodID = 610;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TrumpChange(" + entity + ", " + Slot + ", " + TrumpID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        // Slot goes before TrumpID. Swapping these two appends would change the field widths the
        // receiver meets at each position, not just the order of the values.
        Int8Serializer.Append(rpc.OS, Slot);
        Int32Serializer.Append(rpc.OS, TrumpID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 611 with the int TrumpID first and the signed-byte Success second. This is the
    /// reverse of TrumpChange's byte-then-int layout, so the two cannot share decoding code on the
    /// receiving side.
    /// </summary>
    public static ushort TrumpLevelUp(Player entity, int TrumpID, sbyte Success)
    {
        ushort MethodID = 611;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TrumpLevelUp(" + entity + ", " + TrumpID + ", " + Success + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TrumpID);
        Int8Serializer.Append(rpc.OS, Success);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 612 with one int TrumpID. It uses its own ACK entry, separate from
    /// TrumpDecomposeAll's 613.
    /// </summary>
    public static ushort TrumpDecompose(Player entity, int TrumpID)
    {
        ushort MethodID = 612;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TrumpDecompose(" + entity + ", " + TrumpID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TrumpID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 613 with the whole list written as one field by Int32PropertySerializer. The
    /// debug note concatenates the list object itself, and List&lt;T&gt;.ToString gives the type
    /// name rather than the IDs.
    /// </summary>
    public static ushort TrumpDecomposeAll(Player entity, List<Int32Property> TrmpIDList)
    {
        ushort MethodID = 613;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TrumpDecomposeAll(" + entity + ", " + TrmpIDList + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32PropertySerializer.Append(rpc.OS, TrmpIDList);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 614 with one int TargetID after the player ID.
    /// </summary>
    public static ushort CeMaYangBianGainReward(Player entity, int TargetID)
    {
        ushort MethodID = 614;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> CeMaYangBianGainReward(" + entity + ", " + TargetID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TargetID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 615 with no arguments, so the message holds only the method ID and the player
    /// ID.
    /// </summary>
    public static ushort JiuGongGeRecords(Player entity)
    {
        ushort MethodID = 615;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> JiuGongGeRecords(" + entity + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        // With no arguments, the send follows directly after the player ID.
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 616 with the int Index followed by the signed-byte BoxIndex. For example,
    /// Index 4 and BoxIndex 1 produce 616, entity.ID, 4, 1.
    /// </summary>
    public static ushort JiuGongGeBoxReward(Player entity, int Index, sbyte BoxIndex)
    {
        ushort MethodID = 616;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> JiuGongGeBoxReward(" + entity + ", " + Index + ", " + BoxIndex + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, Index);
        Int8Serializer.Append(rpc.OS, BoxIndex);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 617 with the same int-then-signed-byte layout as 616, carrying ConsumeIndex in
    /// the second field. Only the method ID tells the receiver which index the byte is.
    /// </summary>
    public static ushort JiuGongGeConsumeReward(Player entity, int Index, sbyte ConsumeIndex)
    {
        ushort MethodID = 617;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> JiuGongGeConsumeReward(" + entity + ", " + Index + ", " + ConsumeIndex + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, Index);
        Int8Serializer.Append(rpc.OS, ConsumeIndex);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 618 with the int Index only. Its ACK entry is separate from 616, so this
    /// request can go out while a box-reward request is still pending.
    /// </summary>
    public static ushort JiuGongGeResetBoxReward(Player entity, int Index)
    {
        ushort MethodID = 618;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> JiuGongGeResetBoxReward(" + entity + ", " + Index + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, Index);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1000, the first ID in this class above the 600 range, with Rank written as a
    /// short through Int16Serializer.
    /// </summary>
    public static ushort SetRank(Player entity, short Rank)
    {
        ushort MethodID = 1000;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetRank(" + entity + ", " + Rank + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, Rank);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// This overload sends request 1001 with only the uint TemplateID, written through
    /// UInt32Serializer. C# overload resolution picks the method, and the receiver distinguishes
    /// the forms by ID alone.
    /// </summary>
    public static ushort AddItem(Player entity, uint TemplateID)
    {
        ushort MethodID = 1001;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> AddItem(" + entity + ", " + TemplateID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        UInt32Serializer.Append(rpc.OS, TemplateID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// This overload sends request 1002, adding the int Count after TemplateID. Its ID differs from
    /// the one-argument form, so each has its own ACK entry, and a pending 1002 does not block a
    /// 1001.
    /// </summary>
    public static ushort AddItem(Player entity, uint TemplateID, int Count)
    {
        ushort MethodID = 1002;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> AddItem(" + entity + ", " + TemplateID + ", " + Count + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        UInt32Serializer.Append(rpc.OS, TemplateID);
        Int32Serializer.Append(rpc.OS, Count);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1003 with the short Level.
    /// </summary>
    public static ushort SetTeamLevel(Player entity, short Level)
    {
        ushort MethodID = 1003;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetTeamLevel(" + entity + ", " + Level + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, Level);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1004 with the short DeltaLevel. The layout is identical to SetTeamLevel, so
    /// only the ID separates a set from a change. The value is sent signed as given; for example,
    /// -5 goes out as a negative short.
    /// </summary>
    public static ushort ModTeamLevel(Player entity, short DeltaLevel)
    {
        ushort MethodID = 1004;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ModTeamLevel(" + entity + ", " + DeltaLevel + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, DeltaLevel);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1005 with the uint ServantTemplateID.
    /// </summary>
    public static ushort AddServant(Player entity, uint ServantTemplateID)
    {
        ushort MethodID = 1005;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> AddServant(" + entity + ", " + ServantTemplateID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        UInt32Serializer.Append(rpc.OS, ServantTemplateID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1006 with the uint ServantTemplateID followed by the int Exp.
    /// </summary>
    public static ushort ModServantExp(Player entity, uint ServantTemplateID, int Exp)
    {
        ushort MethodID = 1006;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ModServantExp(" + entity + ", " + ServantTemplateID + ", " + Exp + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        UInt32Serializer.Append(rpc.OS, ServantTemplateID);
        Int32Serializer.Append(rpc.OS, Exp);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1007 with the uint ServantTemplateID followed by a short Level. The first
    /// field matches ModServantExp but the second is narrower, so the two layouts differ in length
    /// as well as ID.
    /// </summary>
    public static ushort ModServantLevel(Player entity, uint ServantTemplateID, short Level)
    {
        ushort MethodID = 1007;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ModServantLevel(" + entity + ", " + ServantTemplateID + ", " + Level + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        UInt32Serializer.Append(rpc.OS, ServantTemplateID);
        Int16Serializer.Append(rpc.OS, Level);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1008 with Type as a signed byte.
    /// </summary>
    public static ushort TestTreasure(Player entity, sbyte Type)
    {
        ushort MethodID = 1008;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> TestTreasure(" + entity + ", " + Type + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Type);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1009 with a short Type followed by an int Value. Unlike TestTreasure, Type
    /// here is written as a short.
    /// </summary>
    public static ushort ModResValue(Player entity, short Type, int Value)
    {
        ushort MethodID = 1009;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ModResValue(" + entity + ", " + Type + ", " + Value + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, Type);
        Int32Serializer.Append(rpc.OS, Value);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1010 with no arguments beyond the player ID.
    /// </summary>
    public static ushort ResetAll(Player entity)
    {
        ushort MethodID = 1010;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ResetAll(" + entity + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1011 with one int TaskID.
    /// </summary>
    public static ushort SetTask(Player entity, int TaskID)
    {
        ushort MethodID = 1011;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetTask(" + entity + ", " + TaskID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TaskID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1012 with one signed-byte Flag. The layout is the same as GainDownloadReward
    /// and BuildTestAccount, and the ID is the only difference.
    /// </summary>
    public static ushort Test(Player entity, sbyte Flag)
    {
        ushort MethodID = 1012;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> Test(" + entity + ", " + Flag + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Flag);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1013 with one int HeroID.
    /// </summary>
    public static ushort HeroAttribute(Player entity, int HeroID)
    {
        ushort MethodID = 1013;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> HeroAttribute(" + entity + ", " + HeroID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, HeroID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1014 with VipLv written as a short.
    /// </summary>
    public static ushort SetVip(Player entity, short VipLv)
    {
        ushort MethodID = 1014;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetVip(" + entity + ", " + VipLv + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, VipLv);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1015 with no arguments.
    /// </summary>
    public static ushort ClearPackage(Player entity)
    {
        ushort MethodID = 1015;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ClearPackage(" + entity + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        // The message holds only the method ID and the player ID, because nothing else was
        // appended after the reset.
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1016 with one int HeroID. The layout is the same as HeroAttribute, and only
    /// the ID separates them.
    /// </summary>
    public static ushort LenendaryHero(Player entity, int HeroID)
    {
        ushort MethodID = 1016;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> LenendaryHero(" + entity + ", " + HeroID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, HeroID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1017 with FileName written as one string field. The debug note prints the name
    /// as given.
    /// </summary>
    public static ushort ReloadData(Player entity, string FileName)
    {
        ushort MethodID = 1017;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> ReloadData(" + entity + ", " + FileName + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        StringSerializer.Append(rpc.OS, FileName);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1018 with one int GuideID.
    /// </summary>
    public static ushort SkipGuide(Player entity, int GuideID)
    {
        ushort MethodID = 1018;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SkipGuide(" + entity + ", " + GuideID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, GuideID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1019 with an int TreasureID, whereas TestTreasure sends its single argument as
    /// a signed byte.
    /// </summary>
    public static ushort AddTreasure(Player entity, int TreasureID)
    {
        ushort MethodID = 1019;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> AddTreasure(" + entity + ", " + TreasureID + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int32Serializer.Append(rpc.OS, TreasureID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1020 with no arguments.
    /// </summary>
    public static ushort IAmGod(Player entity)
    {
        ushort MethodID = 1020;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> IAmGod(" + entity + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1021 with one signed-byte Flag.
    /// </summary>
    public static ushort BuildTestAccount(Player entity, sbyte Flag)
    {
        ushort MethodID = 1021;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> BuildTestAccount(" + entity + ", " + Flag + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Flag);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1022 with a short Level.
    /// </summary>
    public static ushort SetAllHeroLevel(Player entity, short Level)
    {
        ushort MethodID = 1022;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetAllHeroLevel(" + entity + ", " + Level + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int16Serializer.Append(rpc.OS, Level);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1023 with Rank as a signed byte. SetRank, by contrast, writes its Rank as a
    /// short, so values above 127 cannot be expressed here.
    /// </summary>
    public static ushort SetAllHeroBreakLevel(Player entity, sbyte Rank)
    {
        ushort MethodID = 1023;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> SetAllHeroBreakLevel(" + entity + ", " + Rank + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Rank);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
    /// <summary>
    /// Sends request 1024 with three arguments in declaration order: the signed-byte Type, the
    /// signed-byte Level, then the int Count. For example, Type 1, Level 3 and Count 10 produce
    /// 1024, entity.ID, 1, 3, 10.
    /// </summary>
    public static ushort DominateAddStone(Player entity, sbyte Type, sbyte Level, int Count)
    {
        ushort MethodID = 1024;
        if (ViDebuger.LogLevel == (ViLogLevel)0)
        {
            ViDebuger.Note("Invoker >> DominateAddStone(" + entity + ", " + Type + ", " + Level + ", " + Count + ")");
        }
        GameConnect conn = GameApplication.Instance.CellConn;
        ViRPCInvoker rpc = conn.RPC;
        if (conn.ACK.Has(MethodID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
            return 0;
        }
        rpc.ResetSendStream();
        rpc.OS.Append(MethodID);
        rpc.OS.Append(entity.ID);
        Int8Serializer.Append(rpc.OS, Type);
        Int8Serializer.Append(rpc.OS, Level);
        // Count is written last, after both byte fields. The receiver reads two single signed
        // bytes before the int, so inserting a field earlier shifts where Count is read from.
        Int32Serializer.Append(rpc.OS, Count);
        conn.SendMessage(NetMessageType.NeedRetry);
        return MethodID;
    }
}
