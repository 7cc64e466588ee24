public partial class PlayerClientCellInvoker
{
	/// <summary>
	/// Builds and sends one request for entity over the cell connection. The rest of this class
	/// repeats this body and differs only in the number written first and the fields appended after
	/// entity.ID. The return value tells the caller what happened: the number when the message was
	/// sent, or 0 when the send was held back. Callers can therefore test for 0 to detect a refused
	/// call.
	/// </summary>
	public static ushort LeaveTeam(Player entity)
	{
		// This one value plays three roles: the key for the ACK check, the first field of the
		// outgoing stream, and the return value. Changing it in only one of these places breaks
		// the match between what is checked, what is sent and what the caller gets back.
		ushort result = 448;
		// Guarding on the log level means the concatenated note is built only at LOG_LOWEST. At
		// every other level no string work happens for this call.
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			// entity is converted to text through its ToString here. A null entity does not fail
			// at this point, but it does fail further down when entity.ID is read.
			ViDebuger.Note("Invoker >> LeaveTeam(" + entity + ")");
		}
		// Every method here reaches the connection and its RPC object through
		// GameApplication.Instance.CellConn rather than taking them as parameters. A cell
		// connection must therefore exist on the application instance before any of these methods
		// is called.
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		// If ACK already holds this number, nothing is written or sent and 0 is returned. The
		// check comes before ResetSendStream, so a refused call leaves the send stream exactly as
		// it was.
		if (cellConn.ACK.Has(result)){
			// Only the note is written on this path; the caller learns of the refusal solely
			// through the 0 return value.
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			// None of the numbers used in this class is 0, so a 0 return cannot be confused with a
			// real request number.
			return 0;
		}
		// Resetting first makes the number the first field in the stream. Without the reset, the
		// new fields would follow whatever was left over from the previous message.
		rpc.ResetSendStream();
		// The order of the Append calls fixes the message layout: the number, then entity.ID, then
		// each argument in parameter order.
		rpc.OS.Append(result);
		// entity.ID is read only after the reset and the number have been written. A null entity
		// therefore throws here and leaves a partly built stream behind.
		rpc.OS.Append(entity.ID);
		// Every method in this class sends with MESSAGE_TYPE_CELL_TCP_LV2YTYPE except
		// SetClientPoint, which uses MESSAGE_TYPE_CELL_TCP.
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Same pattern with number 449, plus one extra field. For ChooseTeamHero(p, 7), the stream
	/// holds 449, then p.ID, then 7 written as a 32-bit integer.
	/// </summary>
	public static ushort ChooseTeamHero(Player entity, int HeroID)
	{
		ushort result = 449;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> ChooseTeamHero(" + entity + ", " + HeroID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// HeroID goes through Int32Serializer, so the full int range is passed on unchanged;
		// negative values are sent as they are.
		Int32Serializer.Append(rpc.OS, HeroID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Sends number 450 and entity.ID only; there is no argument field, so the message is just
	/// those two values.
	/// </summary>
	public static ushort StartTeamBattle(Player entity)
	{
		ushort result = 450;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> StartTeamBattle(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 451 with one extra field. IsAgree is an sbyte, so only values from -128 to 127 can be
	/// passed; the method sends whatever value it gets without checking it.
	/// </summary>
	public static ushort AgreeTeamBattle(Player entity, sbyte IsAgree)
	{
		ushort result = 451;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> AgreeTeamBattle(" + entity + ", " + IsAgree + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// Int8Serializer is used because the parameter is an sbyte; the serializer's type must
		// match the parameter's type.
		Int8Serializer.Append(rpc.OS, IsAgree);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 452, with ControlType appended as a 32-bit integer after entity.ID.
	/// </summary>
	public static ushort BuySystemCount(Player entity, int ControlType)
	{
		ushort result = 452;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> BuySystemCount(" + entity + ", " + ControlType + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, ControlType);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 453, followed by a TeamTypeStruct. How the struct's fields are laid out is decided by
	/// TeamTypeStructSerializer, not by this method.
	/// </summary>
	public static ushort GetFriendTeamState(Player entity, TeamTypeStruct TeamType)
	{
		ushort result = 453;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetFriendTeamState(" + entity + ", " + TeamType + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// GetNearTeamState and GetTeamList append the same struct the same way, so these three
		// requests differ in the message only by their leading number.
		TeamTypeStructSerializer.Append(rpc.OS, TeamType);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 454; the payload has the same shape as GetFriendTeamState, with TeamType written
	/// after entity.ID.
	/// </summary>
	public static ushort GetNearTeamState(Player entity, TeamTypeStruct TeamType)
	{
		ushort result = 454;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetNearTeamState(" + entity + ", " + TeamType + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		TeamTypeStructSerializer.Append(rpc.OS, TeamType);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 455. The parameter is named TypeList but has the same TeamTypeStruct type, and it is
	/// written the same way as in the two methods above.
	/// </summary>
	public static ushort GetTeamList(Player entity, TeamTypeStruct TypeList)
	{
		ushort result = 455;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetTeamList(" + entity + ", " + TypeList + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		TeamTypeStructSerializer.Append(rpc.OS, TypeList);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 456 with two fields after entity.ID: first the struct, then HistoryType as an sbyte.
	/// </summary>
	public static ushort GetBattleRecordHistory(Player entity, TeamTypeStruct TeamType, sbyte HistoryType)
	{
		ushort result = 456;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetBattleRecordHistory(" + entity + ", " + TeamType + ", " + HistoryType + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		TeamTypeStructSerializer.Append(rpc.OS, TeamType);
		// HistoryType is appended after the struct, so its position in the stream depends on
		// however many bytes TeamTypeStructSerializer wrote before it.
		Int8Serializer.Append(rpc.OS, HistoryType);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 460; entity.ID is the only field after it.
	/// </summary>
	public static ushort ReqSevenBattleDetail(Player entity)
	{
		ushort result = 460;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> ReqSevenBattleDetail(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 461; same no-argument shape as ReqSevenBattleDetail, distinguished only by its
	/// number.
	/// </summary>
	public static ushort SevenBattleMatch(Player entity)
	{
		ushort result = 461;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> SevenBattleMatch(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 462; also sends nothing beyond the number and entity.ID.
	/// </summary>
	public static ushort SevenBattleSelfRank(Player entity)
	{
		ushort result = 462;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> SevenBattleSelfRank(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 463 with Flag as one sbyte field. The value is passed through unchecked within -128
	/// to 127.
	/// </summary>
	public static ushort SevenBattleScoreReward(Player entity, sbyte Flag)
	{
		ushort result = 463;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> SevenBattleScoreReward(" + entity + ", " + Flag + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Flag);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 464. TargetID is a long and goes through Int64Serializer, which makes it the only
	/// 64-bit argument in this class. GainShareReward, by contrast, sends its target as a 32-bit
	/// int.
	/// </summary>
	public static ushort SevenBattleRankInfo(Player entity, long TargetID)
	{
		ushort result = 464;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> SevenBattleRankInfo(" + entity + ", " + TargetID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// Using a smaller serializer here would not match the long parameter; the type is carried
		// through unchanged from the signature.
		Int64Serializer.Append(rpc.OS, TargetID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 500; no arguments, only entity.ID.
	/// </summary>
	public static ushort GetFoundation(Player entity)
	{
		ushort result = 500;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetFoundation(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 501; same shape as GetFoundation, with only the number telling them apart.
	/// </summary>
	public static ushort FoundationBuy(Player entity)
	{
		ushort result = 501;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> FoundationBuy(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 502 with two fields: Type as an sbyte first, then TaskID as a 32-bit int. For
	/// FoundationReward(p, 2, 1001), the stream holds 502, p.ID, 2, then 1001.
	/// </summary>
	public static ushort FoundationReward(Player entity, sbyte Type, int TaskID)
	{
		ushort result = 502;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> FoundationReward(" + entity + ", " + Type + ", " + TaskID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// Type is written before TaskID, following parameter order; swapping these two lines would
		// change which bytes each field occupies.
		Int8Serializer.Append(rpc.OS, Type);
		Int32Serializer.Append(rpc.OS, TaskID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 503, with Type as one sbyte field.
	/// </summary>
	public static ushort GainFirstRecharge(Player entity, sbyte Type)
	{
		ushort result = 503;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainFirstRecharge(" + entity + ", " + Type + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Type);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 504; the payload has the same shape as GainFirstRecharge, so only the leading number
	/// separates the two requests.
	/// </summary>
	public static ushort GainMonthlyRecharge(Player entity, sbyte Type)
	{
		ushort result = 504;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainMonthlyRecharge(" + entity + ", " + Type + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Type);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 505 with VipLevel as a 16-bit short, then Type as an sbyte. VipLevel ranges from
	/// -32768 to 32767 and is not checked here.
	/// </summary>
	public static ushort GainVipReward(Player entity, short VipLevel, sbyte Type)
	{
		ushort result = 505;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainVipReward(" + entity + ", " + VipLevel + ", " + Type + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// The 16-bit field comes first and the 8-bit field second, matching parameter order.
		Int16Serializer.Append(rpc.OS, VipLevel);
		Int8Serializer.Append(rpc.OS, Type);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 506, with Index appended as a 32-bit integer.
	/// </summary>
	public static ushort GetOperateActivityInfo(Player entity, int Index)
	{
		ushort result = 506;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetOperateActivityInfo(" + entity + ", " + Index + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, Index);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 507 with two 32-bit fields, Index then TaskID. For GainOperateActivityReward(p, 3,
	/// 40), the stream holds 507, p.ID, 3, then 40.
	/// </summary>
	public static ushort GainOperateActivityReward(Player entity, int Index, int TaskID)
	{
		ushort result = 507;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainOperateActivityReward(" + entity + ", " + Index + ", " + TaskID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, Index);
		Int32Serializer.Append(rpc.OS, TaskID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 508, with ChannelType as one sbyte field.
	/// </summary>
	public static ushort PlayerRequestChargeList(Player entity, sbyte ChannelType)
	{
		ushort result = 508;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> PlayerRequestChargeList(" + entity + ", " + ChannelType + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, ChannelType);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 509, with Type as one sbyte field.
	/// </summary>
	public static ushort ZhuZaiZhengBaRank(Player entity, sbyte Type)
	{
		ushort result = 509;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> ZhuZaiZhengBaRank(" + entity + ", " + Type + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Type);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 510 with Count as a short through Int16Serializer. Zero and negative counts are sent
	/// as they are, because the method does no range check.
	/// </summary>
	public static ushort TurnLuckyWheel(Player entity, short Count)
	{
		ushort result = 510;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> TurnLuckyWheel(" + entity + ", " + Count + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int16Serializer.Append(rpc.OS, Count);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 511; no arguments beyond entity.ID.
	/// </summary>
	public static ushort ZhuZaiZhengHonourAvatar(Player entity)
	{
		ushort result = 511;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> ZhuZaiZhengHonourAvatar(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 512; same shape as ZhuZaiZhengHonourAvatar, differing only by number.
	/// </summary>
	public static ushort GetZhuZaiZhengHonourAvatar(Player entity)
	{
		ushort result = 512;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetZhuZaiZhengHonourAvatar(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 513, with iTargetID appended as a 32-bit integer.
	/// </summary>
	public static ushort GainShareReward(Player entity, int iTargetID)
	{
		ushort result = 513;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainShareReward(" + entity + ", " + iTargetID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, iTargetID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 514 with two strings, FirstName first and PhoneNumber second. At LOG_LOWEST, both
	/// values also appear in the note text.
	/// </summary>
	public static ushort GainMobilePhonBindReward(Player entity, string FirstName, string PhoneNumber)
	{
		ushort result = 514;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainMobilePhonBindReward(" + entity + ", " + FirstName + ", " + PhoneNumber + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// Each string goes through StringSerializer in parameter order. Whatever framing that
		// serializer uses is what lets the two strings be told apart in the stream.
		StringSerializer.Append(rpc.OS, FirstName);
		StringSerializer.Append(rpc.OS, PhoneNumber);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 515, with Flag as one sbyte field.
	/// </summary>
	public static ushort RefreshElementTask(Player entity, sbyte Flag)
	{
		ushort result = 515;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> RefreshElementTask(" + entity + ", " + Flag + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Flag);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 516, with TaskID as a 32-bit integer.
	/// </summary>
	public static ushort AcceptElementTask(Player entity, int TaskID)
	{
		ushort result = 516;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> AcceptElementTask(" + entity + ", " + TaskID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, TaskID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 517; same payload shape as AcceptElementTask, a single 32-bit TaskID after entity.ID.
	/// </summary>
	public static ushort GainElementTask(Player entity, int TaskID)
	{
		ushort result = 517;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainElementTask(" + entity + ", " + TaskID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, TaskID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 518, with Type as one sbyte field.
	/// </summary>
	public static ushort GetElementRank(Player entity, sbyte Type)
	{
		ushort result = 518;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetElementRank(" + entity + ", " + Type + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Type);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 519; no arguments beyond entity.ID.
	/// </summary>
	public static ushort BuyElementBattleCount(Player entity)
	{
		ushort result = 519;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> BuyElementBattleCount(" + entity + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 520, with Step as one sbyte field.
	/// </summary>
	public static ushort GainElementScoreReward(Player entity, sbyte Step)
	{
		ushort result = 520;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainElementScoreReward(" + entity + ", " + Step + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, Step);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 521, with Index as a 32-bit integer; the same payload shape as GetOperateActivityInfo
	/// and GainRedPackage.
	/// </summary>
	public static ushort OperateActivitySelfInfo(Player entity, int Index)
	{
		ushort result = 521;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> OperateActivitySelfInfo(" + entity + ", " + Index + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, Index);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 522, with Index appended as a 32-bit integer.
	/// </summary>
	public static ushort GainRedPackage(Player entity, int Index)
	{
		ushort result = 522;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GainRedPackage(" + entity + ", " + Index + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, Index);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 600, with ClientID written through StringSerializer.
	/// </summary>
	public static ushort GTAddSyncData(Player entity, string ClientID)
	{
		ushort result = 600;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GTAddSyncData(" + entity + ", " + ClientID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		// The string is the only field after entity.ID; its encoding is whatever StringSerializer
		// produces.
		StringSerializer.Append(rpc.OS, ClientID);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 601, with PushClosed as one sbyte field.
	/// </summary>
	public static ushort GTCloseSyncData(Player entity, sbyte PushClosed)
	{
		ushort result = 601;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GTCloseSyncData(" + entity + ", " + PushClosed + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, PushClosed);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
	/// <summary>
	/// Number 602. Unlike every other method here, this one has no ACK check, so it sends even when
	/// ACK holds 602. It never returns 0; it returns 602 whenever it completes.
	/// </summary>
	public static ushort SetClientPoint(Player entity, int PointID)
	{
		ushort result = 602;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> SetClientPoint(" + entity + ", " + PointID + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		// The reset still comes first, so the number leads the stream just as in the other
		// methods.
		rpc.ResetSendStream();
		// The layout is the usual one: the number, entity.ID, then PointID as a 32-bit integer.
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int32Serializer.Append(rpc.OS, PointID);
		// This is the only send in the class that uses MESSAGE_TYPE_CELL_TCP instead of
		// MESSAGE_TYPE_CELL_TCP_LV2YTYPE.
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP);
		return result;
	}
	/// <summary>
	/// Number 603, with RewardIndex as one sbyte field. This method does have the ACK check again,
	/// so it can return 0.
	/// </summary>
	public static ushort GetAccTimeReward(Player entity, sbyte RewardIndex)
	{
		ushort result = 603;
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LOWEST){
			ViDebuger.Note("Invoker >> GetAccTimeReward(" + entity + ", " + RewardIndex + ")");
		}
		GameConnect cellConn = GameApplication.Instance.CellConn;
		ViRPCInvoker rpc = cellConn.RPC;
		if (cellConn.ACK.Has(result)){
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		}
		rpc.ResetSendStream();
		rpc.OS.Append(result);
		rpc.OS.Append(entity.ID);
		Int8Serializer.Append(rpc.OS, RewardIndex);
		cellConn.SendMessage(NetMessageType.MESSAGE_TYPE_CELL_TCP_LV2YTYPE);
		return result;
	}
}
