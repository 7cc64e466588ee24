/*
 * Packs player requests into binary messages and sends them to the server over the cell
 * connection, with one static method per request kind. Every method runs the same steps: it takes
 * its code from CS_ALL_MESSAGE, logs its arguments when the debug level is Net, looks up
 * GameApplication.Instance.CellConn and its RPC invoker, and returns 0 if the connection's ACK
 * collection already contains that code. Otherwise it resets the invoker's send stream, writes the
 * code, the player's ID and then the arguments in parameter order, sends the buffer as a reliable
 * message and returns the code. Each call finishes writing and sending before it returns, so the
 * next call never finds a half-built message in the stream.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public partial class PlayerClientCellInvoker
{
	// Dominate begin
	/// <summary>
	/// Invoker函数："DominateStoneLevelUp"
	/// 
	/// 描    述：霸者石升级
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="ID">升级霸者石ID</param>
	/// <param name="ConsumeList">消耗霸者石列表（注意: 只传ID，且该霸者石需在entity背包中）</param>
	/// </summary>
	public static ushort DominateStoneLevelUp(Player entity, int ID,
			List<int> ConsumeList)
	{		
		// This code is used three times in the method: as the key checked in ACK, as the first
		// field written to the stream, and as the value returned when the message is sent.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_DOMINATESTONE_LEVELUP;
		
		// Logging runs only when the level equals ViLogLevel.Net exactly. A List<int> concatenated
		// into a string prints its type name, not its contents, so the consumed IDs do not appear
		// in the log.
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> DominateStoneLevelUp("
				+ entity + ", "+ ID + ", "+ ConsumeList + ")");
		
		// The connection is read from the application singleton on every call rather than kept in
		// a field, so the message goes to whatever CellConn holds at the moment of the call.
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		// Busy guard: while ACK holds this same code, a repeat level-up is dropped. ACK is keyed
		// by code, so other requests still go out; for example, a DominateStoneBuy is not blocked
		// by a level-up code sitting in ACK.
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			// Zero tells the caller that nothing was written or sent. The check runs before
			// ResetSendStream, so the send stream is left exactly as it was.
			return (UInt16)0;
		}
		
		// The reset must come before the first Append. Without it, bytes left from the previous
		// message would sit in front of this message's code.
		_Invoker.ResetSendStream();	
		// Field order is the wire layout: code, sender ID, then the parameters in their listed
		// order. Reordering these Append calls changes what the reader of the message decodes at
		// each position.
		_Invoker.OS.Append(_Ret);
		// The player's own ID goes through the stream's Append overload for the ID's type rather
		// than through a serializer class. It tells the receiver which player entity the request
		// belongs to.
		_Invoker.OS.Append(entity.ID);
		// The single stone ID is written as a 32-bit value before the list, so the stone being
		// upgraded always comes before the stones being consumed.
		Int32Serializer.Append(_Invoker.OS, ID);
		// This is the same serializer class as the line above but its List<int> overload, so a
		// list of IDs follows the single ID. The list's own layout is defined inside
		// Int32Serializer.
		Int32Serializer.Append(_Invoker.OS, ConsumeList);
		
		// This is the only send in the method, and it happens after every field is in the stream.
		// Sending earlier would transmit a truncated message.
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		// On this path the message code is returned, not 0, so the caller can tell a sent request
		// from one dropped by the busy guard.
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："DominateStoneBuy"
	/// 
	/// 描    述：霸者石商店购买物品
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Type">霸者阵营</param>
	/// <param name="Level">霸者等级</param>
	/// <param name="Count">购买数量</param>
	/// </summary>
	public static ushort DominateStoneBuy(Player entity, sbyte Type,
			sbyte Level, Int32 Count)
	{		
		// The buy request has its own code, so its ACK check does not depend on the level-up
		// request above.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_DOMINATESTONE_BUY;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> DominateStoneBuy("
				+ entity + ", "+ Type + ", "+ Level + ", "+ Count + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Type and Level are each written as one sbyte through Int8Serializer, so values outside
		// -128..127 cannot be passed in.
		Int8Serializer.Append(_Invoker.OS, Type);
		Int8Serializer.Append(_Invoker.OS, Level);
		// Count goes last as a 32-bit value. It is not range-checked here, so 0 or a negative
		// count is sent as given.
		Int32Serializer.Append(_Invoker.OS, Count);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// Dominate end

	// SkyBless begin
	/// <summary>
	/// Invoker函数："SkyBlesslevelUp"
	/// 
	/// 描    述：天界赐福升级
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort SkyBlesslevelUp(Player entity)
	{		
		// This request has no parameters beyond the entity.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_SKYBLESS_LEVELUP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> SkyBlesslevelUp("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		// The whole message is just the code followed by the entity ID.
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// SkyBless end

	// Inscription begin
	/// <summary>
	/// Invoker函数："InscriptionPutOn"
	/// 
	/// 描    述：铭文镶嵌
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="InscriptionID">铭文ID</param>
	/// <param name="Type">英雄buildid</param>
	/// <param name="Slot">英雄当前铭文槽位置</param>
	/// </summary>
	public static ushort InscriptionPutOn(Player entity, int InscriptionID,
			sbyte Type, sbyte Slot)
	{		
		// The put-on request has its own code, separate from put-off, strengthen and decompose, so
		// each of these can be pending in ACK independently.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_PUTON;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionPutOn("
				+ entity + ", "+ InscriptionID + ", "+ Type + ", "+ Slot + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The 32-bit inscription ID comes first, followed by two one-byte fields in the order
		// Type, then Slot.
		Int32Serializer.Append(_Invoker.OS, InscriptionID);
		// Type carries a hero build id in an sbyte, so build ids are limited to -128..127 on this
		// message.
		Int8Serializer.Append(_Invoker.OS, Type);
		// Slot is the last field. It is not checked here against the hero's slot count.
		Int8Serializer.Append(_Invoker.OS, Slot);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionPutOff"
	/// 
	/// 描    述：铭文摘除
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="InscriptionID">铭文ID</param>
	/// </summary>
	public static ushort InscriptionPutOff(Player entity, int InscriptionID)
	{		
		// Removing an inscription needs only the inscription ID. No hero or slot is sent, unlike
		// the put-on request.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_PUTOFF;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionPutOff("
				+ entity + ", "+ InscriptionID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The payload after the entity ID is a single 32-bit inscription ID.
		Int32Serializer.Append(_Invoker.OS, InscriptionID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionStrength"
	/// 
	/// 描    述：铭文强化
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="InscriptionID">铭文ID</param>
	/// <param name="Enable">是否使用刻痕晶石</param>
	/// </summary>
	public static ushort InscriptionStrength(Player entity, int InscriptionID,
			sbyte Enable)
	{		
		// The strengthen request carries the inscription plus one option flag.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_STRENGTH;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionStrength("
				+ entity + ", "+ InscriptionID + ", "+ Enable + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		Int32Serializer.Append(_Invoker.OS, InscriptionID);
		// Enable is a full sbyte, not a bool. Any value the caller passes, not only 0 or 1, is
		// written unchanged.
		Int8Serializer.Append(_Invoker.OS, Enable);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionDecompose"
	/// 
	/// 描    述：铭文分解
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="InscriptionID">铭文ID</param>
	/// </summary>
	public static ushort InscriptionDecompose(Player entity, int InscriptionID)
	{		
		// This request's bytes match InscriptionPutOff exactly apart from this code, so the code
		// alone tells the server whether to remove or decompose.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_DECOMPOSE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionDecompose("
				+ entity + ", "+ InscriptionID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// There is one inscription ID per request; decomposing many at once goes through
		// InscriptionDecomposeAll instead.
		Int32Serializer.Append(_Invoker.OS, InscriptionID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionDecomposeAll"
	/// 
	/// 描    述：铭文一键分解
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="TypeList">铭文类型和颜色列表</param>
	/// </summary>
	public static ushort InscriptionDecomposeAll(Player entity,
			List<Int8Property> TypeList)
	{		
		// The bulk decompose request is driven by a list of type and colour entries rather than by
		// inscription IDs.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_DECOMPOSEALL;
		
		// As with the other list parameters, the log shows the list's type name rather than its
		// entries.
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionDecomposeAll("
				+ entity + ", "+ TypeList + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The list is written by Int8PropertySerializer's list overload, so the per-element layout
		// is whatever that serializer defines for Int8Property.
		Int8PropertySerializer.Append(_Invoker.OS, TypeList);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionActive"
	/// 
	/// 描    述：激活铭文库存数量
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort InscriptionActive(Player entity)
	{		
		// This request carries no arguments.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_ACTIVE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionActive("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		// The message is only the code and the entity ID.
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："InscriptionSlotActive"
	/// 
	/// 描    述：铭文解锁
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="UnlockList">解锁列表</param>
	/// </summary>
	public static ushort InscriptionSlotActive(Player entity,
			List<InscriptionUnlockInfo> UnlockList)
	{		
		// The slot-unlock request sends a list of unlock entries in one message, so several
		// entries share a single busy check.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INSCRIPTION_SLOTACTIVE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InscriptionSlotActive("
				+ entity + ", "+ UnlockList + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Each InscriptionUnlockInfo is written by its own serializer's list overload, in the
		// order the list holds them.
		InscriptionUnlockInfoSerializer.Append(_Invoker.OS, UnlockList);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// Inscription end

	// Expedition begin
	/// <summary>
	/// Invoker函数："ReqExpeditionInfo"
	/// 
	/// 描    述：进入远征，请求远征信息
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort ReqExpeditionInfo(Player entity)
	{		
		// The expedition info request carries no arguments; the message is the code and the entity
		// ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_REQINFO;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ReqExpeditionInfo("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// Nothing follows the entity ID in this message.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ReqExpeditionReward"
	/// 
	/// 描    述：领取远征奖励
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Slot">槽</param>
	/// </summary>
	public static ushort ReqExpeditionReward(Player entity, sbyte Slot)
	{		
		// The reward request selects one reward slot per call.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_REQREWARD;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ReqExpeditionReward("
				+ entity + ", "+ Slot + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Slot is a single sbyte, so at most 256 distinct slot values can be sent.
		Int8Serializer.Append(_Invoker.OS, Slot);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ResetExpedition"
	/// 
	/// 描    述：重置远征
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort ResetExpedition(Player entity)
	{		
		// Reset, jump, level-up and level-reward requests all send identical bytes after the code;
		// only the code here tells them apart.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_RESET;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ResetExpedition("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// There are no parameters, so the message ends after the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："JumpExpedition"
	/// 
	/// 描    述：跳过远征
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort JumpExpedition(Player entity)
	{		
		// The jump request uses its own code, so while a jump is pending in ACK, a reset can still
		// be sent.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_JUMP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> JumpExpedition("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message is the code and the entity ID only.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ExpeditionLevelUp"
	/// 
	/// 描    述：远征等级提升
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort ExpeditionLevelUp(Player entity)
	{		
		// The level-up request carries no arguments; which level to move to is not part of the
		// message.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_LEVELUP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ExpeditionLevelUp("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message ends after the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："GainExpditionLevelReward"
	/// 
	/// 描    述：领取达到远征等级的奖励
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort GainExpditionLevelReward(Player entity)
	{		
		// The level reward request carries no level or slot; the message is just the code and the
		// entity ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_EXPEDITION_LEVELREWARD;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> GainExpditionLevelReward("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// Nothing follows the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// Expedition end

	// Hunter begin
	/// <summary>
	/// Invoker函数："HunterSweep"
	/// 
	/// 描    述：独行猎人扫荡
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="HunterID">猎人ID</param>
	/// </summary>
	public static ushort HunterSweep(Player entity, Int32 HunterID)
	{		
		// The sweep request names one hunter per call.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_HUNTER_SWEEP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> HunterSweep("
				+ entity + ", "+ HunterID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// HunterID is written as a 32-bit value straight after the entity ID.
		Int32Serializer.Append(_Invoker.OS, HunterID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："HunterBoxReward"
	/// 
	/// 描    述：领取宝箱奖励
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort HunterBoxReward(Player entity)
	{		
		// The box reward request carries no box index, so the message is the code and the entity
		// ID only.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_HUNTER_BOXREWARD;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> HunterBoxReward("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message ends after the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// Hunter end

	// GVE begin
	/// <summary>
	/// Invoker函数："GetFriendState"
	/// 
	/// 描    述：请求小队对战，获取好友在线状态
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Type">2、3、5</param>
	/// </summary>
	public static ushort GetFriendState(Player entity, sbyte Type)
	{		
		// The friend state request sends only the match size.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_GVE_FRIENDSTATE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> GetFriendState("
				+ entity + ", "+ Type + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Type is one sbyte. The values 2, 3 and 5 listed for it are not checked here, so any
		// other value is sent unchanged.
		Int8Serializer.Append(_Invoker.OS, Type);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："StartGVEMatch"
	/// 
	/// 描    述：开始匹配GVE
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Type">2、3、5</param>
	/// <param name="IsSingle">是否是单人</param>
	/// </summary>
	public static ushort StartGVEMatch(Player entity, sbyte Type,
			sbyte IsSingle)
	{		
		// The match start request has its own code, distinct from the friend state query that
		// shares the same Type field.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_GVE_STARTMATCH;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> StartGVEMatch("
				+ entity + ", "+ Type + ", "+ IsSingle + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Type is written first, then IsSingle, each as one byte, so the payload after the entity
		// ID is two single-byte fields.
		Int8Serializer.Append(_Invoker.OS, Type);
		// IsSingle is a full sbyte flag. Any non-zero value is written as given, since no bool
		// conversion happens here.
		Int8Serializer.Append(_Invoker.OS, IsSingle);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// GVE end

	// PVP begin
	/// <summary>
	/// Invoker函数："InviteGroup"
	/// 
	/// 描    述：邀请玩家组队PVP
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="PlayerID">玩家ID</param>
	/// </summary>
	public static ushort InviteGroup(Player entity, long PlayerID)
	{		
		// The invite sends the target player's ID, not a team or room ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_INVITEGROUP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> InviteGroup("
				+ entity + ", "+ PlayerID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Player IDs are 64-bit here, written with Int64Serializer. Using a narrower serializer
		// would misalign every field after this one.
		Int64Serializer.Append(_Invoker.OS, PlayerID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："AgreeGroup"
	/// 
	/// 描    述：是否同意组队PVP
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="PlayerID">玩家ID</param>
	/// <param name="IsAgree">是否同意</param>
	/// </summary>
	public static ushort AgreeGroup(Player entity, long PlayerID, sbyte IsAgree)
	{		
		// The reply request sends the other player's ID and the answer.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_AGREEGROUP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> AgreeGroup("
				+ entity + ", "+ PlayerID + ", "+ IsAgree + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The 64-bit PlayerID comes first and the one-byte IsAgree last. This order has to match
		// the reader, because both fields are raw values with no tags.
		Int64Serializer.Append(_Invoker.OS, PlayerID);
		Int8Serializer.Append(_Invoker.OS, IsAgree);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："StartGroupMatch"
	/// 
	/// 描    述：开始匹配组队PVP
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort StartGroupMatch(Player entity)
	{		
		// Starting a group match sends no settings; the message is the code and the entity ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_STARTGROUPMATCH;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> StartGroupMatch("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// Nothing follows the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ChangeRoomState"
	/// 
	/// 描    述：改变匹配房间的状态
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="State">1:准备A阶段 2：进行A阶段 3：准备B阶段 
	/// 4：进行B阶段</param>
	/// </summary>
	public static ushort ChangeRoomState(Player entity, sbyte State)
	{		
		// The room state change sends one state number per call.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_CHANGESTATE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ChangeRoomState("
				+ entity + ", "+ State + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// State is one sbyte. The 1 to 4 range listed for it is not enforced here, so 0 or 5 would
		// be sent as well.
		Int8Serializer.Append(_Invoker.OS, State);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ChangeRoomHero"
	/// 
	/// 描    述：改变匹配房间的英雄
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="HeroID">选择的英雄ID</param>
	/// </summary>
	public static ushort ChangeRoomHero(Player entity, Int32 HeroID)
	{		
		// Changing the room hero sends the hero chosen.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_CHANGEHERO;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ChangeRoomHero("
				+ entity + ", "+ HeroID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// HeroID is written as a 32-bit value, wider than the one-byte build id used by
		// InscriptionPutOn.
		Int32Serializer.Append(_Invoker.OS, HeroID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："CancelMatchRoom"
	/// 
	/// 描    述：离开准备或者离开匹配
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort CancelMatchRoom(Player entity)
	{		
		// The cancel request is the same for leaving the ready stage or leaving matching; the
		// message carries no value to tell the two apart.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_CANCELMATCHROOM;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> CancelMatchRoom("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message ends after the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ReadyRoll"
	/// 
	/// 描    述：进入打色子阶段(必需A队伍的队长来发)
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort ReadyRoll(Player entity)
	{		
		// Nothing here checks that the sender is the A team leader; the message goes out for any
		// entity passed in.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_READYROLL;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ReadyRoll("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message is the code and the entity ID only.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："StartRoll"
	/// 
	/// 描    述：开始打色子，一局打完必需再次发送S2C_READYROLL（A、B队伍的队长都要发）
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Flag">0表示A队伍，1表示B队伍</param>
	/// </summary>
	public static ushort StartRoll(Player entity, sbyte Flag)
	{		
		// The roll start request carries which team is rolling.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_STARTROLL;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> StartRoll("
				+ entity + ", "+ Flag + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Flag is one sbyte, with 0 for team A and 1 for team B as described. Other values are not
		// rejected before sending.
		Int8Serializer.Append(_Invoker.OS, Flag);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："BuyRoll"
	/// 
	/// 描    述：购买阵营筛子
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Type">0:A阵营 1:B阵营</param>
	/// </summary>
	public static ushort BuyRoll(Player entity, sbyte Type)
	{		
		// Buying dice sends only the side being bought for.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_BUYROLL;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> BuyRoll("
				+ entity + ", "+ Type + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Type uses the same 0 and 1 side encoding as StartRoll's Flag and is written as one
		// sbyte.
		Int8Serializer.Append(_Invoker.OS, Type);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// PVP end

	// SkyMonster begin
	/// <summary>
	/// Invoker函数："BuySkyMonsterCount"
	/// 
	/// 描    述：购买天界侍灵挑战次数
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort BuySkyMonsterCount(Player entity)
	{		
		// Buying a challenge count sends no quantity; the message is the code and the entity ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_SKYMONSTER_BUYCOUNT;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> BuySkyMonsterCount("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// Nothing follows the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："GainSkyMonsterReward"
	/// 
	/// 描    述：领取天界侍灵奖励
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Flag">0：直接领取 1：通过广告领取</param>
	/// </summary>
	public static ushort GainSkyMonsterReward(Player entity, Int16 Flag)
	{		
		// The reward request sends how the reward is claimed.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_SKYMONSTER_GAINREWARDS;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> GainSkyMonsterReward("
				+ entity + ", "+ Flag + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// Flag is written as a 16-bit value through Int16Serializer, unlike the one-byte flags in
		// the other requests. Changing it to Int8Serializer would change the message length.
		Int16Serializer.Append(_Invoker.OS, Flag);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："SkyMonsterNotice"
	/// 
	/// 描    述： 天界侍灵界面点开的时候调用
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort SkyMonsterNotice(Player entity)
	{		
		// The notice request carries no arguments.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_SKYMONSTER_NOTICE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> SkyMonsterNotice("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// The message ends after the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// SkyMonster end

	// Team begin
	/// <summary>
	/// Invoker函数："QuitGroup"
	/// 
	/// 描    述：离开组队
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// </summary>
	public static ushort QuitGroup(Player entity)
	{		
		// Leaving a group sends no team ID; the message is only the code and the entity ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_QUITGROUP;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> QuitGroup("
				+ entity + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		// Nothing follows the entity ID.
		_Invoker.OS.Append(entity.ID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："GetTeamList"
	/// 
	/// 描    述：获取组队房间信息
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="TypeList">队伍类型列表(客户端发空列表过来，服务端返回所有的信息，排好队伍类型)</param>
	/// </summary>
	public static ushort GetTeamList(Player entity,
			List<TeamTypeStruct> TypeList)
	{		
		// The team list query sends a list of team types with its own code.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_GETLIST;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> GetTeamList("
				+ entity + ", "+ TypeList + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The list overload of TeamTypeStructSerializer is used, so an empty list is still written
		// to the stream rather than skipped.
		TeamTypeStructSerializer.Append(_Invoker.OS, TypeList);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："CreateTeam"
	/// 
	/// 描    述：创建队伍
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Info">组队信息</param>
	/// <param name="Password">密码</param>
	/// </summary>
	public static ushort CreateTeam(Player entity, ChooseTeamStruct Info,
			String Password)
	{		
		// The create request carries a team description and a password string.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_CREATE;
		
		// The log masks the password with a fixed placeholder, while the actual Password value is
		// still written to the stream below.
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> CreateTeam("
				+ entity + ", "+ Info + ", "+ "***" + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The team description comes first, and the password string follows it directly.
		ChooseTeamStructSerializer.Append(_Invoker.OS, Info);
		// Password goes through StringSerializer as the final field.
		StringSerializer.Append(_Invoker.OS, Password);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："FastJoinTeam"
	/// 
	/// 描    述：快速加入队伍
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="TeamType">队伍类型</param>
	/// </summary>
	public static ushort FastJoinTeam(Player entity, TeamTypeStruct TeamType)
	{		
		// Fast join sends a single team type, not a list.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_FASTJOIN;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> FastJoinTeam("
				+ entity + ", "+ TeamType + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// This is the single-value overload of the serializer that GetTeamList uses with a list,
		// so only one struct's bytes are written.
		TeamTypeStructSerializer.Append(_Invoker.OS, TeamType);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："JoinTeam"
	/// 
	/// 描    述：加入队伍
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Info">加入队伍信息</param>
	/// </summary>
	public static ushort JoinTeam(Player entity, JoinTeamStruct Info)
	{		
		// The join request sends one JoinTeamStruct, whose fields define which team is joined.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_JOIN;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> JoinTeam("
				+ entity + ", "+ Info + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The whole join payload comes from JoinTeamStructSerializer; nothing else follows the
		// entity ID.
		JoinTeamStructSerializer.Append(_Invoker.OS, Info);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："TeamInvite"
	/// 
	/// 描    述：队伍邀请
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="PlayerID">玩家id</param>
	/// <param name="Arena">竞技场类型  3：3V3竞技场   5：5V5竞技场</param>
	/// <param name="Type">对战类型</param>
	/// </summary>
	public static ushort TeamInvite(Player entity, long PlayerID, sbyte Arena,
			sbyte Type)
	{		
		// The invite carries the target player, the arena size and the battle type.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_INVITE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> TeamInvite("
				+ entity + ", "+ PlayerID + ", "+ Arena + ", "+ Type + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The 64-bit player ID comes first, then two sbytes in the order Arena, then Type.
		Int64Serializer.Append(_Invoker.OS, PlayerID);
		// Arena is expected to be 3 or 5 for the 3V3 or 5V5 arenas, but no check happens here.
		Int8Serializer.Append(_Invoker.OS, Arena);
		Int8Serializer.Append(_Invoker.OS, Type);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："AgreeTeam"
	/// 
	/// 描    述：是否能直接进入队伍（如果加密房间，需要设置Type=1，把密码发过来）
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="Type">0：不验证密码 1：验证密码</param>
	/// <param name="InviterID">邀请者ID</param>
	/// <param name="IsAgree">是否同意</param>
	/// </summary>
	public static ushort AgreeTeam(Player entity, sbyte Type, long InviterID,
			sbyte IsAgree)
	{		
		// The agree request carries the password mode, the inviter and the answer.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_AGREE;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> AgreeTeam("
				+ entity + ", "+ Type + ", "+ InviterID + ", "+ IsAgree + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The order is Type, then InviterID, then IsAgree. This differs from AgreeGroup, where the
		// ID comes first, so the two layouts are not interchangeable.
		Int8Serializer.Append(_Invoker.OS, Type);
		Int64Serializer.Append(_Invoker.OS, InviterID);
		// IsAgree is the final one-byte field.
		Int8Serializer.Append(_Invoker.OS, IsAgree);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："ChangeLeader"
	/// 
	/// 描    述：（队长）转换队长
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="PlayerID">玩家ID</param>
	/// </summary>
	public static ushort ChangeLeader(Player entity, long PlayerID)
	{		
		// Handing over leadership sends only the new leader's player ID.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_CHANGELEADER;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> ChangeLeader("
				+ entity + ", "+ PlayerID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The 64-bit player ID is the only field after the entity ID.
		Int64Serializer.Append(_Invoker.OS, PlayerID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	
	/// <summary>
	/// Invoker函数："KickMember"
	/// 
	/// 描    述：（队长）踢人
	/// 网络阶段：服务端接收
	/// <param name="entity">entity</param>
	/// <param name="PlayerID">玩家ID</param>
	/// </summary>
	public static ushort KickMember(Player entity, long PlayerID)
	{		
		// Kicking a member sends the same bytes as ChangeLeader after the code; the code alone
		// tells the server which action is meant.
		ushort _Ret = (ushort)CS_ALL_MESSAGE.CS_CELL_TEAM_KICKMEMBER;
		
		if(ViDebuger.LogLevel == ViLogLevel.Net)
			ViDebuger.Note("Invoker >> KickMember("
				+ entity + ", "+ PlayerID + ")");
		
		GameConnect _Conn = GameApplication.Instance.CellConn;
		ViRPCInvoker _Invoker = _Conn.RPC;
		
		if(_Conn.ACK.Has(_Ret))
		{
			ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
			return (UInt16)0;
		}
		
		_Invoker.ResetSendStream();	
		_Invoker.OS.Append(_Ret);
		_Invoker.OS.Append(entity.ID);
		// The 64-bit ID of the player being kicked is the only field after the entity ID.
		Int64Serializer.Append(_Invoker.OS, PlayerID);
		
		_Conn.SendMessage(NetMessageType.RELIABLE);
		
		return _Ret;
	}
	// Team end
}
