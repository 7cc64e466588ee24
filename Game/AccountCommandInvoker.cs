/*
 * Maps text commands onto Account actions. Start registers the Exec dispatcher and binds each
 * command name to a handler. Names starting with "." rebuild and send a cell call, and names
 * starting with "/" run a client-side Account method locally. Every handler parses its string
 * parameters through a ViStringIStream and returns false when a value fails to read or when any
 * parameter is left over; only after that does it act. Cell handlers write a fixed 60035, the call
 * index, the entity ID and the arguments to entity.RPC's send stream, then call SendMessage on the
 * cell connection.
 */
using System.Collections.Generic;

public class AccountCommandInvoker : ViEntityCommandInvoker<Account> {
	/// <summary>
	/// Start must run before any command is executed, because the name strings are the lookup keys.
	/// Each prefix and spelling must match what callers pass to Exec.
	/// </summary>
	public static void Start()
	{	
		// Registers Exec with the non-generic invoker, while the name-to-handler pairs below go
		// into the Account-typed table.
		ViEntityCommandInvoker.Register(Exec);
		ViEntityCommandInvoker<Account>.AddFunc(".RandomName", Cell_0_RandomName);
		ViEntityCommandInvoker<Account>.AddFunc(".CreateRole", Cell_1_CreateRole);
		ViEntityCommandInvoker<Account>.AddFunc(".CreateRoleS", Cell_2_CreateRoleS);
		ViEntityCommandInvoker<Account>.AddFunc(".Ping", Cell_3_Ping);
		ViEntityCommandInvoker<Account>.AddFunc(".PingStat", Cell_4_PingStat);
		ViEntityCommandInvoker<Account>.AddFunc(".LogOut", Cell_5_LogOut);
		ViEntityCommandInvoker<Account>.AddFunc(".EnterGame", Cell_6_EnterGame);
		// Names with "/" map to client callbacks that run on this Account without sending
		// anything.
		ViEntityCommandInvoker<Account>.AddFunc("/OnCreateStart", Client_0_OnCreateStart);
		ViEntityCommandInvoker<Account>.AddFunc("/OnRandomName", Client_1_OnRandomName);
		ViEntityCommandInvoker<Account>.AddFunc("/OnCreateResult", Client_2_OnCreateResult);
		ViEntityCommandInvoker<Account>.AddFunc("/ResponseTime", Client_3_ResponseTime);
		ViEntityCommandInvoker<Account>.AddFunc("/OnPing", Client_4_OnPing);
		ViEntityCommandInvoker<Account>.AddFunc("/OnPacketFlag", Client_5_OnPacketFlag);
	}
	public static bool Exec( Account entity, string name, List<string> paramList)
	{
    	return ViEntityCommandInvoker<Account>.Exec( entity, name, paramList );
	}
	/// <summary>
	/// An entity that isn't an Account makes this return false without running any handler.
	/// </summary>
	public static bool Exec( ViEntity entity, string name, List<string> paramList)
	{
		var t =  entity as Account;
		if (t == null) return false;
    	return Exec( t, name, paramList );
	}
	public static bool Cell_0_RandomName(Account entity, List<string> paramList)
	{
		// The parameter strings become one stream, and the serializers consume values from it in
		// order.
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		byte Gender = default(byte);
		
		// If UInt8Serializer can't read the parameter as a byte, the whole command is rejected
		// before anything is logged or sent.
		if ( !UInt8Serializer.Read(IS, out Gender) ) return false;
		
		// Leftover parameters are rejected too. For example, RandomName given two values reads the
		// first, finds the second still unread, and returns false.
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> RandomName(" + entity + ", " + Gender + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		// The fixed 60035 is written ahead of the call index. Unlike AccountClientCellInvoker,
		// this path writes to entity.RPC rather than conn.RPC and never checks ACK.
		entity.RPC.OS.Append((ushort)60035);
		
		// reqIdx equals the index AccountClientCellInvoker.RandomName writes (0), and each Cell_N
		// handler writes its own N.
		ushort reqIdx = 0;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		UInt8Serializer.Append(entity.RPC.OS, Gender);
		
		var conn = GameApplication.Instance.CellConn;
		// Every cell command is sent as C2C, whatever type the matching AccountClientCellInvoker
		// method uses.
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_1_CreateRole(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		CreateRoleProperty RoleProperty = default(CreateRoleProperty);
		
		if ( !CreateRolePropertySerializer.Read(IS, out RoleProperty) ) return false;
		
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> CreateRole(" + entity + ", " + RoleProperty + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 1;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		CreateRolePropertySerializer.Append(entity.RPC.OS, RoleProperty);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_2_CreateRoleS(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		List<CreateRoleProperty> CreateRolePropertyList = null;
		
		// The whole list must be readable by CreateRolePropertySerializer from the parameters. A
		// failed read returns false and sends nothing.
		if ( !CreateRolePropertySerializer.Read(IS, out CreateRolePropertyList) ) return false;
		
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> CreateRoleS(" + entity + ", " + CreateRolePropertyList + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 2;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		CreateRolePropertySerializer.Append(entity.RPC.OS, CreateRolePropertyList);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_3_Ping(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		long PingTime = default(long);
		
		if ( !Int64Serializer.Read(IS, out PingTime) ) return false;
		
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> Ping(" + entity + ", " + PingTime + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 3;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		Int64Serializer.Append(entity.RPC.OS, PingTime);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_4_PingStat(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		int Min = default(int);
		
		// The four ints are read in the order Min, Ave, Max, TotalTime. If, for example, the third
		// read fails, the first two values are dropped and false is returned.
		if ( !Int32Serializer.Read(IS, out Min) ) return false;
		
		int Ave = default(int);
		
		if ( !Int32Serializer.Read(IS, out Ave) ) return false;
		
		int Max = default(int);
		
		if ( !Int32Serializer.Read(IS, out Max) ) return false;
		
		int TotalTime = default(int);
		
		if ( !Int32Serializer.Read(IS, out TotalTime) ) return false;
		
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> PingStat(" + entity + ", " + Min + ", " + Ave + ", " + Max + ", " + TotalTime + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 4;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, Min);
		Int32Serializer.Append(entity.RPC.OS, Ave);
		Int32Serializer.Append(entity.RPC.OS, Max);
		Int32Serializer.Append(entity.RPC.OS, TotalTime);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_5_LogOut(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		// LogOut takes no parameters, so supplying any parameter makes it fail.
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> LogOut(" + entity + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 5;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Cell_6_EnterGame(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		if ( IS.RemainLength != 0 ) 
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
			ViDebuger.Note("GM >> EnterGame(" + entity + ")");
		} 		
		
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		ushort reqIdx = 6;
		entity.RPC.OS.Append(reqIdx);
		entity.RPC.OS.Append(entity.ID);
		
		var conn = GameApplication.Instance.CellConn;
		conn.SendMessage( NetMessageType.C2C );
		
		return true;
	}
	public static bool Client_0_OnCreateStart(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		
		// Client handlers neither log nor send; once the parameters check out, they call the
		// Account method directly.
		if ( IS.RemainLength != 0 ) return false;
		
		entity.OnCreateStart();
		
		return true;
	}
	public static bool Client_1_OnRandomName(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		string Name = null;
		
		if ( !StringSerializer.Read(IS, out Name) ) return false;
		
		if ( IS.RemainLength != 0 ) return false;
		
		entity.OnRandomName(Name);
		
		return true;
	}
	public static bool Client_2_OnCreateResult(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		byte Ret = default(byte);
		
		if ( !UInt8Serializer.Read(IS, out Ret) ) return false;
		
		if ( IS.RemainLength != 0 ) return false;
		
		entity.OnCreateResult(Ret);
		
		return true;
	}
	public static bool Client_3_ResponseTime(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		ViRPCCallback<long> callback = null;
		
		// ResponseTime is the only handler here whose argument is not a plain value: a
		// ViRPCCallback<long> read from the parameters by ViRPCCallbackSerializer.
		if ( !ViRPCCallbackSerializer.Read(IS, out callback) ) return false;
		
		if ( IS.RemainLength != 0 ) return false;
		
		entity.ResponseTime(callback);
		
		return true;
	}
	public static bool Client_4_OnPing(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		long ReceiveTime = default(long);
		
		// For example, "/OnPing" with one parameter that Int64Serializer reads as 5000 calls
		// OnPing(5000), while a second parameter makes it return false first.
		if ( !Int64Serializer.Read(IS, out ReceiveTime) ) return false;
		
		if ( IS.RemainLength != 0 ) return false;
		
		entity.OnPing(ReceiveTime);
		
		return true;
	}
	public static bool Client_5_OnPacketFlag(Account entity, List<string> paramList)
	{
		var IS = new ViStringIStream();
		IS.Init(paramList);
		
		int Flag = default(int);
		
		if ( !Int32Serializer.Read(IS, out Flag) ) return false;
		
		if ( IS.RemainLength != 0 ) return false;
		
		// The int that was read is passed straight to OnPacketFlag.
		entity.OnPacketFlag(Flag);
		
		return true;
	}
}
