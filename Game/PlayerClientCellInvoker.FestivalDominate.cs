/*
 * Serializes client requests and sends them to the cell connection. Every static method here
 * follows one sequence. It logs its arguments when the log level is MSG, then reads
 * GameApplication.Instance.CellConn and that connection's RPC invoker. If the connection's ACK set
 * already holds the method's invoke ID, it refuses the request. Otherwise it resets the invoker's
 * send stream, appends the invoke ID, the player's ID and the arguments in parameter order, and
 * sends the stream as an ACK message. Every method writes into the same invoker stream, which is
 * why each one resets it first and sends before returning. Each method returns its own nonzero
 * invoke ID on send and 0 on refusal.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Player Client Cell Invoker
/// </summary>
public partial class PlayerClientCellInvoker
{
    /// <summary>
    /// Request 281. After the header it writes Byte Type through UInt8Serializer, UInt32 TargetID
    /// and SByte Step through Int8Serializer. For example, a call with Type 1, TargetID 5000 and
    /// Step 2 writes 281, entity.ID, 1, 5000, 2 and returns 281. If 281 is still in the ACK set,
    /// nothing is written and it returns 0.
    /// </summary>
    public static UInt16 FestivalGetDailyMainTaskReward( Player entity,Byte Type,UInt32 TargetID,SByte Step )
    {
		// This constant is both the first field of the message and the key for the busy check. If
		// another method used the same value, a pending request from either one would block the
		// other.
		const UInt16 _InvokeID = 281;
		
		// The check is for exactly MSG, so the concatenation below only runs at that level.
		// Arguments appear through their ToString.
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FestivalGetDailyMainTaskReward(" + entity + ", " + Type + ", " + TargetID + ", " + Step + ")"); 
		}
		
        // The connection is read on every call, not cached, so each request uses whatever CellConn
        // is current at that moment.
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        // This is the busy guard. While this invoke ID is in the connection's ACK set, the same
        // request is not sent again. Only this method's ID is checked, so other requests can still
        // go out.
        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            // 0 means nothing was written or sent. Callers can tell it apart from success because
            // every invoke ID in this class is nonzero.
            return 0;
        }

        // The reset must come before the first Append. The invoker's stream is shared by every
        // method here, so this request's message has to start from it.
        m_Invoker.ResetSendStream();

        // Every request here starts with the same header: the invoke ID, then the sending entity's
        // ID. Only the body that follows differs.
        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        UInt8Serializer.Append(m_Invoker.OS, Type);
// Each argument is appended in parameter order with the serializer matching its declared type.
// Swapping two lines or a serializer changes the message layout.
UInt32Serializer.Append(m_Invoker.OS, TargetID);
Int8Serializer.Append(m_Invoker.OS, Step);
        // This sends everything appended since the reset as an ACK-type message.
        m_Connect.SendMessage(NetMessageType.ACK);

        // The ID is returned only after SendMessage, so a nonzero result means the send call was
        // made.
        return _InvokeID;
    }

    /// <summary>
    /// Request 282. After the header it writes Step as a UInt32. Request 281 sends a signed SByte
    /// Step, so the same argument name carries a different type and range in the two requests.
    /// </summary>
    public static UInt16 FestivalGetTimeReward( Player entity,UInt32 Step )
    {
		const UInt16 _InvokeID = 282;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FestivalGetTimeReward(" + entity + ", " + Step + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(m_Invoker.OS, Step);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 283. After the header it writes TargetID as a signed Int32, unlike the UInt32
    /// TargetID of request 281. A negative value is written as it is, because nothing checks the
    /// range before sending.
    /// </summary>
    public static UInt16 FestivalSelfGetReward( Player entity,Int32 TargetID )
    {
		const UInt16 _InvokeID = 283;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FestivalSelfGetReward(" + entity + ", " + TargetID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TargetID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 284. After the header it writes Day as an SByte, so only values from -128 to 127
    /// fit. For example, Day 2 gives the message 284, entity.ID, 2.
    /// </summary>
    public static UInt16 FestivalGetSecondDayReward( Player entity,SByte Day )
    {
		const UInt16 _InvokeID = 284;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FestivalGetSecondDayReward(" + entity + ", " + Day + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Day);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 285. After the header it writes Type and then Idx, both SByte through
    /// Int8Serializer. Both parameters have the same type, so a call site that swaps them still
    /// compiles.
    /// </summary>
    public static UInt16 FestivalActiveReward( Player entity,SByte Type,SByte Idx )
    {
		const UInt16 _InvokeID = 285;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FestivalActiveReward(" + entity + ", " + Type + ", " + Idx + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Type);
Int8Serializer.Append(m_Invoker.OS, Idx);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 286. After the header it writes Type as a UInt32. It goes through the same cell
    /// connection and busy guard as the other requests, under its own ID.
    /// </summary>
    public static UInt16 BankExchange( Player entity,UInt32 Type )
    {
		const UInt16 _InvokeID = 286;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> BankExchange(" + entity + ", " + Type + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(m_Invoker.OS, Type);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 287. After the header it writes TaskID as an Int32. A repeated call while 287 is in
    /// the ACK set logs the busy note and returns 0 without touching the stream.
    /// </summary>
    public static UInt16 GainOpenFunctionReward( Player entity,Int32 TaskID )
    {
		const UInt16 _InvokeID = 287;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> GainOpenFunctionReward(" + entity + ", " + TaskID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TaskID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 288. After the header it writes GiftCard through StringSerializer. At MSG log level
    /// the card text is also written into the log line.
    /// </summary>
    public static UInt16 CheckGiftCard( Player entity,String GiftCard )
    {
		const UInt16 _InvokeID = 288;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> CheckGiftCard(" + entity + ", " + GiftCard + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        StringSerializer.Append(m_Invoker.OS, GiftCard);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 289. After the header it writes TargetID as UInt64, Channel as SByte and Content as
    /// a string, in that order. Only one 289 goes out while 289 is in the ACK set, so a second
    /// message sent quickly returns 0.
    /// </summary>
    public static UInt16 ReqChat( Player entity,UInt64 TargetID,SByte Channel,String Content )
    {
		const UInt16 _InvokeID = 289;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> ReqChat(" + entity + ", " + TargetID + ", " + Channel + ", " + Content + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        UInt64Serializer.Append(m_Invoker.OS, TargetID);
Int8Serializer.Append(m_Invoker.OS, Channel);
// The string is the last field, after the fixed-size TargetID and Channel.
StringSerializer.Append(m_Invoker.OS, Content);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 300. After the header it writes Type as an SByte, then Begin and Count as Int16, so
    /// Begin and Count range from -32768 to 32767. For example, Type 1, Begin 0, Count 20 is
    /// written as 300, entity.ID, 1, 0, 20.
    /// </summary>
    public static UInt16 ReqRankInfo( Player entity,SByte Type,Int16 Begin,Int16 Count )
    {
		const UInt16 _InvokeID = 300;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> ReqRankInfo(" + entity + ", " + Type + ", " + Begin + ", " + Count + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Type);
Int16Serializer.Append(m_Invoker.OS, Begin);
Int16Serializer.Append(m_Invoker.OS, Count);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 301 has the same layout as ReqRankInfo but without Begin: Type as SByte, then Count
    /// as Int16. Its ID differs from 300, so a pending ReqRankInfo does not block it.
    /// </summary>
    public static UInt16 ReqNearSelfRank( Player entity,SByte Type,Int16 Count )
    {
		const UInt16 _InvokeID = 301;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> ReqNearSelfRank(" + entity + ", " + Type + ", " + Count + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Type);
Int16Serializer.Append(m_Invoker.OS, Count);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 303. After the header it writes Flag as an SByte and nothing else.
    /// </summary>
    public static UInt16 BuyTowerBuff( Player entity,SByte Flag )
    {
		const UInt16 _InvokeID = 303;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> BuyTowerBuff(" + entity + ", " + Flag + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Flag);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 304. After the header it writes the whole BattleForm through BattleFormSerializer,
    /// then ScoreBuffType as an Int16.
    /// </summary>
    public static UInt16 StartTower( Player entity,BattleForm FormInfo,Int16 ScoreBuffType )
    {
		const UInt16 _InvokeID = 304;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			// FormInfo appears in the log as whatever BattleForm's ToString returns.
			ViDebuger.Note("Invoker >> StartTower(" + entity + ", " + FormInfo + ", " + ScoreBuffType + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        // The form is written before ScoreBuffType. Moving the Int16 ahead of it changes where the
        // form's data starts in the message.
        BattleFormSerializer.Append(m_Invoker.OS, FormInfo);
Int16Serializer.Append(m_Invoker.OS, ScoreBuffType);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 305. After the header it writes Flag as an SByte. This is the same layout as
    /// BuyTowerBuff, but under its own ID, so the two requests do not block each other.
    /// </summary>
    public static UInt16 TowerRelive( Player entity,SByte Flag )
    {
		const UInt16 _InvokeID = 305;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> TowerRelive(" + entity + ", " + Flag + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Flag);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 306. After the header it writes StarBuffFlag as an SByte.
    /// </summary>
    public static UInt16 TowerNextFloor( Player entity,SByte StarBuffFlag )
    {
		const UInt16 _InvokeID = 306;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> TowerNextFloor(" + entity + ", " + StarBuffFlag + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, StarBuffFlag);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 307 carries only the header, the invoke ID and entity.ID, because the method takes
    /// no argument besides the player.
    /// </summary>
    public static UInt16 FinishTower( Player entity)
    {
		const UInt16 _InvokeID = 307;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FinishTower(" + entity + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 310 is header only, like FinishTower, and its log line shows just the entity.
    /// </summary>
    public static UInt16 GetGlobalLevelInfo( Player entity)
    {
		const UInt16 _InvokeID = 310;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> GetGlobalLevelInfo(" + entity + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 311. After the header it writes ID as an SByte. This ID is a body field and is
    /// separate from both the invoke ID and entity.ID written before it.
    /// </summary>
    public static UInt16 GainGlobalLevelReward( Player entity,SByte ID )
    {
		const UInt16 _InvokeID = 311;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> GainGlobalLevelReward(" + entity + ", " + ID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, ID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 312. After the header it writes NONE as an Int64 through Int64Serializer, whatever
    /// value the caller passes.
    /// </summary>
    public static UInt16 FesttivalEightDay( Player entity,Int64 NONE )
    {
		const UInt16 _InvokeID = 312;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FesttivalEightDay(" + entity + ", " + NONE + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int64Serializer.Append(m_Invoker.OS, NONE);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 313 has the same body layout as FestivalSelfGetReward, TargetID as an Int32, under a
    /// different invoke ID.
    /// </summary>
    public static UInt16 FesttivalEightDayReward( Player entity,Int32 TargetID )
    {
		const UInt16 _InvokeID = 313;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FesttivalEightDayReward(" + entity + ", " + TargetID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TargetID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 314. After the header it writes Idx as an SByte.
    /// </summary>
    public static UInt16 FesttivalEightDayChestReward( Player entity,SByte Idx )
    {
		const UInt16 _InvokeID = 314;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FesttivalEightDayChestReward(" + entity + ", " + Idx + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Idx);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 315 has the same body layout as FestivalGetSecondDayReward, Day as an SByte, but
    /// sent under ID 315.
    /// </summary>
    public static UInt16 FesttivalEightDayShop( Player entity,SByte Day )
    {
		const UInt16 _InvokeID = 315;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> FesttivalEightDayShop(" + entity + ", " + Day + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Day);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 320. After the header it writes SlotType and then CountType, each an SByte.
    /// </summary>
    public static UInt16 DominateEquipStrength( Player entity,SByte SlotType,SByte CountType )
    {
		const UInt16 _InvokeID = 320;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateEquipStrength(" + entity + ", " + SlotType + ", " + CountType + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, SlotType);
Int8Serializer.Append(m_Invoker.OS, CountType);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 321. After the header it writes SlotType as an SByte.
    /// </summary>
    public static UInt16 DominateEquipStrengthBreak( Player entity,SByte SlotType )
    {
		const UInt16 _InvokeID = 321;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateEquipStrengthBreak(" + entity + ", " + SlotType + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, SlotType);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 322. After the header it writes SlotType and then Type, both SByte.
    /// </summary>
    public static UInt16 DominateEquipStar( Player entity,SByte SlotType,SByte Type )
    {
		const UInt16 _InvokeID = 322;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateEquipStar(" + entity + ", " + SlotType + ", " + Type + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, SlotType);
Int8Serializer.Append(m_Invoker.OS, Type);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 323 has the same body as DominateEquipStrength, SlotType then CountType, and only
    /// the invoke ID tells the two apart.
    /// </summary>
    public static UInt16 DominateEquipUpgrade( Player entity,SByte SlotType,SByte CountType )
    {
		const UInt16 _InvokeID = 323;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateEquipUpgrade(" + entity + ", " + SlotType + ", " + CountType + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, SlotType);
Int8Serializer.Append(m_Invoker.OS, CountType);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 324. After the header it writes Type as an SByte.
    /// </summary>
    public static UInt16 DominateActive( Player entity,SByte Type )
    {
		const UInt16 _InvokeID = 324;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateActive(" + entity + ", " + Type + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Type);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 325. After the header it passes TypeList whole to the list overload of
    /// Int8Serializer.Append.
    /// </summary>
    public static UInt16 DominateEquipUnlock( Player entity,List<SByte> TypeList )
    {
		const UInt16 _InvokeID = 325;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			// Concatenating a List<SByte> uses List.ToString, so the log shows the list's type
			// name and not its elements.
			ViDebuger.Note("Invoker >> DominateEquipUnlock(" + entity + ", " + TypeList + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        // This uses the overload that takes a List<SByte>, not a single value, so the whole list
        // is written in one call.
        Int8Serializer.Append(m_Invoker.OS, TypeList);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 326 has no body after the header.
    /// </summary>
    public static UInt16 GodBlesslevelUp( Player entity)
    {
		const UInt16 _InvokeID = 326;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> GodBlesslevelUp(" + entity + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 330. After the header it writes TempalteID as an Int32.
    /// </summary>
    public static UInt16 DominateLingQiActive( Player entity,Int32 TempalteID )
    {
		const UInt16 _InvokeID = 330;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateLingQiActive(" + entity + ", " + TempalteID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TempalteID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 331. After the header it writes TempalteID as an Int32, then CountType as an SByte.
    /// </summary>
    public static UInt16 DominateLingQiLevelUp( Player entity,Int32 TempalteID,SByte CountType )
    {
		const UInt16 _InvokeID = 331;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateLingQiLevelUp(" + entity + ", " + TempalteID + ", " + CountType + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TempalteID);
Int8Serializer.Append(m_Invoker.OS, CountType);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 332. After the header it writes TempalteID as an Int32, then Type as an SByte. This
    /// is the same layout as request 334.
    /// </summary>
    public static UInt16 DominateBeastLevelUp( Player entity,Int32 TempalteID,SByte Type )
    {
		const UInt16 _InvokeID = 332;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateBeastLevelUp(" + entity + ", " + TempalteID + ", " + Type + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TempalteID);
Int8Serializer.Append(m_Invoker.OS, Type);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 333. After the header it writes TempalteID as an Int32.
    /// </summary>
    public static UInt16 DominateBeastStarUp( Player entity,Int32 TempalteID )
    {
		const UInt16 _InvokeID = 333;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateBeastStarUp(" + entity + ", " + TempalteID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TempalteID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 334 has a body identical to DominateBeastLevelUp, TempalteID then Type, and only the
    /// invoke ID 334 distinguishes it.
    /// </summary>
    public static UInt16 DominateBeastMount( Player entity,Int32 TempalteID,SByte Type )
    {
		const UInt16 _InvokeID = 334;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateBeastMount(" + entity + ", " + TempalteID + ", " + Type + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, TempalteID);
Int8Serializer.Append(m_Invoker.OS, Type);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 335. After the header it writes FightList through the list overload of
    /// Int32Serializer.Append. As with TypeList, the log shows the list's type name, not its
    /// values.
    /// </summary>
    public static UInt16 DominateBeastFight( Player entity,List<Int32> FightList )
    {
		const UInt16 _InvokeID = 335;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateBeastFight(" + entity + ", " + FightList + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        // The whole List<Int32> goes in a single call, right after the header.
        Int32Serializer.Append(m_Invoker.OS, FightList);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 336. After the header it writes ID as an Int32, then StonePutOnList through the list
    /// overload of DominateStonePutOnInfoSerializer.Append.
    /// </summary>
    public static UInt16 DominateStonePutOnEquip( Player entity,Int32 ID,List<DominateStonePutOnInfo> StonePutOnList )
    {
		const UInt16 _InvokeID = 336;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateStonePutOnEquip(" + entity + ", " + ID + ", " + StonePutOnList + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, ID);
// The list comes after the Int32 ID, so the ID sits at a fixed position right after the header.
DominateStonePutOnInfoSerializer.Append(m_Invoker.OS, StonePutOnList);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 337 has the same body as DominateStonePutOnEquip, ID then StonePutOnList, under ID
    /// 337.
    /// </summary>
    public static UInt16 DominateStonePutOnBeast( Player entity,Int32 ID,List<DominateStonePutOnInfo> StonePutOnList )
    {
		const UInt16 _InvokeID = 337;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateStonePutOnBeast(" + entity + ", " + ID + ", " + StonePutOnList + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int32Serializer.Append(m_Invoker.OS, ID);
DominateStonePutOnInfoSerializer.Append(m_Invoker.OS, StonePutOnList);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }

    /// <summary>
    /// Request 338. After the header it writes Type as an SByte, then ID as an Int32. Here Type
    /// comes before ID, the reverse of the put-on requests where ID leads.
    /// </summary>
    public static UInt16 DominateStonePutOff( Player entity,SByte Type,Int32 ID )
    {
		const UInt16 _InvokeID = 338;
		
		if ( ViDebuger.LogLevel == ViLogLevel.MSG )
		{ 
			ViDebuger.Note("Invoker >> DominateStonePutOff(" + entity + ", " + Type + ", " + ID + ")"); 
		}
		
        GameConnect m_Connect = GameApplication.Instance.CellConn;
        ViRPCInvoker m_Invoker = m_Connect.RPC;

        if (m_Connect.ACK.Has(_InvokeID))
        {
            ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");

            return 0;
        }

        m_Invoker.ResetSendStream();

        m_Invoker.OS.Append(_InvokeID);
        m_Invoker.OS.Append(entity.ID);
        Int8Serializer.Append(m_Invoker.OS, Type);
Int32Serializer.Append(m_Invoker.OS, ID);
        m_Connect.SendMessage(NetMessageType.ACK);

        return _InvokeID;
    }
}
