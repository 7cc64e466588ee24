/*
 * Sends Account calls from the client to the cell over GameApplication.Instance.CellConn, with one
 * static method per call. Each method resets the connection's shared RPC send stream, writes its
 * fixed call index (0 to 6), then the entity ID, then the arguments in declared order, and sends
 * the message. Five of the seven methods first refuse to send while conn.ACK holds their index and
 * return 0 instead; Ping and LogOut skip that check. The send type differs by call: C2S for most,
 * C2C for Ping and LogOut, and Reliable for EnterGame.
 */
using System.Collections.Generic;

public class AccountClientCellInvoker {
		public static ushort RandomName(Account entity, byte Gender)
	{
		ushort func = 0;
		
		
		// The log string is only built when the level is Full, so the concatenation costs nothing
		// at other levels.
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> RandomName(" + entity + ", " + Gender + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		// While the connection's ACK set holds this index, the call is dropped and 0 is returned,
		// and the send stream is left untouched.
		if ( conn.ACK.Has( func ) )
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		} 
		
		
		
		// Every method here shares conn.RPC's stream, so it is reset before each message is built.
		invoker.ResetSendStream();
		// The wire order is call index, entity ID, then arguments, and changing the order of these
		// appends changes the message layout.
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		// Gender goes out as a single byte through UInt8Serializer.
		UInt8Serializer.Append(invoker.OS, Gender);
		
		conn.SendMessage(NetMessageType.C2S);
		return func;
	}
	public static ushort CreateRole(Account entity, CreateRoleProperty RoleProperty)
	{
		ushort func = 1;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> CreateRole(" + entity + ", " + RoleProperty + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		if ( conn.ACK.Has( func ) )
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		} 
		
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		// One CreateRoleProperty is written here, while CreateRoleS writes a whole list through
		// another overload of the same serializer.
		CreateRolePropertySerializer.Append(invoker.OS, RoleProperty);
		
		conn.SendMessage(NetMessageType.C2S);
		return func;
	}
	public static ushort CreateRoleS(Account entity, List<CreateRoleProperty> CreateRolePropertyList)
	{
		ushort func = 2;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> CreateRoleS(" + entity + ", " + CreateRolePropertyList + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		if ( conn.ACK.Has( func ) )
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		} 
		
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		CreateRolePropertySerializer.Append(invoker.OS, CreateRolePropertyList);
		
		conn.SendMessage(NetMessageType.C2S);
		return func;
	}
	public static ushort Ping(Account entity, long PingTime)
	{
		ushort func = 3;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> Ping(" + entity + ", " + PingTime + ")");
		} 		
		
		// Ping has no ACK check, so every call is sent, and it goes out as C2C rather than C2S.
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		Int64Serializer.Append(invoker.OS, PingTime);
		
		conn.SendMessage(NetMessageType.C2C);
		return func;
	}
	public static ushort PingStat(Account entity, int Min, int Ave, int Max, int TotalTime)
	{
		ushort func = 4;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> PingStat(" + entity + ", " + Min + ", " + Ave + ", " + Max + ", " + TotalTime + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		if ( conn.ACK.Has( func ) )
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		} 
		
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		// The four statistics are written as 32-bit ints in the order Min, Ave, Max, TotalTime.
		Int32Serializer.Append(invoker.OS, Min);
		Int32Serializer.Append(invoker.OS, Ave);
		Int32Serializer.Append(invoker.OS, Max);
		Int32Serializer.Append(invoker.OS, TotalTime);
		
		conn.SendMessage(NetMessageType.C2S);
		return func;
	}
	public static ushort LogOut(Account entity)
	{
		ushort func = 5;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> LogOut(" + entity + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		
		conn.SendMessage(NetMessageType.C2C);
		return func;
	}
	public static ushort EnterGame(Account entity)
	{
		ushort func = 6;
		
		
		if (ViDebuger.LogLevel == ViLogLevel.Full)
		{
            ViDebuger.Note("Invoker >> EnterGame(" + entity + ")");
		} 		
		
		var conn = GameApplication.Instance.CellConn;
		var invoker = conn.RPC;	
		if ( conn.ACK.Has( func ) )
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return 0;
		} 
		
		
		
		invoker.ResetSendStream();
		invoker.OS.Append(func);
		invoker.OS.Append(entity.ID);
		
		// EnterGame is the only call here that uses the Reliable message type.
		conn.SendMessage(NetMessageType.Reliable);
		return func;
	}
}
