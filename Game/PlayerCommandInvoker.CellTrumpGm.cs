/*
 * Turns GM commands, given as lists of parameter strings, into player requests sent over the cell
 * server connection. Every method follows the same pipeline. It parses the strings through a fresh
 * ViStringIStream with per-type serializers, and returns false if a value cannot be read or any
 * parameter is left over. It may log the call, then resets the player's shared RPC send stream and
 * writes the REQ_PLAYER id, its own PlayerRequest code, the player's ID and the parsed values. It
 * then sends the result as a reliable cell message. Values are written in exactly the order and
 * types they were read, so the read order defines the wire layout of each request.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    // OperateActivitySelfInfo@int
    // NOTE: 用于获取运营活动数据.
    public static bool Cell_521_OperateActivitySelfInfo(Player entity, List<string> paramList)
    {
        // A new input stream is built on every call and walks the parameter strings in order, so
        // nothing parsed by one command carries over to the next.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int OperateActivityType = 0 ;

        // One int is expected; if it cannot be read, the method returns false before the send
        // stream is touched, so a bad parameter sends nothing at all.
        if (!Int32Serializer.Read(IS, out OperateActivityType)) { return false; }

        // Leftover input also fails the command, so OperateActivitySelfInfo given two values is
        // rejected rather than sent with the second one silently dropped.
        if (IS.RemainLength != 0) { return false; }

        // Logging runs only on an exact match with the TEST level, so the string building below is
        // skipped at every other level.
        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "OperateActivitySelfInfo("
               + entity + ", "
               + OperateActivityType + ")");
        }

        // entity.RPC.OS is one send stream shared by every command in this class, so it is reset
        // first; the message then holds, in order, the REQ_PLAYER id, this request code, the
        // player's own ID and the payload.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_OperateActivitySelfInfo;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // The payload follows the header in the same type used to read it, so the int parsed above
        // goes out as an int.
        Int32Serializer.Append(entity.RPC.OS, OperateActivityType);

        // The connection comes from the application-wide instance, not from the entity, so all
        // these commands share one cell link.
        GameConnect conn = GameApplication.Instance.CellConn;
        // SendMessage works on what was appended to the shared stream since the reset, which is
        // why every append has to be done before this call.
        conn.SendMessage(NetMessageType.CellReliableMessage);

        // true only reports that parsing passed and the message was handed to the connection; the
        // server's handling is not reflected here.
        return true;
    }

    // GainRedPackage@int
    // NOTE: 用于领取到的系统发红包和红包全服排行.
    public static bool Cell_522_GainRedPackage(Player entity, List<string> paramList)
    {
        // Same pipeline as the other commands, with a single int argument.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int GetBagId = 0 ;

        // GetBagId is read as an int; a missing or unparsable value ends the command with false
        // and nothing sent.
        if (!Int32Serializer.Read(IS, out GetBagId)) { return false; }

        // Extra arguments after the bag id make the whole command fail.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "GainRedPackage("
               + entity + ", "
               + GetBagId + ")");
        }

        // Reset before writing so the previous command's bytes on the shared stream cannot precede
        // this header.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_GainRedPackage;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // GetBagId is the only payload value, written as an int right after the player ID.
        Int32Serializer.Append(entity.RPC.OS, GetBagId);

        GameConnect conn = GameApplication.Instance.CellConn;
        // Sent as a reliable cell message, like every command in this class.
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // GTAddSyncData@string
    // NOTE: GT客户端添加同步数据
    public static bool Cell_600_GTAddSyncData(Player entity, List<string> paramList)
    {
        // Parses a single string argument.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.String strData ;

        // strData is read by StringSerializer; how spaces or separators inside the text are
        // treated is up to that serializer.
        if (!StringSerializer.Read(IS, out strData)) { return false; }

        // Anything after the one string fails the command, so the data must arrive as a single
        // parameter.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            // strData is concatenated as is; a null string concatenates as empty in C#, leaving
            // nothing after the comma.
            ViDebuger.Note("GM >> " + "GTAddSyncData("
               + entity + ", "
               + strData + ")");
        }

        // The header is rebuilt on the shared stream for every call, whatever was sent last.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_GTAddSyncData;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // The string goes out through the same serializer that read it, keeping read and write
        // formats matched.
        StringSerializer.Append(entity.RPC.OS, strData);

        GameConnect conn = GameApplication.Instance.CellConn;
        // Nothing is sent if either read check above failed.
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // GTCloseSyncData@sbyte
    // NOTE: GT客户端取消同步
    public static bool Cell_601_GTCloseSyncData(Player entity, List<string> paramList)
    {
        // Parses one signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte closeReason ;

        // closeReason is an sbyte, so only values from -128 to 127 fit; what happens to text
        // outside that range depends on Int8Serializer.
        if (!Int8Serializer.Read(IS, out closeReason)) { return false; }

        // A second argument makes the command fail rather than being ignored.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "GTCloseSyncData("
               + entity + ", "
               + closeReason + ")");
        }

        // Same header layout as every other request here: channel id, request code, player ID.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_GTCloseSyncData;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as one signed byte after the player ID.
        Int8Serializer.Append(entity.RPC.OS, closeReason);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // SetClientPoint@int
    // NOTE: GT打点.
    public static bool Cell_602_SetClientPoint(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int GTPoint = 0 ;

        // GTPoint is read as an int; failure returns false with nothing sent.
        if (!Int32Serializer.Read(IS, out GTPoint)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "SetClientPoint("
               + entity + ", "
               + GTPoint + ")");
        }

        // The shared stream is reset before the header so this request starts clean.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_SetClientPoint;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // GTPoint is the whole payload.
        Int32Serializer.Append(entity.RPC.OS, GTPoint);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // GetAccTimeReward@sbyte
    // NOTE: GT活动领取奖励:参加时间奖励
    public static bool Cell_603_GetAccTimeReward(Player entity, List<string> paramList)
    {
        // Parses one signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte RewardId ;

        // RewardId is an sbyte, so only -128 to 127 can be carried.
        if (!Int8Serializer.Read(IS, out RewardId)) { return false; }

        // Extra arguments reject the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "GetAccTimeReward("
               + entity + ", "
               + RewardId + ")");
        }

        // Header written on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_GetAccTimeReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // RewardId follows the player ID as a single signed byte.
        Int8Serializer.Append(entity.RPC.OS, RewardId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // BadgeActive@sbyte
    // NOTE: 运营活动勋章状态变化
    public static bool Cell_604_BadgeActive(Player entity, List<string> paramList)
    {
        // Parses one signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte state ;

        // state is an sbyte; the same payload shape is used by BadgeChange below, and only the
        // request code tells the two apart.
        if (!Int8Serializer.Read(IS, out state)) { return false; }

        // Leftover input fails the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "BadgeActive("
               + entity + ", "
               + state + ")");
        }

        // The request code written next is what distinguishes this from BadgeChange, which carries
        // an identical payload.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_BadgeActive;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // state is the only payload value.
        Int8Serializer.Append(entity.RPC.OS, state);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // BadgeChange@sbyte
    // NOTE: 运营活动勋章状态切换
    public static bool Cell_605_BadgeChange(Player entity, List<string> paramList)
    {
        // Same parse and payload as BadgeActive.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte state ;

        // state is read as an sbyte.
        if (!Int8Serializer.Read(IS, out state)) { return false; }

        // Exactly one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "BadgeChange("
               + entity + ", "
               + state + ")");
        }

        // Identical header to BadgeActive except for the request code below.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_BadgeChange;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // One signed byte payload.
        Int8Serializer.Append(entity.RPC.OS, state);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // GainDownloadReward@sbyte
    // NOTE: 领取下载有礼
    public static bool Cell_606_GainDownloadReward(Player entity, List<string> paramList)
    {
        // Parses one signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte type ;

        // type is an sbyte, limited to -128 to 127.
        if (!Int8Serializer.Read(IS, out type)) { return false; }

        // More than one argument fails the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "GainDownloadReward("
               + entity + ", "
               + type + ")");
        }

        // Header on the freshly reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_GainDownloadReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // type is written as one signed byte.
        Int8Serializer.Append(entity.RPC.OS, type);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // RequestChargeSign@string
    // NOTE: 请求充值sign
    public static bool Cell_607_RequestChargeSign(Player entity, List<string> paramList)
    {
        // Parses one string argument.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.String productInfo ;

        // productInfo must arrive as a single string parameter.
        if (!StringSerializer.Read(IS, out productInfo)) { return false; }

        // Any further argument rejects the request.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "RequestChargeSign("
               + entity + ", "
               + productInfo + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_RequestChargeSign;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // productInfo is the full payload, written with the same serializer that read it.
        StringSerializer.Append(entity.RPC.OS, productInfo);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // RechargeOrderState@string
    // NOTE: 请求查询充值订单状态
    public static bool Cell_608_RechargeOrderState(Player entity, List<string> paramList)
    {
        // Parses one string argument.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.String OrderInfo ;

        // OrderInfo is read as one string.
        if (!StringSerializer.Read(IS, out OrderInfo)) { return false; }

        // Leftover input fails the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "RechargeOrderState("
               + entity + ", "
               + OrderInfo + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_RechargeOrderState;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // OrderInfo goes out unchanged as the only payload value.
        StringSerializer.Append(entity.RPC.OS, OrderInfo);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TrumpAvatarChange@int
    // NOTE: 主角羽毛形象切换
    public static bool Cell_609_TrumpAvatarChange(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int targetAvatar = 0 ;

        // targetAvatar is read as an int.
        if (!Int32Serializer.Read(IS, out targetAvatar)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TrumpAvatarChange("
               + entity + ", "
               + targetAvatar + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TrumpAvatarChange;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // targetAvatar is the whole payload.
        Int32Serializer.Append(entity.RPC.OS, targetAvatar);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TrumpChange@sbyte,int
    // NOTE: 主角羽毛换装
    public static bool Cell_610_TrumpChange(Player entity, List<string> paramList)
    {
        // Parses two values, a signed byte then an int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte pos ;
        int targetTrumpId = 0 ;

        // pos is read first and targetTrumpId second; if the stream yields 2 and then 5001, pos is
        // 2 and targetTrumpId is 5001, and a failure on either returns false.
        if (!Int8Serializer.Read(IS, out pos)) { return false; }
        if (!Int32Serializer.Read(IS, out targetTrumpId)) { return false; }

        // A third argument makes the command fail.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TrumpChange("
               + entity + ", "
               + pos + ", "
               + targetTrumpId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TrumpChange;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // The write order mirrors the read order, so the earlier example goes out as the sbyte 2
        // followed by the int 5001 after the player ID.
        Int8Serializer.Append(entity.RPC.OS, pos);
        Int32Serializer.Append(entity.RPC.OS, targetTrumpId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TrumpLevelUp@int,sbyte
    // NOTE: 主角羽毛羽毛升级
    public static bool Cell_611_TrumpLevelUp(Player entity, List<string> paramList)
    {
        // Parses an int then a signed byte, the reverse of TrumpChange.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int trumpId = 0 ;
        System.SByte type ;

        // trumpId must come before type; swapping the two arguments would be read as a different
        // request or fail.
        if (!Int32Serializer.Read(IS, out trumpId)) { return false; }
        if (!Int8Serializer.Read(IS, out type)) { return false; }

        // Exactly two arguments are accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TrumpLevelUp("
               + entity + ", "
               + trumpId + ", "
               + type + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TrumpLevelUp;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as int then sbyte, matching the read order above.
        Int32Serializer.Append(entity.RPC.OS, trumpId);
        Int8Serializer.Append(entity.RPC.OS, type);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TrumpDecompose@int
    // NOTE: 分解羽毛
    public static bool Cell_612_TrumpDecompose(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int trumpId = 0 ;

        // trumpId is read as an int.
        if (!Int32Serializer.Read(IS, out trumpId)) { return false; }

        // Extra arguments reject the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TrumpDecompose("
               + entity + ", "
               + trumpId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TrumpDecompose;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // trumpId is the only payload value.
        Int32Serializer.Append(entity.RPC.OS, trumpId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TrumpDecomposeAll@List<Int32Property>
    // NOTE: 批量分解羽毛
    public static bool Cell_613_TrumpDecomposeAll(Player entity, List<string> paramList)
    {
        // Parses a single list argument.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        // The list starts null and is filled by the out parameter of the reader below.
        List<Int32Property > trumpIdList = null ;

        // The whole list is read by Int32PropertySerializer; if it cannot be read, false is
        // returned and nothing is sent.
        if (!Int32PropertySerializer.Read(IS, out trumpIdList)) { return false; }

        if (IS.RemainLength != 0) { return false; }

        // The list is concatenated directly, so the log shows the list object's ToString, which
        // for List<T> is the type name rather than the ids.
        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TrumpDecomposeAll("
               + entity + ", "
               + trumpIdList + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TrumpDecomposeAll;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // The list is written with the same serializer that read it, so its element format on the
        // wire matches its parse format.
        Int32PropertySerializer.Append(entity.RPC.OS, trumpIdList);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // CeMaYangBianGainReward@int
    // NOTE: 测吗洋辫领取奖励
    public static bool Cell_614_CeMaYangBianGainReward(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int index = 0 ;

        // index is read as an int.
        if (!Int32Serializer.Read(IS, out index)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "CeMaYangBianGainReward("
               + entity + ", "
               + index + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_CeMaYangBianGainReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // index is the whole payload.
        Int32Serializer.Append(entity.RPC.OS, index);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // JiuGongGeRecords
    // NOTE: 九宫格获取信息
    public static bool Cell_615_JiuGongGeRecords(Player entity, List<string> paramList)
    {
        // Takes no arguments.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        // With nothing to read, any parameter at all leaves input behind and the command fails.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "JiuGongGeRecords("
               + entity + ")");
        }

        // The message is header only: channel id, request code and player ID, with no payload.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_JiuGongGeRecords;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // JiuGongGeBoxReward@int,sbyte
    // NOTE: 九宫格打开宝箱
    public static bool Cell_616_JiuGongGeBoxReward(Player entity, List<string> paramList)
    {
        // Parses an int then a signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int rewardId = 0 ;
        System.SByte type ;

        // rewardId comes first and type second; a failure on either ends the command.
        if (!Int32Serializer.Read(IS, out rewardId)) { return false; }
        if (!Int8Serializer.Read(IS, out type)) { return false; }

        // A third argument rejects the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "JiuGongGeBoxReward("
               + entity + ", "
               + rewardId + ", "
               + type + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_JiuGongGeBoxReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written in read order, int then sbyte.
        Int32Serializer.Append(entity.RPC.OS, rewardId);
        Int8Serializer.Append(entity.RPC.OS, type);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // JiuGongGeConsumeReward@int,sbyte
    // NOTE: 九宫格领取奖励
    public static bool Cell_617_JiuGongGeConsumeReward(Player entity, List<string> paramList)
    {
        // Same argument shape as JiuGongGeBoxReward; only the request code differs.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int rewardId = 0 ;
        System.SByte type ;

        // rewardId then type, read in that order.
        if (!Int32Serializer.Read(IS, out rewardId)) { return false; }
        if (!Int8Serializer.Read(IS, out type)) { return false; }

        // Exactly two arguments are accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "JiuGongGeConsumeReward("
               + entity + ", "
               + rewardId + ", "
               + type + ")");
        }

        // The request code below is what separates this from the box reward request with the same
        // payload.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_JiuGongGeConsumeReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as int then sbyte after the player ID.
        Int32Serializer.Append(entity.RPC.OS, rewardId);
        Int8Serializer.Append(entity.RPC.OS, type);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // JiuGongGeResetBoxReward@int
    // NOTE: 九宫格重置盒子奖励
    public static bool Cell_618_JiuGongGeResetBoxReward(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int boxId = 0 ;

        // boxId is read as an int.
        if (!Int32Serializer.Read(IS, out boxId)) { return false; }

        // Extra arguments fail the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "JiuGongGeResetBoxReward("
               + entity + ", "
               + boxId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_JiuGongGeResetBoxReward;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // boxId is the only payload value.
        Int32Serializer.Append(entity.RPC.OS, boxId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // SetRank@short
    // NOTE: 设置等级.
    public static bool Cell_1000_SetRank(Player entity, List<string> paramList)
    {
        // Parses one short.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.Int16 level ;

        // level is an Int16, so only -32768 to 32767 fit; how out-of-range text is treated depends
        // on Int16Serializer.
        if (!Int16Serializer.Read(IS, out level)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "SetRank("
               + entity + ", "
               + level + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_SetRank;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // level goes out as a 16-bit value.
        Int16Serializer.Append(entity.RPC.OS, level);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // AddItem@uint
    // NOTE: 增加物品
    public static bool Cell_1001_AddItem(Player entity, List<string> paramList)
    {
        // Parses one unsigned int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.UInt32 itemId = 0 ;

        // itemId is a UInt32; whether negative text is rejected depends on UInt32Serializer.
        if (!UInt32Serializer.Read(IS, out itemId)) { return false; }

        // A second argument makes this command fail; the two-argument form is handled by
        // Cell_1002_AddItem.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "AddItem("
               + entity + ", "
               + itemId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_AddItem;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // itemId is the whole payload.
        UInt32Serializer.Append(entity.RPC.OS, itemId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // AddItem@uint,int
    // NOTE: 增加物品
    public static bool Cell_1002_AddItem(Player entity, List<string> paramList)
    {
        // Parses an unsigned item id then a signed count.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.UInt32 itemId = 0 ;
        int num = 0 ;

        // itemId is read as a UInt32 and num as an int, in that order.
        if (!UInt32Serializer.Read(IS, out itemId)) { return false; }
        if (!Int32Serializer.Read(IS, out num)) { return false; }

        // Exactly two arguments are accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "AddItem("
               + entity + ", "
               + itemId + ", "
               + num + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        // This form uses REQ_AddItem_1002, not REQ_AddItem, so the receiver can tell it from the
        // one-argument form, whose payload is shorter.
        ushort reqType = (ushort)PlayerRequest.REQ_AddItem_1002;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as uint then int, matching the read order.
        UInt32Serializer.Append(entity.RPC.OS, itemId);
        Int32Serializer.Append(entity.RPC.OS, num);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // SetTeamLevel@short
    // NOTE: 设置战斗等级.
    public static bool Cell_1003_SetTeamLevel(Player entity, List<string> paramList)
    {
        // Parses one short.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.Int16 level ;

        // level is read as an Int16.
        if (!Int16Serializer.Read(IS, out level)) { return false; }

        // Extra arguments reject the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "SetTeamLevel("
               + entity + ", "
               + level + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        // Same payload shape as ModTeamLevel below; only this request code tells them apart.
        ushort reqType = (ushort)PlayerRequest.REQ_SetTeamLevel;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // level goes out as a 16-bit value.
        Int16Serializer.Append(entity.RPC.OS, level);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // ModTeamLevel@short
    // NOTE: 改变战队等级
    public static bool Cell_1004_ModTeamLevel(Player entity, List<string> paramList)
    {
        // Same parse and payload as SetTeamLevel.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.Int16 level ;

        // level is read as an Int16.
        if (!Int16Serializer.Read(IS, out level)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "ModTeamLevel("
               + entity + ", "
               + level + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_ModTeamLevel;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // level is the whole payload.
        Int16Serializer.Append(entity.RPC.OS, level);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // AddServant@uint
    // NOTE: 添加伙伴.
    public static bool Cell_1005_AddServant(Player entity, List<string> paramList)
    {
        // Parses one unsigned int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.UInt32 servantId = 0 ;

        // servantId is read as a UInt32.
        if (!UInt32Serializer.Read(IS, out servantId)) { return false; }

        // Leftover input fails the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "AddServant("
               + entity + ", "
               + servantId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_AddServant;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // servantId is the only payload value.
        UInt32Serializer.Append(entity.RPC.OS, servantId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // ModServantExp@uint,int
    // NOTE: 增加修改伙伴经验
    public static bool Cell_1006_ModServantExp(Player entity, List<string> paramList)
    {
        // Parses an unsigned id then a signed int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.UInt32 id = 0 ;
        int exp = 0 ;

        // id must come before exp; exp is signed, so a negative amount can be carried.
        if (!UInt32Serializer.Read(IS, out id)) { return false; }
        if (!Int32Serializer.Read(IS, out exp)) { return false; }

        // Exactly two arguments are accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "ModServantExp("
               + entity + ", "
               + id + ", "
               + exp + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_ModServantExp;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as uint then int in read order.
        UInt32Serializer.Append(entity.RPC.OS, id);
        Int32Serializer.Append(entity.RPC.OS, exp);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // ModServantLevel@uint,short
    // NOTE: 增加修改伙伴等级
    public static bool Cell_1007_ModServantLevel(Player entity, List<string> paramList)
    {
        // Parses an unsigned id then a short.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.UInt32 id = 0 ;
        System.Int16 level ;

        // id is a UInt32 and level an Int16, read in that order.
        if (!UInt32Serializer.Read(IS, out id)) { return false; }
        if (!Int16Serializer.Read(IS, out level)) { return false; }

        // A third argument rejects the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "ModServantLevel("
               + entity + ", "
               + id + ", "
               + level + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_ModServantLevel;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as uint then short, so the level takes 16 bits here, unlike the 32-bit exp of
        // ModServantExp.
        UInt32Serializer.Append(entity.RPC.OS, id);
        Int16Serializer.Append(entity.RPC.OS, level);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // TestTreasure@sbyte
    // NOTE: 开宝箱测试:1-5
    public static bool Cell_1008_TestTreasure(Player entity, List<string> paramList)
    {
        // Parses one signed byte.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.SByte type ;

        // type is read as an sbyte; this method applies no range check of its own beyond what the
        // type holds.
        if (!Int8Serializer.Read(IS, out type)) { return false; }

        // Only one argument is accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "TestTreasure("
               + entity + ", "
               + type + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_TestTreasure;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // type is sent exactly as read.
        Int8Serializer.Append(entity.RPC.OS, type);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // ModResValue@short,int
    // NOTE: 修改资源值.
    public static bool Cell_1009_ModResValue(Player entity, List<string> paramList)
    {
        // Parses a short then an int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        System.Int16 type = 0 ;
        int value = 0 ;

        // type is read as an Int16 and value as an int, in that order; a failure on either returns
        // false.
        if (!Int16Serializer.Read(IS, out type)) { return false; }
        if (!Int32Serializer.Read(IS, out value)) { return false; }

        // Exactly two arguments are accepted.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "ModResValue("
               + entity + ", "
               + type + ", "
               + value + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_ModResValue;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // Written as short then int after the player ID, matching the read order.
        Int16Serializer.Append(entity.RPC.OS, type);
        Int32Serializer.Append(entity.RPC.OS, value);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // ResetAll
    // NOTE: 清空所有信息.
    public static bool Cell_1010_ResetAll(Player entity, List<string> paramList)
    {
        // Takes no arguments.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        // Any parameter at all leaves input behind and fails the command, so extra text cannot be
        // sent along with a reset.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "ResetAll("
               + entity + ")");
        }

        // Header only: channel id, request code and player ID, with no payload after it.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_ResetAll;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }

    // SetTask@int
    // NOTE: 设置任务
    public static bool Cell_1011_SetTask(Player entity, List<string> paramList)
    {
        // Parses one int.
        ViStringIStream IS = new ViStringIStream();
        IS.Init(paramList);

        int taskId = 0 ;

        // taskId is read as an int.
        if (!Int32Serializer.Read(IS, out taskId)) { return false; }

        // Extra arguments reject the command.
        if (IS.RemainLength != 0) { return false; }

        if (ViDebuger.LogLevel == ViLogLevel.TEST)
        {
            ViDebuger.Note("GM >> " + "SetTask("
               + entity + ", "
               + taskId + ")");
        }

        // Header on the reset shared stream.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)RequestID.REQ_PLAYER);
        ushort reqType = (ushort)PlayerRequest.REQ_SetTask;
        entity.RPC.OS.Append(reqType);
        // 请求人
        entity.RPC.OS.Append(entity.ID);

        // taskId is the whole payload.
        Int32Serializer.Append(entity.RPC.OS, taskId);

        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage(NetMessageType.CellReliableMessage);

        return true;
    }
}
