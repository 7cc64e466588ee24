using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PlayerClientCellInvoker
{
    public static ushort AddHeroEnchantExp(Player entity , int HeroID , sbyte Slot , List<ConsumeItems> ItemList)
    {
        ushort _MessageID = 61;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> AddHeroEnchantExp(" + entity + ", " + HeroID + ", " + Slot + ", " + ItemList + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  HeroID);
        Int8Serializer.Append(invoker.OS,  Slot);
        ConsumeItemsSerializer.Append(invoker.OS,  ItemList);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort HeroEnchantLevelUp(Player entity , int HeroID , sbyte Slot)
    {
        ushort _MessageID = 62;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> HeroEnchantLevelUp(" + entity + ", " + HeroID + ", " + Slot + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  HeroID);
        Int8Serializer.Append(invoker.OS,  Slot);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort HeroStarUpWing(Player entity , int HeroID)
    {
        ushort _MessageID = 63;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> HeroStarUpWing(" + entity + ", " + HeroID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  HeroID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort HeroLevelUpWing(Player entity , int HeroID)
    {
        ushort _MessageID = 64;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> HeroLevelUpWing(" + entity + ", " + HeroID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  HeroID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort HeroMountWing(Player entity , int HeroID , sbyte Type)
    {
        ushort _MessageID = 65;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> HeroMountWing(" + entity + ", " + HeroID + ", " + Type + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  HeroID);
        Int8Serializer.Append(invoker.OS,  Type);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort DealMail(Player entity , byte Type , List<Int64> MailList)
    {
        ushort _MessageID = 80;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> DealMail(" + entity + ", " + Type + ", " + MailList + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt8Serializer.Append(invoker.OS,  Type);
        Int64Serializer.Append(invoker.OS,  MailList);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort GainTrialDamageReward(Player entity , uint Type , int Index)
    {
        ushort _MessageID = 81;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> GainTrialDamageReward(" + entity + ", " + Type + ", " + Index + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  Type);
        Int32Serializer.Append(invoker.OS,  Index);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FinishMovie(Player entity , uint MovieID)
    {
        ushort _MessageID = 82;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FinishMovie(" + entity + ", " + MovieID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  MovieID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FinishLookTask(Player entity , int TaskID)
    {
        ushort _MessageID = 83;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FinishLookTask(" + entity + ", " + TaskID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  TaskID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort BuyEliteCount(Player entity , uint ChapterID)
    {
        ushort _MessageID = 84;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> BuyEliteCount(" + entity + ", " + ChapterID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  ChapterID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort GainChapterReward(Player entity , uint ChapterID , sbyte IsElite)
    {
        ushort _MessageID = 85;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> GainChapterReward(" + entity + ", " + ChapterID + ", " + IsElite + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  ChapterID);
        Int8Serializer.Append(invoker.OS,  IsElite);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort SelectPvpTargets(Player entity)
    {
        ushort _MessageID = 86;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> SelectPvpTargets(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort BuyPvpCount(Player entity)
    {
        ushort _MessageID = 87;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> BuyPvpCount(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort ArenaReward(Player entity , sbyte Type , sbyte Idx)
    {
        ushort _MessageID = 88;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> ArenaReward(" + entity + ", " + Type + ", " + Idx + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  Type);
        Int8Serializer.Append(invoker.OS,  Idx);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort InviteDuel(Player entity , Int64 Target)
    {
        ushort _MessageID = 89;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> InviteDuel(" + entity + ", " + Target + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int64Serializer.Append(invoker.OS,  Target);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort AgreeDuel(Player entity)
    {
        ushort _MessageID = 90;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> AgreeDuel(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort DuelReady(Player entity , sbyte Type , BattleForm FormInfo)
    {
        ushort _MessageID = 91;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> DuelReady(" + entity + ", " + Type + ", " + FormInfo + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  Type);
        BattleFormSerializer.Append(invoker.OS,  FormInfo);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort CancelDuel(Player entity , sbyte Type)
    {
        ushort _MessageID = 92;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> CancelDuel(" + entity + ", " + Type + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  Type);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort RefreshShop(Player entity , sbyte ShopType)
    {
        ushort _MessageID = 93;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> RefreshShop(" + entity + ", " + ShopType + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  ShopType);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort BuyShopItem(Player entity , sbyte ShopType , int SlotId)
    {
        ushort _MessageID = 94;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> BuyShopItem(" + entity + ", " + ShopType + ", " + SlotId + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  ShopType);
        Int32Serializer.Append(invoker.OS,  SlotId);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort BuyActiveShop(Player entity)
    {
        ushort _MessageID = 95;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> BuyActiveShop(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort Get7DaysLoginReward(Player entity)
    {
        ushort _MessageID = 96;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> Get7DaysLoginReward(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort ActiveBlood(Player entity , List<uint> BloodIDList)
    {
        ushort _MessageID = 97;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> ActiveBlood(" + entity + ", " + BloodIDList + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  BloodIDList);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort DigTreasure(Player entity , short Index)
    {
        ushort _MessageID = 98;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> DigTreasure(" + entity + ", " + Index + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int16Serializer.Append(invoker.OS,  Index);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort OpenTreasureBox(Player entity , Int32 BoxID)
    {
        ushort _MessageID = 99;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> OpenTreasureBox(" + entity + ", " + BoxID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  BoxID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort GainLastTreasureReward(Player entity , short Event)
    {
        ushort _MessageID = 100;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> GainLastTreasureReward(" + entity + ", " + Event + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int16Serializer.Append(invoker.OS,  Event);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort TreasureGetFriendBoxList(Player entity)
    {
        ushort _MessageID = 101;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> TreasureGetFriendBoxList(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort TreasureGetFriendBoxReward(Player entity , int BoxID)
    {
        ushort _MessageID = 102;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> TreasureGetFriendBoxReward(" + entity + ", " + BoxID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int32Serializer.Append(invoker.OS,  BoxID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort ClearTreasureCD(Player entity)
    {
        ushort _MessageID = 103;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> ClearTreasureCD(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort UpdatePlayerName(Player entity , string NewName)
    {
        ushort _MessageID = 104;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> UpdatePlayerName(" + entity + ", " + NewName + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        StringSerializer.Append(invoker.OS,  NewName);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort PlayerLevelNodeUP(Player entity)
    {
        ushort _MessageID = 105;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> PlayerLevelNodeUP(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendAddFriendApply(Player entity , string TargetPlayerName)
    {
        ushort _MessageID = 260;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendAddFriendApply(" + entity + ", " + TargetPlayerName + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        StringSerializer.Append(invoker.OS,  TargetPlayerName);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendDelFriend(Player entity , UInt64 TargetPlayerID)
    {
        ushort _MessageID = 261;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendDelFriend(" + entity + ", " + TargetPlayerID + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt64Serializer.Append(invoker.OS,  TargetPlayerID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendApply(Player entity , List<UInt64> PlayerList)
    {
        ushort _MessageID = 262;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendApply(" + entity + ", " + PlayerList + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt64Serializer.Append(invoker.OS,  PlayerList);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendProcessApply(Player entity , List<FriendProcessProperty> ProcessAppliyList)
    {
        ushort _MessageID = 263;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendProcessApply(" + entity + ", " + ProcessAppliyList + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        FriendProcessPropertySerializer.Append(invoker.OS,  ProcessAppliyList);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendEnergy(Player entity , FriendProcessProperty ProcessEnergy)
    {
        ushort _MessageID = 264;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendEnergy(" + entity + ", " + ProcessEnergy + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        FriendProcessPropertySerializer.Append(invoker.OS,  ProcessEnergy);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendBlackList(Player entity , FriendProcessProperty ProcessBlack)
    {
        ushort _MessageID = 265;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendBlackList(" + entity + ", " + ProcessBlack + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        FriendProcessPropertySerializer.Append(invoker.OS,  ProcessBlack);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendFriendList(Player entity , sbyte Type)
    {
        ushort _MessageID = 266;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendFriendList(" + entity + ", " + Type + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        Int8Serializer.Append(invoker.OS,  Type);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FriendRefreshFriendInfo(Player entity)
    {
        ushort _MessageID = 267;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FriendRefreshFriendInfo(" + entity + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
    public static ushort FestivalGetReward(Player entity , uint TargetID , uint Step)
    {
        ushort _MessageID = 280;
        #if SYRIDEX_DEBUG
        if (ViDebuger.LogLevel == ViLogLevel.Info)
        {
            ViDebuger.Note("Invoker >> FestivalGetReward(" + entity + ", " + TargetID + ", " + Step + ")");
        }
        #endif
        var conn = GameApplication.Instance.CellConn;
        var invoker = conn.RPC;
        
        if (conn.ACK.Has(_MessageID))
        {
           ViDebuger.Note("Sorry, the Net is busy, please waiting for a moment!");
           return 0;
        }

        invoker.ResetSendStream();
        invoker.OS.Append(_MessageID);
        invoker.OS.Append(entity.ID);
        UInt32Serializer.Append(invoker.OS,  TargetID);
        UInt32Serializer.Append(invoker.OS,  Step);

        conn.SendMessage(NetMessageType.Cell);
        return _MessageID;
    }
}
