/*
 * Turns a list of text arguments into one typed RPC call for the player entity and sends it over
 * the cell connection. Every method here follows one pattern. It reads typed values in a fixed
 * order from a ViStringIStream built on the list, and returns false if a read fails or input is
 * left over. It may log a note, then resets the entity's RPC send stream. Into that stream it
 * writes the ushort 60035, its own numeric id, entity.ID and the parsed values in read order, then
 * sends through GameApplication.Instance.CellConn as SDATA_UTC_RPC. Because entity.RPC.OS is
 * cleared and filled inside one call, nothing else should write to it between the reset and the
 * send.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Takes one sbyte argument and forwards it under id 306. A false return happens before
	/// ResetSendStream, so a rejected command never touches the entity's send stream or the
	/// connection.
	/// </summary>
	public static bool Cell_306_TowerNextFloor(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		// The stream is read from the front of paramList, so the order of entries in the list must
		// match the order of the Read calls below.
		viStringIStream.Init(paramList);
		sbyte b = 0;
		// Read reports a failed parse through its bool result. On false the method stops at once,
		// and b keeps its initial 0 but is never sent.
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		// Rejects surplus input. With one value expected, anything still unread after that value
		// fails here instead of being silently dropped.
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		// The note is written only when the level equals MIN exactly, not at other levels. The
		// string is built inside the check, so no concatenation runs when logging is off.
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> TowerNextFloor(" + entity + ", " + b + ")");
		}
		// Clears what an earlier call left in the entity's shared send stream. Without this, the
		// new header would follow stale bytes from the previous command.
		entity.RPC.ResetSendStream();
		// The header always goes in the same order in every method: 60035, then the method's id,
		// then entity.ID. The parsed arguments follow entity.ID.
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 306;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		// Append order mirrors the read order above, so the value reaches the stream in the
		// position it was given in paramList.
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		// Sending comes last, after the whole payload is in the stream. The return value does not
		// depend on how the connection handles the message.
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Takes no arguments, so the message carries only the header with id 307. Any leftover input
	/// fails the RemainLength check before anything is written.
	/// </summary>
	public static bool Cell_307_FinishTower(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> FinishTower(" + entity + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 307;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Same argument-free form as 307, sending only the header under id 310.
	/// </summary>
	public static bool Cell_310_GetGlobalLevelInfo(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> GetGlobalLevelInfo(" + entity + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 310;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads one sbyte and sends it under id 311, with the same reject-before-write rule as 306.
	/// </summary>
	public static bool Cell_311_GainGlobalLevelReward(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> GainGlobalLevelReward(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 311;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// The only method here that reads a long. Int64Serializer is used on both sides, so the value
	/// keeps its full 64-bit range from parse to stream. Using an Int32 or Int8 serializer on
	/// either side would change the payload's width.
	/// </summary>
	public static bool Cell_312_FesttivalEightDay(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		long b = 0L;
		if (!Int64Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> FesttivalEightDay(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 312;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int64Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads one int with Int32Serializer and appends it with the same serializer under id 313. A
	/// read failure returns false before the stream is reset.
	/// </summary>
	public static bool Cell_313_FesttivalEightDayReward(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> FesttivalEightDayReward(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 313;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One sbyte under id 314. The layout is identical to 306, 311 and 315, apart from the id
	/// written after 60035.
	/// </summary>
	public static bool Cell_314_FesttivalEightDayChestReward(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> FesttivalEightDayChestReward(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 314;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One sbyte under id 315, parsed, checked and sent as in 306.
	/// </summary>
	public static bool Cell_315_FesttivalEightDayShop(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> FesttivalEightDayShop(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 315;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads two sbyte values and appends them in the same order. For example, b = 3 and b2 = 5
	/// give a stream of 60035, 320, entity.ID, 3, 5. Swapping the two Append lines would put 5
	/// first without any error.
	/// </summary>
	public static bool Cell_320_DominateEquipStrength(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		// The second read starts where the first stopped. If the list holds only one value, this
		// read fails and the command is rejected.
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateEquipStrength(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 320;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One sbyte under id 321. It has the same shape as 324, but keeps its own id.
	/// </summary>
	public static bool Cell_321_DominateEquipStrengthBreak(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateEquipStrengthBreak(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 321;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Two sbytes under id 322, built exactly like 320 apart from the id.
	/// </summary>
	public static bool Cell_322_DominateEquipStar(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateEquipStar(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 322;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Two sbytes under id 323. The order of b and b2 in paramList decides their order in the
	/// stream.
	/// </summary>
	public static bool Cell_323_DominateEquipUpgrade(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateEquipUpgrade(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 323;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One sbyte under id 324, validated and sent in the usual order.
	/// </summary>
	public static bool Cell_324_DominateActive(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateActive(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 324;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads a whole list of sbyte through the List overload of Int8Serializer.Read and writes it
	/// back with the matching List overload of Append. How the list is laid out in the input and in
	/// the stream is left to those serializers.
	/// </summary>
	public static bool Cell_325_DominateEquipUnlock(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		List<sbyte> b = null;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			// Concatenating a List<sbyte> uses List<T>.ToString, so the note shows the list's type
			// name, not its elements.
			ViDebuger.Note("GM >> DominateEquipUnlock(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 325;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Argument-free, sending only the header under id 326.
	/// </summary>
	public static bool Cell_326_GodBlesslevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> GodBlesslevelUp(" + entity + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 326;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One int under id 330, read and appended with Int32Serializer.
	/// </summary>
	public static bool Cell_330_DominateLingQiActive(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateLingQiActive(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 330;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads an int and then an sbyte. The list must give them in that order, because the int is
	/// read first and appended first.
	/// </summary>
	public static bool Cell_331_DominateLingQiLevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateLingQiLevelUp(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 331;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Same int-then-sbyte shape as 331, under id 332.
	/// </summary>
	public static bool Cell_332_DominateBeastLevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateBeastLevelUp(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 332;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One int under id 333. Any second entry in the list fails the RemainLength check.
	/// </summary>
	public static bool Cell_333_DominateBeastStarUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateBeastStarUp(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 333;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Int then sbyte under id 334, built like 331 and 332.
	/// </summary>
	public static bool Cell_334_DominateBeastMount(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateBeastMount(" + entity + ", " + b + ", " + b2 + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 334;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads a List&lt;int&gt; with the List overload of Int32Serializer and appends it with the
	/// matching overload. As with 325, the log note shows the list's type name, not its contents.
	/// </summary>
	public static bool Cell_335_DominateBeastFight(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		List<int> b = null;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> DominateBeastFight(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 335;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads an int and then a list of DominateStonePutOnInfo through its own serializer. If either
	/// read fails, the whole command is dropped before anything is written.
	/// </summary>
	public static bool Cell_336_DominateStonePutOnEquip(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		List<DominateStonePutOnInfo> b2 = null;
		if (!DominateStonePutOnInfoSerializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			// string.Concat over an object array gives the same note as the + form used elsewhere.
			// Each element is turned into text in array order.
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> DominateStonePutOnEquip(",
				entity,
				", ",
				b,
				", ",
				b2,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 336;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		// The list is appended with the same serializer that read it, so the two stay symmetric.
		DominateStonePutOnInfoSerializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Same int-plus-DominateStonePutOnInfo-list shape as 336, under id 337.
	/// </summary>
	public static bool Cell_337_DominateStonePutOnBeast(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		List<DominateStonePutOnInfo> b2 = null;
		if (!DominateStonePutOnInfoSerializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> DominateStonePutOnBeast(",
				entity,
				", ",
				b,
				", ",
				b2,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 337;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		DominateStonePutOnInfoSerializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads an sbyte before an int, the reverse of the int-first methods nearby. Argument lists
	/// therefore cannot be copied between this command and 331 or 336 without reordering.
	/// </summary>
	public static bool Cell_338_DominateStonePutOff(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		int b2 = 0;
		if (!Int32Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> DominateStonePutOff(",
				entity,
				", ",
				b,
				", ",
				b2,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 338;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		Int32Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads a single int followed by a List&lt;int&gt;, and appends them in that order under id
	/// 339.
	/// </summary>
	public static bool Cell_339_DominateStoneLevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		List<int> b2 = null;
		if (!Int32Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> DominateStoneLevelUp(",
				entity,
				", ",
				b,
				", ",
				b2,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 339;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int32Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads three values in order: sbyte, sbyte, int. For example, b = 1, b2 = 2 and b3 = 100 give
	/// a stream of 60035, 340, entity.ID, 1, 2, 100. A missing third value fails the Int32 read.
	/// </summary>
	public static bool Cell_340_DominateStoneBuy(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		sbyte b = 0;
		if (!Int8Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		// The int read begins after both sbytes. Putting it earlier in paramList would misalign
		// all three values.
		int b3 = 0;
		if (!Int32Serializer.Read(viStringIStream, out b3))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> DominateStoneBuy(",
				entity,
				", ",
				b,
				", ",
				b2,
				", ",
				b3,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 340;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		Int32Serializer.Append(entity.RPC.OS, b3);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Argument-free, sending only the header under id 341.
	/// </summary>
	public static bool Cell_341_SkyBlesslevelUp(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> SkyBlesslevelUp(" + entity + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 341;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// Reads an int and then two sbytes. They are appended in the same order under id 350, so the
	/// stream after entity.ID is b, b2, b3.
	/// </summary>
	public static bool Cell_350_InscriptionPutOn(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		sbyte b3 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b3))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> InscriptionPutOn(",
				entity,
				", ",
				b,
				", ",
				b2,
				", ",
				b3,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 350;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		Int8Serializer.Append(entity.RPC.OS, b3);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One int under id 351. Extra input is rejected by the RemainLength check.
	/// </summary>
	public static bool Cell_351_InscriptionPutOff(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> InscriptionPutOff(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 351;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// An int followed by an sbyte under id 352, the same layout as 331.
	/// </summary>
	public static bool Cell_352_InscriptionStrength(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		sbyte b2 = 0;
		if (!Int8Serializer.Read(viStringIStream, out b2))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note(string.Concat(new object[]
			{
				"GM >> InscriptionStrength(",
				entity,
				", ",
				b,
				", ",
				b2,
				")"
			}));
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 352;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		Int8Serializer.Append(entity.RPC.OS, b2);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}

	/// <summary>
	/// One int under id 353, parsed, checked, logged and sent with the same header as every other
	/// method here.
	/// </summary>
	public static bool Cell_353_InscriptionDecompose(Player entity, List<string> paramList)
	{
		ViStringIStream viStringIStream = new ViStringIStream();
		viStringIStream.Init(paramList);
		int b = 0;
		if (!Int32Serializer.Read(viStringIStream, out b))
		{
			return false;
		}
		if (viStringIStream.RemainLength != 0)
		{
			return false;
		}
		if (ViDebuger.LogLevel == ViLogLevel.MIN)
		{
			ViDebuger.Note("GM >> InscriptionDecompose(" + entity + ", " + b + ")");
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort value = 353;
		entity.RPC.OS.Append(value);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, b);
		GameConnect cellConn = GameApplication.Instance.CellConn;
		cellConn.SendMessage(NetMessageType.SDATA_UTC_RPC);
		return true;
	}
}
