public partial class PlayerCommandInvoker  : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Parses one sbyte from paramList and forwards it to the cell side as command 8. It returns
	/// false when the value is missing, fails to parse, or is followed by leftover input, and in
	/// those cases it returns before the send stream is touched. The other Room_ methods below
	/// follow this same shape and differ only in their index and fields.
	/// </summary>
	public static bool Room_8_AoyiPoint(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	sbyte param0 = 0;
	if (!Int8Serializer.Read (IS, out param0))
	{
		return false;
	}
	// Anything still unread after the last parameter rejects the whole command, so extra arguments
	// fail instead of being silently ignored.
	if (IS.RemainLength != 0)
	{
		return false;
	}

	// This is an equality test, not a threshold: the note is written only when the level is
	// exactly ViDebugLevel.
	if(ViDebuger.LogLevel == ViLogLevel.ViDebugLevel)
	{
		ViDebuger.Note ("GM >> AoyiPoint(" + entity + ", " + param0 + ")");
	}

    // The stream is reset before the first Append, so the header and fields written next begin the
    // outgoing message. Every parse has already succeeded by this point, so a rejected command
    // never changes the stream.
    entity.RPC.ResetSendStream();
	// The message layout is the fixed ushort prefix 60035, then commandIdex, then the entity ID,
	// then each parameter in the order it was parsed. For a parsed value of 3 this gives 60035, 8,
	// entity.ID, 3.
	entity.RPC.OS.Append((ushort)60035);
	ushort commandIdex = 8;
	entity.RPC.OS.Append(commandIdex);
	entity.RPC.OS.Append(entity.ID);
	Int8Serializer.Append(entity.RPC.OS, param0);
	
	// CellConn is reached through the GameApplication singleton. The message goes out as
	// MT_TO_ENTITYCELL only after every field has been appended.
	GameConnect gameConn = GameApplication.Instance.CellConn;
	gameConn.SendMessage(NetMessageType.MT_TO_ENTITYCELL);

	return true;
}
/// <summary>
/// Reads four values in a fixed order (sbyte, ulong, int, ViVector3) and sends them as command 9.
/// The first read that fails stops parsing and returns false.
/// </summary>
public static bool Room_9_ReleaseSkillControl(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	sbyte param0 = 0;
	if (!Int8Serializer.Read (IS, out param0))
	{
		return false;
	}
	ulong param1 = 0;
	if (!UInt64Serializer.Read (IS, out param1))
	{
		return false;
	}
	int param2 = 0;
	if (!Int32Serializer.Read (IS, out param2))
	{
		return false;
	}
	ViVector3 param3 = new ViVector3();
	if (!ViVector3Serializer.Read (IS, out param3))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	if(ViDebuger.LogLevel == ViLogLevel.ViDebugLevel)
	{
		ViDebuger.Note ("GM >> ReleaseSkillControl(" + entity + ", " + param0 + ", " + param1 + ", " + param2 + ", " + param3 + ")");
	}

    entity.RPC.ResetSendStream();
	entity.RPC.OS.Append((ushort)60035);
	// The appends below follow the same order as the reads above, so reordering either one changes
	// the byte layout of the message.
	ushort commandIdex = 9;
	entity.RPC.OS.Append(commandIdex);
	entity.RPC.OS.Append(entity.ID);
	Int8Serializer.Append(entity.RPC.OS, param0);
	UInt64Serializer.Append(entity.RPC.OS, param1);
	Int32Serializer.Append(entity.RPC.OS, param2);
	ViVector3Serializer.Append(entity.RPC.OS, param3);
	
	GameConnect gameConn = GameApplication.Instance.CellConn;
	gameConn.SendMessage(NetMessageType.MT_TO_ENTITYCELL);

	return true;
}
/// <summary>
/// Same pattern for command 10: a ulong, then two ViVector3 values, then an int.
/// </summary>
public static bool Room_10_SetObjectPos(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	ulong param0 = 0;
	if (!UInt64Serializer.Read (IS, out param0))
	{
		return false;
	}
	ViVector3 param1 = new ViVector3();
	if (!ViVector3Serializer.Read (IS, out param1))
	{
		return false;
	}
	// The second vector is read from where the first one ended. Both use the same serializer, so
	// only their position in paramList decides which becomes param1 and which becomes param2.
	ViVector3 param2 = new ViVector3();
	if (!ViVector3Serializer.Read (IS, out param2))
	{
		return false;
	}
	int param3 = 0;
	if (!Int32Serializer.Read (IS, out param3))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	if(ViDebuger.LogLevel == ViLogLevel.ViDebugLevel)
	{
		ViDebuger.Note ("GM >> SetObjectPos(" + entity + ", " + param0 + ", " + param1 + ", " + param2 + ", " + param3 + ")");
	}

    entity.RPC.ResetSendStream();
	entity.RPC.OS.Append((ushort)60035);
	ushort commandIdex = 10;
	entity.RPC.OS.Append(commandIdex);
	entity.RPC.OS.Append(entity.ID);
	UInt64Serializer.Append(entity.RPC.OS, param0);
	ViVector3Serializer.Append(entity.RPC.OS, param1);
	ViVector3Serializer.Append(entity.RPC.OS, param2);
	Int32Serializer.Append(entity.RPC.OS, param3);
	
	GameConnect gameConn = GameApplication.Instance.CellConn;
	gameConn.SendMessage(NetMessageType.MT_TO_ENTITYCELL);

	return true;
}
/// <summary>
/// Parses a whole list of RoomBattleResult in one serializer call and sends it as command 11.
/// param0 starts as null and is filled through the out parameter.
/// </summary>
public static bool Room_11_RoomBattleResultList(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	System.Collections.Generic.List<RoomBattleResult> param0 = null;
	if (!RoomBattleResultSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	if(ViDebuger.LogLevel == ViLogLevel.ViDebugLevel)
	{
		// Concatenating a List object writes its type name, not its elements.
		ViDebuger.Note ("GM >> RoomBattleResultList(" + entity + ", " + param0 + ")");
	}

    entity.RPC.ResetSendStream();
	entity.RPC.OS.Append((ushort)60035);
	ushort commandIdex = 11;
	entity.RPC.OS.Append(commandIdex);
	entity.RPC.OS.Append(entity.ID);
	RoomBattleResultSerializer.Append(entity.RPC.OS, param0);
	
	GameConnect gameConn = GameApplication.Instance.CellConn;
	gameConn.SendMessage(NetMessageType.MT_TO_ENTITYCELL);

	return true;
}
/// <summary>
/// Parses a VoiceInfo and sends it as command 12, the last outgoing command in this group.
/// </summary>
public static bool Room_12_SendVoice(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	VoiceInfo param0 = new VoiceInfo();
	if (!VoiceInfoSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	if(ViDebuger.LogLevel == ViLogLevel.ViDebugLevel)
	{
		ViDebuger.Note ("GM >> SendVoice(" + entity + ", " + param0 + ")");
	}

    entity.RPC.ResetSendStream();
	entity.RPC.OS.Append((ushort)60035);
	ushort commandIdex = 12;
	entity.RPC.OS.Append(commandIdex);
	entity.RPC.OS.Append(entity.ID);
	VoiceInfoSerializer.Append(entity.RPC.OS, param0);
	
	GameConnect gameConn = GameApplication.Instance.CellConn;
	gameConn.SendMessage(NetMessageType.MT_TO_ENTITYCELL);

	return true;
}
/// <summary>
/// Client_ methods differ from the Room_ ones: after the same parse and leftover check, they call a
/// handler on the Player directly and send nothing. This one reads a single long and passes it to
/// OnRoomPing.
/// </summary>
public static bool Client_0_OnRoomPing(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	long param0 = 0;
	if (!Int64Serializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnRoomPing(param0);

	return true;
}
/// <summary>
/// Reads a BattleSpaceProperty followed by a list of strings, and hands both to OnEnterGVESpace.
/// </summary>
public static bool Client_1_OnEnterGVESpace(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	BattleSpaceProperty param0 = new BattleSpaceProperty();
	if (!BattleSpacePropertySerializer.Read (IS, out param0))
	{
		return false;
	}
	// This List<string> is filled by the list overload of StringSerializer. It is a separate list
	// from the paramList being parsed.
	System.Collections.Generic.List<string> param1 = null;
	if (!StringSerializer.Read (IS, out param1))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnEnterGVESpace(param0, param1);

	return true;
}
public static bool Client_2_OnChangeBuff(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	BuffResult param0 = new BuffResult();
	if (!BuffResultSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnChangeBuff(param0);

	return true;
}
public static bool Client_3_OnSyncPos(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	// Client_3, 5, 6, 7 and 10 each parse an entire list in one call and pass it to their handler
	// unchanged.
	System.Collections.Generic.List<SyncPosInfo> param0 = null;
	if (!SyncPosInfoSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnSyncPos(param0);

	return true;
}
public static bool Client_4_OnAllLoadFinish(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	sbyte param0 = 0;
	if (!Int8Serializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnAllLoadFinish(param0);

	return true;
}
public static bool Client_5_OnFireSkill(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	System.Collections.Generic.List<FireSkillStruct> param0 = null;
	if (!FireSkillStructSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnFireSkill(param0);

	return true;
}
public static bool Client_6_OnSummonObject(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	System.Collections.Generic.List<SummonObjectInfo> param0 = null;
	if (!SummonObjectInfoSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnSummonObject(param0);

	return true;
}
public static bool Client_7_OnSyncHP(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	System.Collections.Generic.List<SyncHPInfo> param0 = null;
	if (!SyncHPInfoSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnSyncHP(param0);

	return true;
}
public static bool Client_8_OnClearSpace(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	FinishSpaceResult param0 = new FinishSpaceResult();
	if (!FinishSpaceResultSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnClearSpace(param0);

	return true;
}
/// <summary>
/// Reads a long and then an sbyte. Client_11 and Client_12 use the same long-then-sbyte layout for
/// their own handlers.
/// </summary>
public static bool Client_9_OnGroupBattleFlag(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	long param0 = 0;
	if (!Int64Serializer.Read (IS, out param0))
	{
		return false;
	}
	sbyte param1 = 0;
	if (!Int8Serializer.Read (IS, out param1))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnGroupBattleFlag(param0, param1);

	return true;
}
public static bool Client_10_OnChat(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	System.Collections.Generic.List<ChatProperty> param0 = null;
	if (!ChatPropertySerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnChat(param0);

	return true;
}
public static bool Client_11_OnAoyiPoint(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	long param0 = 0;
	if (!Int64Serializer.Read (IS, out param0))
	{
		return false;
	}
	sbyte param1 = 0;
	if (!Int8Serializer.Read (IS, out param1))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnAoyiPoint(param0, param1);

	return true;
}
public static bool Client_12_OnChangeBattlePlayerState(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	long param0 = 0;
	if (!Int64Serializer.Read (IS, out param0))
	{
		return false;
	}
	sbyte param1 = 0;
	if (!Int8Serializer.Read (IS, out param1))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnChangeBattlePlayerState(param0, param1);

	return true;
}
public static bool Client_13_OnSelfControlObject(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	// The list overload of Int64Serializer fills a List<long> here, unlike the single long read by
	// Client_0.
	System.Collections.Generic.List<long> param0 = null;
	if (!Int64Serializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnSelfControlObject(param0);

	return true;
}
/// <summary>
/// Reads an sbyte followed by an int and passes both to OnRoomError.
/// </summary>
public static bool Client_14_OnRoomError(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	sbyte param0 = 0;
	if (!Int8Serializer.Read (IS, out param0))
	{
		return false;
	}
	int param1 = 0;
	if (!Int32Serializer.Read (IS, out param1))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnRoomError(param0, param1);

	return true;
}
/// <summary>
/// This is the incoming counterpart of Room_12: the same VoiceInfoSerializer parses the value,
/// which then goes to OnSendVoice instead of being sent.
/// </summary>
public static bool Client_15_OnSendVoice(Player entity, System.Collections.Generic.List<string> paramList)
{
	ViStringIStream IS = new ViStringIStream();
    IS.Init (paramList);
	VoiceInfo param0 = new VoiceInfo();
	if (!VoiceInfoSerializer.Read (IS, out param0))
	{
		return false;
	}
	if (IS.RemainLength != 0)
	{
		return false;
	}

	entity.OnSendVoice(param0);

	return true;
}
}
