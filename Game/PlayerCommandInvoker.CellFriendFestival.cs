/*
 * Turns the text parameters of "GM >>" commands into network messages sent to the cell connection
 * on behalf of a player entity. Each static method builds a ViStringIStream from the parameter
 * strings, reads its typed arguments in a fixed order, and returns false if any read fails or if
 * input is left over. Only after parsing succeeds does it reset the entity's RPC send stream,
 * append the value 60035, its own invoker number, the entity ID and then the arguments in the
 * order they were parsed. It then sends the stream as ReliableOrdered over
 * GameApplication.Instance.CellConn. The number in each method name equals the invoker number it
 * writes, and a true result means the send call was made, not that the command took effect.
 */
using System;
using System.Collections.Generic;


// ==================================================
//           GameApplication接口生成方法
// ==================================================
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Parses one list of UInt32 values through the list overload of UInt32Serializer.Read and
    /// forwards it under invoker number 97. All validation happens before the RPC stream is
    /// touched, so on a false return this method has appended and sent nothing.
    /// </summary>
    public static bool Cell_97_ActiveBlood(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        System.Collections.Generic.List<UInt32> in_list;
        // A failed read means the parameters could not be parsed as a UInt32 list, and the method
        // returns false without logging or sending.
        if (!UInt32Serializer.Read(stringStream, out in_list)) { return false; }
        // Input left over after every expected argument has been read counts as a malformed call,
        // so surplus parameters reject the command instead of being ignored.
        if (0 != stringStream.RemainLength) { return false; }

        // The note is built only when the log level equals Debug exactly, so the string
        // concatenation costs nothing at any other level.
        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> ActiveBlood(" + entity + ", " + in_list + ")");
        }
        // The reset comes before any Append, so the message holds only what this call writes. The
        // header of 60035, then the invoker number, then entity.ID is the same in every method in
        // this file.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 97;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The list is written with the same serializer family that parsed it, so the read and
        // write encodings stay paired.
        UInt32Serializer.Append(entity.RPC.OS, in_list);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        // This is the only network call in the method, so the ReliableOrdered send happens once
        // per successful parse. Returning true afterwards only reports that sending was requested.
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards a single Int16 under invoker number 98. The argument must parse as an Int16, whose
    /// range is -32768 to 32767. This method adds no range check of its own, so any parsed value,
    /// including a negative one, is sent as it is.
    /// </summary>
    public static bool Cell_98_DigTreasure(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int16 in_digPosIndex;
        // Parsing must finish before the stream is reset, because the reset and Append calls are
        // skipped entirely on failure.
        if (!Int16Serializer.Read(stringStream, out in_digPosIndex)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> DigTreasure(" + entity + ", " + in_digPosIndex + ")");
        }
        entity.RPC.ResetSendStream();
        // The fixed value 60035 is written first in every method here. Only the invoker number
        // that follows it tells the commands apart.
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 98;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The argument follows the three header values, which keeps the layout at header then
        // arguments in parse order.
        Int16Serializer.Append(entity.RPC.OS, in_digPosIndex);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one Int32 under invoker number 99. The steps match the other single-argument
    /// methods; only the serializer, Int32Serializer, and the invoker number differ.
    /// </summary>
    public static bool Cell_99_OpenTreasureBox(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int32 in_treasureBagIndex;
        if (!Int32Serializer.Read(stringStream, out in_treasureBagIndex)) { return false; }
        // For example, if the stream yields 7 and then another value, the read of 7 succeeds but
        // RemainLength is nonzero, so the call returns false and nothing is sent.
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> OpenTreasureBox(" + entity + ", " + in_treasureBagIndex + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 99;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Written with Int32Serializer to match the Int32Serializer.Read above. Using a different
        // width here would change the message layout.
        Int32Serializer.Append(entity.RPC.OS, in_treasureBagIndex);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one Int16 under invoker number 100, with the same parse, log and send sequence as
    /// method 98.
    /// </summary>
    public static bool Cell_100_GainLastTreasureReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int16 in_level;
        if (!Int16Serializer.Read(stringStream, out in_level)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> GainLastTreasureReward(" + entity + ", " + in_level + ")");
        }
        // The header has to precede the argument because every method in this file writes 60035,
        // the invoker number and the entity ID before any parameter.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 100;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        Int16Serializer.Append(entity.RPC.OS, in_level);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Takes no arguments and sends only the header under invoker number 101. The RemainLength
    /// check is the only validation, so passing any parameter makes the call return false.
    /// </summary>
    public static bool Cell_101_TreasureGetFriendBoxList(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        // No reads happen here, so this check rejects any non-empty parameter input outright.
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> TreasureGetFriendBoxList(" + entity + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 101;
        entity.RPC.OS.Append(invokerID);
        // The message ends right after the entity ID because there is nothing else to append.
        entity.RPC.OS.Append(entity.ID);

        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one Int32 under invoker number 102. Parsing, logging and sending follow the same
    /// order as in method 99.
    /// </summary>
    public static bool Cell_102_TreasureGetFriendBoxReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int32 in_boxIndex;
        if (!Int32Serializer.Read(stringStream, out in_boxIndex)) { return false; }
        // A trailing parameter after the Int32 makes the call return false before the stream is
        // reset.
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> TreasureGetFriendBoxReward(" + entity + ", " + in_boxIndex + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 102;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, in_boxIndex);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Argument-free command under invoker number 103. Like method 101, it succeeds only when the
    /// parameter stream is empty, and its message carries just the header.
    /// </summary>
    public static bool Cell_103_ClearTreasureCD(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> ClearTreasureCD(" + entity + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 103;
        entity.RPC.OS.Append(invokerID);
        // After the entity ID, the stream goes straight to the send call with no arguments.
        entity.RPC.OS.Append(entity.ID);

        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads one string with StringSerializer and forwards it under invoker number 104. Whatever
    /// the stream yields as the string is sent unchanged, because this method does no length or
    /// content check.
    /// </summary>
    public static bool Cell_104_UpdatePlayerName(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        String in_name;
        // If StringSerializer cannot read a string from the stream, the method returns false
        // before anything is logged or sent.
        if (!StringSerializer.Read(stringStream, out in_name)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> UpdatePlayerName(" + entity + ", " + in_name + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 104;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The string is re-encoded with StringSerializer.Append, which pairs with the Read above.
        StringSerializer.Append(entity.RPC.OS, in_name);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Argument-free command under invoker number 105. It succeeds only on empty input and sends
    /// the header alone.
    /// </summary>
    public static bool Cell_105_PlayerLevelNodeUP(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> PlayerLevelNodeUP(" + entity + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 105;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);

        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads one string and forwards it under invoker number 260. Its parse and send path is the
    /// same as method 104; only the invoker number differs.
    /// </summary>
    public static bool Cell_260_FriendAddFriendApply(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        String in_name;
        if (!StringSerializer.Read(stringStream, out in_name)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendAddFriendApply(" + entity + ", " + in_name + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 260;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The name is the only payload after the header.
        StringSerializer.Append(entity.RPC.OS, in_name);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a single UInt64 and forwards it under invoker number 261. This is the scalar overload
    /// of UInt64Serializer, whereas method 262 reads a list of the same element type.
    /// </summary>
    public static bool Cell_261_FriendDelFriend(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        UInt64 in_id = 0;
        // The out argument of the read sets in_id. On failure, the method returns false before
        // in_id is used.
        if (!UInt64Serializer.Read(stringStream, out in_id)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendDelFriend(" + entity + ", " + in_id + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 261;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The value is appended after entity.ID, so the entity ID and the UInt64 argument appear
        // in the message one after the other.
        UInt64Serializer.Append(entity.RPC.OS, in_id);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a list of UInt64 values and forwards it under invoker number 262. The serializer
    /// overload is chosen by the out parameter's type, here a List of UInt64.
    /// </summary>
    public static bool Cell_262_FriendApply(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        System.Collections.Generic.List<UInt64> in_list;
        // A failed list read returns false. An empty list can still pass if the serializer accepts
        // one, because this method does no count check of its own.
        if (!UInt64Serializer.Read(stringStream, out in_list)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendApply(" + entity + ", " + in_list + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 262;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The list goes through the matching list overload, so the element count and values are
        // encoded the way the serializer reads them back.
        UInt64Serializer.Append(entity.RPC.OS, in_list);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a list of FriendProcessProperty values and forwards it under invoker number 263.
    /// Methods 264 and 265 read a single FriendProcessProperty through the same serializer instead
    /// of a list.
    /// </summary>
    public static bool Cell_263_FriendProcessApply(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        System.Collections.Generic.List<FriendProcessProperty> in_property;
        // The list overload of FriendProcessPropertySerializer.Read is used because in_property is
        // declared as a List. If it were a single value, the scalar overload would be chosen
        // instead.
        if (!FriendProcessPropertySerializer.Read(stringStream, out in_property)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendProcessApply(" + entity + ", " + in_property + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 263;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Appended with the list overload, which matches how the value was parsed.
        FriendProcessPropertySerializer.Append(entity.RPC.OS, in_property);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a single FriendProcessProperty and forwards it under invoker number 264. Its argument
    /// layout is identical to method 265's, so only the invoker number separates the two on the
    /// wire.
    /// </summary>
    public static bool Cell_264_FriendEnergy(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        FriendProcessProperty in_property = new FriendProcessProperty();
        // The out parameter replaces the instance created on the line above once Read returns.
        if (!FriendProcessPropertySerializer.Read(stringStream, out in_property)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendEnergy(" + entity + ", " + in_property + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 264;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The single property is written with the scalar Append overload, which pairs with the
        // scalar Read above.
        FriendProcessPropertySerializer.Append(entity.RPC.OS, in_property);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Same argument type and flow as method 264, sent under invoker number 265.
    /// </summary>
    public static bool Cell_265_FriendBlackList(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        FriendProcessProperty in_property = new FriendProcessProperty();
        if (!FriendProcessPropertySerializer.Read(stringStream, out in_property)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendBlackList(" + entity + ", " + in_property + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 265;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Only the preceding invoker number 265 distinguishes this payload from method 264's.
        FriendProcessPropertySerializer.Append(entity.RPC.OS, in_property);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads one SByte with Int8Serializer and forwards it under invoker number 266. SByte holds
    /// -128 to 127, and the value is sent as parsed, with no further checks in this method.
    /// </summary>
    public static bool Cell_266_FriendFriendList(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_notifyOnlines;
        // Int8Serializer pairs with the SByte type used here. The unsigned byte case in method 281
        // uses UInt8Serializer with Byte.
        if (!Int8Serializer.Read(stringStream, out in_notifyOnlines)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendFriendList(" + entity + ", " + in_notifyOnlines + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 266;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The value is written back with Int8Serializer, so it keeps the one-byte signed type on
        // the wire.
        Int8Serializer.Append(entity.RPC.OS, in_notifyOnlines);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Argument-free command under invoker number 267. It returns false whenever any parameter is
    /// supplied.
    /// </summary>
    public static bool Cell_267_FriendRefreshFriendInfo(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FriendRefreshFriendInfo(" + entity + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 267;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);

        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads two UInt32 values in order, task then step, and forwards both under invoker number
    /// 280. For example, if the stream yields 5 then 2, the message is the header followed by 5 and
    /// 2. If it yields only 5, the second read fails and the method returns false.
    /// </summary>
    public static bool Cell_280_FestivalGetReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        UInt32 in_task;
        if (!UInt32Serializer.Read(stringStream, out in_task)) { return false; }
        UInt32 in_step;
        // The second read only runs if the first succeeded, so a failure at either point leaves
        // nothing sent.
        if (!UInt32Serializer.Read(stringStream, out in_step)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalGetReward(" + entity + ", " + in_task + ", " + in_step + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 280;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Task is appended before step, matching the parse order. Swapping these two lines would
        // reverse the fields in the message.
        UInt32Serializer.Append(entity.RPC.OS, in_task);
        UInt32Serializer.Append(entity.RPC.OS, in_step);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads three arguments of different widths, a Byte, a UInt32 and an SByte, and forwards them
    /// under invoker number 281 in that same order.
    /// </summary>
    public static bool Cell_281_FestivalGetDailyMainTaskReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Byte in_type_;
        // Byte is unsigned, with a range of 0 to 255, so it is read with UInt8Serializer rather
        // than the Int8Serializer used for the SByte box value below.
        if (!UInt8Serializer.Read(stringStream, out in_type_)) { return false; }
        UInt32 in_point;
        if (!UInt32Serializer.Read(stringStream, out in_point)) { return false; }
        SByte in_box;
        if (!Int8Serializer.Read(stringStream, out in_box)) { return false; }
        // All three reads must succeed and consume the whole stream. A fourth value, or a missing
        // box value, makes the method return false.
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalGetDailyMainTaskReward(" + entity + ", " + in_type_ + ", " + in_point + ", " + in_box + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 281;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // These three Append calls mirror the three reads one for one, so the serializer used for
        // each field is the same on both sides.
        UInt8Serializer.Append(entity.RPC.OS, in_type_);
        UInt32Serializer.Append(entity.RPC.OS, in_point);
        Int8Serializer.Append(entity.RPC.OS, in_box);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one UInt32 under invoker number 282 through the standard single-argument sequence.
    /// </summary>
    public static bool Cell_282_FestivalGetTimeReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        UInt32 in_time;
        if (!UInt32Serializer.Read(stringStream, out in_time)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalGetTimeReward(" + entity + ", " + in_time + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 282;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The value is the only payload after the header.
        UInt32Serializer.Append(entity.RPC.OS, in_time);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one Int32 under invoker number 283. Negative values pass through because this
    /// method checks nothing beyond a successful parse.
    /// </summary>
    public static bool Cell_283_FestivalSelfGetReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int32 in_level_index;
        if (!Int32Serializer.Read(stringStream, out in_level_index)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalSelfGetReward(" + entity + ", " + in_level_index + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 283;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Written with Int32Serializer to match its read.
        Int32Serializer.Append(entity.RPC.OS, in_level_index);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one SByte under invoker number 284. This method places no limit on the value beyond
    /// the SByte range of -128 to 127.
    /// </summary>
    public static bool Cell_284_FestivalGetSecondDayReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_get;
        if (!Int8Serializer.Read(stringStream, out in_get)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalGetSecondDayReward(" + entity + ", " + in_get + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 284;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The single signed byte follows the header.
        Int8Serializer.Append(entity.RPC.OS, in_get);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads two SByte values, reward then is_wechat, and forwards them under invoker number 285 in
    /// that order.
    /// </summary>
    public static bool Cell_285_FestivalActiveReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_reward;
        if (!Int8Serializer.Read(stringStream, out in_reward)) { return false; }
        SByte in_is_wechat;
        // The second value must also parse as an SByte, or the method returns false even though
        // the first read succeeded.
        if (!Int8Serializer.Read(stringStream, out in_is_wechat)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> FestivalActiveReward(" + entity + ", " + in_reward + ", " + in_is_wechat + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 285;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The two fields share a type, so their order is the only thing that tells them apart in
        // the message. These two Append calls must stay in the same order as the reads.
        Int8Serializer.Append(entity.RPC.OS, in_reward);
        Int8Serializer.Append(entity.RPC.OS, in_is_wechat);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one UInt32 under invoker number 286. Because the type is unsigned, the value cannot
    /// be negative once parsed.
    /// </summary>
    public static bool Cell_286_BankExchange(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        UInt32 in_ybHay;
        if (!UInt32Serializer.Read(stringStream, out in_ybHay)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> BankExchange(" + entity + ", " + in_ybHay + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 286;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The single UInt32 payload follows the header.
        UInt32Serializer.Append(entity.RPC.OS, in_ybHay);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one Int32 under invoker number 287 through the standard single-argument sequence.
    /// </summary>
    public static bool Cell_287_GainOpenFunctionReward(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        Int32 in_id;
        if (!Int32Serializer.Read(stringStream, out in_id)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> GainOpenFunctionReward(" + entity + ", " + in_id + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 287;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Written with Int32Serializer to match the Int32 read above.
        Int32Serializer.Append(entity.RPC.OS, in_id);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads one string and forwards it under invoker number 288. When the log level is Debug, the
    /// string is written into the note as it is.
    /// </summary>
    public static bool Cell_288_CheckGiftCard(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        String in_code;
        if (!StringSerializer.Read(stringStream, out in_code)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> CheckGiftCard(" + entity + ", " + in_code + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 288;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The code is re-encoded with StringSerializer, with no trimming or validation in this
        // method.
        StringSerializer.Append(entity.RPC.OS, in_code);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a UInt64 target, an SByte chat type and a string content, in that order, and forwards
    /// them under invoker number 289. This is the widest argument list in this file, with three
    /// fields of three different serializers.
    /// </summary>
    public static bool Cell_289_ReqChat(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        UInt64 in_targetId;
        if (!UInt64Serializer.Read(stringStream, out in_targetId)) { return false; }
        SByte in_chatType;
        if (!Int8Serializer.Read(stringStream, out in_chatType)) { return false; }
        String in_content;
        // The string is read last, so a parse failure anywhere earlier returns false before the
        // content is examined.
        if (!StringSerializer.Read(stringStream, out in_content)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> ReqChat(" + entity + ", " + in_targetId + ", " + in_chatType + ", " + in_content + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 289;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The Append order of target, chat type and content matches the Read order. Reordering any
        // of these lines would change the message layout.
        UInt64Serializer.Append(entity.RPC.OS, in_targetId);
        Int8Serializer.Append(entity.RPC.OS, in_chatType);
        StringSerializer.Append(entity.RPC.OS, in_content);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads an SByte rank type and two Int16 bounds, begin then end, and forwards them under
    /// invoker number 300. The method does not compare begin with end, so a begin rank greater than
    /// the end rank is still sent.
    /// </summary>
    public static bool Cell_300_ReqRankInfo(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_rankType;
        if (!Int8Serializer.Read(stringStream, out in_rankType)) { return false; }
        Int16 in_beginRank;
        if (!Int16Serializer.Read(stringStream, out in_beginRank)) { return false; }
        Int16 in_endRank;
        // Both bounds are Int16, so each must parse within -32768 to 32767.
        if (!Int16Serializer.Read(stringStream, out in_endRank)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> ReqRankInfo(" + entity + ", " + in_rankType + ", " + in_beginRank + ", " + in_endRank + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 300;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The three fields are written in parse order: type, begin, end.
        Int8Serializer.Append(entity.RPC.OS, in_rankType);
        Int16Serializer.Append(entity.RPC.OS, in_beginRank);
        Int16Serializer.Append(entity.RPC.OS, in_endRank);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads an SByte rank type and an Int16 position and forwards them under invoker number 301.
    /// Its layout is like method 300's but with a single Int16 instead of two.
    /// </summary>
    public static bool Cell_301_ReqNearSelfRank(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_rankType;
        if (!Int8Serializer.Read(stringStream, out in_rankType)) { return false; }
        Int16 in_rankPos;
        if (!Int16Serializer.Read(stringStream, out in_rankPos)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> ReqNearSelfRank(" + entity + ", " + in_rankType + ", " + in_rankPos + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 301;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // Type is appended before position, matching the reads.
        Int8Serializer.Append(entity.RPC.OS, in_rankType);
        Int16Serializer.Append(entity.RPC.OS, in_rankPos);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one SByte under invoker number 303, with no range check beyond the SByte range.
    /// </summary>
    public static bool Cell_303_BuyTowerBuff(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_buffIdx;
        if (!Int8Serializer.Read(stringStream, out in_buffIdx)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> BuyTowerBuff(" + entity + ", " + in_buffIdx + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 303;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The single signed byte follows the header.
        Int8Serializer.Append(entity.RPC.OS, in_buffIdx);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Reads a BattleForm through BattleFormSerializer and then an Int16 index, and forwards both
    /// under invoker number 304. The composite BattleForm value is parsed and written by its own
    /// serializer in the same way as the scalar arguments.
    /// </summary>
    public static bool Cell_304_StartTower(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        BattleForm in_form = new BattleForm();
        // The out parameter replaces the instance created above. If reading the form fails, the
        // index is never read.
        if (!BattleFormSerializer.Read(stringStream, out in_form)) { return false; }
        Int16 in_index;
        if (!Int16Serializer.Read(stringStream, out in_index)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> StartTower(" + entity + ", " + in_form + ", " + in_index + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 304;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        // The form is written before the index, matching the parse order, so the index follows
        // however many bytes BattleFormSerializer writes.
        BattleFormSerializer.Append(entity.RPC.OS, in_form);
        Int16Serializer.Append(entity.RPC.OS, in_index);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }

    /// <summary>
    /// Forwards one SByte under invoker number 305 through the standard single-argument sequence.
    /// </summary>
    public static bool Cell_305_TowerRelive(Player entity, System.Collections.Generic.List<string> paramList)
    {
        ViStringIStream stringStream = new ViStringIStream();
        stringStream.Init(paramList);
        SByte in_isBuyItem;
        if (!Int8Serializer.Read(stringStream, out in_isBuyItem)) { return false; }
        if (0 != stringStream.RemainLength) { return false; }

        if (ViLogLevel.Debug == ViDebuger.LogLevel)
        {
            ViDebuger.Note("GM >> TowerRelive(" + entity + ", " + in_isBuyItem + ")");
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 invokerID = 305;
        entity.RPC.OS.Append(invokerID);
        entity.RPC.OS.Append(entity.ID);
        Int8Serializer.Append(entity.RPC.OS, in_isBuyItem);
        GameConnect photonConn = GameApplication.Instance.CellConn;
        // As in every method here, the send is ReliableOrdered over CellConn, and true is returned
        // without waiting for any reply.
        photonConn.SendMessage(NetMessageType.ReliableOrdered);
        return true;
    }
}
