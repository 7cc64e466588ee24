/*
 * Turns GM command strings into typed calls, in two ways. Each Cell_ handler parses its arguments
 * from paramList through a ViStringIStream and fails if anything is left over. It then writes a
 * packet into the entity's RPC send stream: ushort 60035, its own command ID, the player's ID,
 * then the arguments in the order they were read. Finally it calls SendMessage on the cell
 * connection held by the application singleton. Each Client_ handler parses the same way but calls
 * the matching method on the Player instead of sending anything. Every handler returns false on a
 * failed read or leftover input, and true otherwise.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Reads one sbyte, so the forwarded value is limited to -128..127, and sends it to the cell
	/// side under command ID 1012. The steps below are shared by every Cell_ handler in this file.
	/// </summary>
	public static bool Cell_1012_Test(Player entity, List<string> paramList)
	{
		// A new stream is created and initialised from paramList on each call, so no parse
		// position carries over from one command to the next.
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		// Parsing comes before any touch of entity.RPC. Returning false here therefore leaves the
		// shared send stream exactly as it was.
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		// Input left unread after the expected arguments makes the whole command fail. Extra
		// tokens are rejected, not ignored.
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		// The note is written only when the current log level equals ViLogLevel_None; at any other
		// level this block does nothing.
		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> Test(" + entity + @", " + para_0 + @")");
		}
		
		// Resetting first drops whatever an earlier handler left in the shared send stream.
		// Without it, this command's fields would be appended after stale data.
		entity.RPC.ResetSendStream();
		// Every Cell_ handler here writes this same ushort 60035 first; only the command ID that
		// follows differs between them.
		entity.RPC.OS.Append((ushort)60035);
		// The local is typed ushort so that Append takes the ushort overload; a bare literal would
		// be an int.
		ushort commandID = 1012;
		entity.RPC.OS.Append(commandID);
		// The player's ID sits between the command ID and the arguments. The layout is header,
		// command ID, entity ID, then arguments.
		entity.RPC.OS.Append(entity.ID);
		// The value is written with the same serializer type that parsed it, so its width on the
		// wire matches the declared type of para_0.
		Int8Serializer.Append(entity.RPC.OS, para_0);


		// The connection is looked up on the application singleton on every call rather than kept
		// in a field.
		GameConnect cell = GameApplication.Instance.CellConn;
		// The send is issued only after the header, IDs and arguments have all been appended to
		// the stream.
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		// true only means the input parsed cleanly and the send call was made; nothing here waits
		// for or checks a reply.
		return true;
	}

	/// <summary>
	/// Same flow as Cell_1012_Test, but with one 32-bit int argument sent under command ID 1013.
	/// </summary>
	public static bool Cell_1013_HeroAttribute(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> HeroAttribute(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1013;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Takes a short, so the value sent under ID 1014 must fit in -32768..32767.
	/// </summary>
	public static bool Cell_1014_SetVip(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		short para_0 = 0;
		if(false == Int16Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetVip(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1014;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int16Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Takes no arguments, so the packet ends right after the player's ID. The only input check is
	/// that nothing is left to read.
	/// </summary>
	public static bool Cell_1015_ClearPackage(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		// No read runs before this check, so any argument supplied to this command makes it return
		// false.
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> ClearPackage(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1015;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1016.
	/// </summary>
	public static bool Cell_1016_LenendaryHero(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> LenendaryHero(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1016;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Parses a single string argument with StringSerializer and writes it back with the same
	/// serializer. para_0 starts as null and is only used after a successful read.
	/// </summary>
	public static bool Cell_1017_ReloadData(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		string para_0 = null;
		if(false == StringSerializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> ReloadData(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1017;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		// The string goes into the packet in whatever format StringSerializer uses; the receiving
		// side must read it with the matching serializer.
		StringSerializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1018.
	/// </summary>
	public static bool Cell_1018_SkipGuide(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SkipGuide(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1018;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1019.
	/// </summary>
	public static bool Cell_1019_AddTreasure(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> AddTreasure(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1019;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// No arguments; the packet holds only the header, command ID 1020 and the player's ID.
	/// </summary>
	public static bool Cell_1020_IAmGod(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> IAmGod(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1020;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument (range -128..127), forwarded under command ID 1021.
	/// </summary>
	public static bool Cell_1021_BuildTestAccount(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> BuildTestAccount(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1021;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One short argument, forwarded under command ID 1022.
	/// </summary>
	public static bool Cell_1022_SetAllHeroLevel(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		short para_0 = 0;
		if(false == Int16Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetAllHeroLevel(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1022;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int16Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument, forwarded under command ID 1023.
	/// </summary>
	public static bool Cell_1023_SetAllHeroBreakLevel(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetAllHeroBreakLevel(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1023;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Reads three arguments in a fixed order: sbyte, sbyte, int. For example, parsed values 1, 2
	/// and 300 produce the stream 60035, 1024, entity ID, 1, 2, 300.
	/// </summary>
	public static bool Cell_1024_DominateAddStone(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		// Reads stop at the first failure. A bad first value returns false before the second or
		// third read is tried.
		sbyte para_1 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_1))
		{
			return false;
		}
		int para_2 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_2))
		{
			return false;
		}
		// The leftover check runs only after all three reads succeed, so a fourth token is caught
		// here.
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> DominateAddStone(" + entity + @", " + para_0 + @", " + para_1 + @", " + para_2 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1024;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		// The append order mirrors the read order. Swapping these lines would change the field
		// layout the cell side receives.
		Int8Serializer.Append(entity.RPC.OS, para_0);
		Int8Serializer.Append(entity.RPC.OS, para_1);
		Int32Serializer.Append(entity.RPC.OS, para_2);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// No arguments; sends only the header, command ID 1025 and the player's ID.
	/// </summary>
	public static bool Cell_1025_OpenAllMission(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> OpenAllMission(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1025;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1026.
	/// </summary>
	public static bool Cell_1026_OpenMission(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> OpenMission(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1026;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Reads three ints in order and appends them in the same order after the player's ID. Values
	/// 5, 6 and 7 give the stream 60035, 1027, entity ID, 5, 6, 7.
	/// </summary>
	public static bool Cell_1027_TestPlayer(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		int para_1 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_1))
		{
			return false;
		}
		int para_2 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_2))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> TestPlayer(" + entity + @", " + para_0 + @", " + para_1 + @", " + para_2 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1027;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);
		Int32Serializer.Append(entity.RPC.OS, para_1);
		Int32Serializer.Append(entity.RPC.OS, para_2);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// No arguments; sends only the header, command ID 1028 and the player's ID.
	/// </summary>
	public static bool Cell_1028_TestSendArenaMail(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> TestSendArenaMail(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1028;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument, forwarded under command ID 1029.
	/// </summary>
	public static bool Cell_1029_ChangeRegistTime(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> ChangeRegistTime(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1029;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One short argument (range -32768..32767), forwarded under command ID 1030.
	/// </summary>
	public static bool Cell_1030_Recharge(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		short para_0 = 0;
		if(false == Int16Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> Recharge(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1030;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int16Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1031.
	/// </summary>
	public static bool Cell_1031_FoundationBuyNum(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> FoundationBuyNum(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1031;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Reads two ints and appends them in the same order. para_0 always goes out before para_1.
	/// </summary>
	public static bool Cell_1032_DominateAddIns(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		int para_1 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_1))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> DominateAddIns(" + entity + @", " + para_0 + @", " + para_1 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1032;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);
		Int32Serializer.Append(entity.RPC.OS, para_1);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument, forwarded under command ID 1033.
	/// </summary>
	public static bool Cell_1033_SkyMonsterHero(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SkyMonsterHero(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1033;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// No arguments; sends only the header, command ID 1034 and the player's ID.
	/// </summary>
	public static bool Cell_1034_GetServerOpenTime(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> GetServerOpenTime(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1034;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Takes no arguments and differs from Cell_1034_GetServerOpenTime only in the command ID it
	/// writes, 1035.
	/// </summary>
	public static bool Cell_1035_SetServerOpenTime(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetServerOpenTime(" + entity + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1035;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument, forwarded under command ID 1036.
	/// </summary>
	public static bool Cell_1036_TestGTPush(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> TestGTPush(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1036;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One int argument, forwarded under command ID 1037.
	/// </summary>
	public static bool Cell_1037_SetMaxPlayer(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetMaxPlayer(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1037;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// Two int arguments, read and appended in the same order under command ID 1038.
	/// </summary>
	public static bool Cell_1038_AddTrump(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int para_0 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		int para_1 = 0;
		if(false == Int32Serializer.Read(paramIS, out para_1))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> AddTrump(" + entity + @", " + para_0 + @", " + para_1 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1038;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, para_0);
		Int32Serializer.Append(entity.RPC.OS, para_1);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}

	/// <summary>
	/// One sbyte argument, forwarded under command ID 1039.
	/// </summary>
	public static bool Cell_1039_SetPlayerToX(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		sbyte para_0 = 0;
		if(false == Int8Serializer.Read(paramIS, out para_0))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		if (ViLogLevel.ViLogLevel_None == ViDebuger.LogLevel)
		{
			ViDebuger.Note(@"GM >> SetPlayerToX(" + entity + @", " + para_0 + @")");
		}
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort commandID = 1039;
		entity.RPC.OS.Append(commandID);
		entity.RPC.OS.Append(entity.ID);
		Int8Serializer.Append(entity.RPC.OS, para_0);


		GameConnect cell = GameApplication.Instance.CellConn;
		cell.SendMessage(NetMessageType.ViNMT_NONE);

		return true;
	}


	/// <summary>
	/// Client_ handlers parse the same way as the Cell_ ones. They write no log note, never touch
	/// entity.RPC, and hand the parsed values straight to a method on the entity. The id here is
	/// read as an unsigned 32-bit value.
	/// </summary>
	public static bool Client_1_OnExitSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		uint id = 0;
		if(false == UInt32Serializer.Read(paramIS, out id))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		// The entity method is reached only after both the read and the leftover check have
		// passed. On malformed input the Player is never called.
		entity.OnExitSpace(id);

		return true;
	}

	/// <summary>
	/// Reads one MainSpaceProperty through its own serializer and passes it to OnEnterMainSpace.
	/// </summary>
	public static bool Client_2_OnEnterMainSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		MainSpaceProperty spaceInfo;
		spaceInfo = new MainSpaceProperty();
		if(false == MainSpacePropertySerializer.Read(paramIS, out spaceInfo))
		{
			return false;
		}
		// A value that deserializes but leaves trailing input is still rejected, so
		// OnEnterMainSpace never sees partial matches.
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnEnterMainSpace(spaceInfo);

		return true;
	}

	/// <summary>
	/// Reads one NPCProperty through its serializer and passes it to OnCreateNPC.
	/// </summary>
	public static bool Client_3_OnCreateNPC(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		NPCProperty npcInfo;
		npcInfo = new NPCProperty();
		if(false == NPCPropertySerializer.Read(paramIS, out npcInfo))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnCreateNPC(npcInfo);

		return true;
	}

	/// <summary>
	/// The NPC id is read as a signed int, unlike the uint read by Client_1_OnExitSpace. Input for
	/// one is not guaranteed to parse the same way for the other.
	/// </summary>
	public static bool Client_4_OnDelNPC(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		int id = 0;
		if(false == Int32Serializer.Read(paramIS, out id))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnDelNPC(id);

		return true;
	}

	/// <summary>
	/// Reads a whole list in one call through the list overload of
	/// PlayerSpacePropertySerializer.Read. playerList stays null until that read fills it, and the
	/// list is passed on as read.
	/// </summary>
	public static bool Client_5_OnCreatePlayerInSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		System.Collections.Generic.List<PlayerSpaceProperty> playerList = null;
		if(false == PlayerSpacePropertySerializer.Read(paramIS, out playerList))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnCreatePlayerInSpace(playerList);

		return true;
	}

	/// <summary>
	/// Reads a list of ulong IDs with the list overload of UInt64Serializer.Read, then hands it to
	/// OnDeletePlayerInSpace.
	/// </summary>
	public static bool Client_6_OnDeletePlayerInSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		System.Collections.Generic.List<ulong> idList = null;
		if(false == UInt64Serializer.Read(paramIS, out idList))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnDeletePlayerInSpace(idList);

		return true;
	}

	/// <summary>
	/// Reads a short then an OtherDetailProperty. The short must come first in paramList, or the
	/// structured read starts at the wrong place.
	/// </summary>
	public static bool Client_7_OnShowOtherDetail(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		short showType = 0;
		if(false == Int16Serializer.Read(paramIS, out showType))
		{
			return false;
		}
		OtherDetailProperty detailInfo;
		detailInfo = new OtherDetailProperty();
		if(false == OtherDetailPropertySerializer.Read(paramIS, out detailInfo))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnShowOtherDetail(showType, detailInfo);

		return true;
	}

	/// <summary>
	/// Reads three values in order: a ulong object ID, a short action ID and a long. A failure at
	/// any step stops before OnSetAction is called.
	/// </summary>
	public static bool Client_8_OnSetAction(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		ulong objectID = 0;
		if(false == UInt64Serializer.Read(paramIS, out objectID))
		{
			return false;
		}
		short actionID = 0;
		if(false == Int16Serializer.Read(paramIS, out actionID))
		{
			return false;
		}
		long spaceData = 0;
		if(false == Int64Serializer.Read(paramIS, out spaceData))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnSetAction(objectID, actionID, spaceData);

		return true;
	}

	/// <summary>
	/// Reads a long then an sbyte, so the second value is limited to -128..127. Both are passed to
	/// OnPlayMovment in the order read.
	/// </summary>
	public static bool Client_9_OnPlayMovment(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		long GO = 0;
		if(false == Int64Serializer.Read(paramIS, out GO))
		{
			return false;
		}
		sbyte movmentID = 0;
		if(false == Int8Serializer.Read(paramIS, out movmentID))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnPlayMovment(GO, movmentID);

		return true;
	}

	/// <summary>
	/// Reads one BattleSpaceProperty and passes it to OnEnterBattleSpace.
	/// </summary>
	public static bool Client_30_OnEnterBattleSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		BattleSpaceProperty spaceInfo;
		spaceInfo = new BattleSpaceProperty();
		if(false == BattleSpacePropertySerializer.Read(paramIS, out spaceInfo))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnEnterBattleSpace(spaceInfo);

		return true;
	}

	/// <summary>
	/// Reads a BattleSpaceProperty followed by a list of OtherDetailProperty. Both reads and the
	/// leftover check must succeed before OnEnterMultiBattleSpace is called.
	/// </summary>
	public static bool Client_31_OnEnterMultiBattleSpace(Player entity, List<string> paramList)
	{
		ViStringIStream paramIS = new ViStringIStream();
		paramIS.Init(paramList);

		BattleSpaceProperty spaceInfo;
		spaceInfo = new BattleSpaceProperty();
		if(false == BattleSpacePropertySerializer.Read(paramIS, out spaceInfo))
		{
			return false;
		}
		System.Collections.Generic.List<OtherDetailProperty> enemyList = null;
		if(false == OtherDetailPropertySerializer.Read(paramIS, out enemyList))
		{
			return false;
		}
		if(paramIS.RemainLength != 0)
		{
			return false;
		}

		entity.OnEnterMultiBattleSpace(spaceInfo, enemyList);

		return true;
	}

}
