/*
 * Turns a list of text parameters into a binary command message for the cell server on behalf of
 * one Player. Each static method follows the same pipeline. It loads paramList into a fresh
 * ViStringIStream and reads that command's typed values in a fixed order. It returns false if any
 * read fails or input is left over. Otherwise it clears the player's shared entity.RPC.OS stream,
 * writes a fixed ushort header, the command number, entity.ID and the values in the order they
 * were read, then sends the stream through GameApplication.Instance.CellConn. Because every method
 * resets and refills the same per-entity stream, one build-and-send sequence must finish before
 * another starts writing to it.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player> {
    
    /// <summary>
    /// Reads one int32 and, on success, sends command 52 with that value after the entity ID.
    /// </summary>
    public static bool Cell_52_LevelUpServantStar(Player entity, List<string> paramList)
    {
        // A new input stream is built for each call, so no read position carries over from an
        // earlier command.
        ViStringIStream istream = new ViStringIStream();
        // The reads below consume this stream front to back, so the order of the reads fixes the
        // order in which the values must appear in paramList.
        istream.Init( paramList );
        int idx2195420;
        // A failed read returns false at once; nothing has been written to the send stream yet, so
        // earlier pending bytes there are left as they were.
        if ( !Int32Serializer.Read ( istream, out idx2195420 ) ) { return false; }
        // Rejects trailing input: if paramList holds more than this command consumes, RemainLength
        // stays above zero and the command is dropped rather than sent with the extra ignored.
        if ( istream.RemainLength != 0 ) { return false; }
        // The log text is built only at Debug level, so the string concatenation costs nothing
        // otherwise; entity is rendered through its own ToString.
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> LevelUpServantStar(" + entity + ", " + idx2195420+")" ); }
                // Reset has to come before the first Append; without it, bytes left from a
                // previous message would sit in front of this header and corrupt the frame.
                entity.RPC.ResetSendStream();
        // The same ushort value leads every message in this file, ahead of the command number; the
        // cast picks the ushort Append overload instead of the int one.
        entity.RPC.OS.Append ( (ushort)60035 );
        // Held in a ushort so the ushort Append overload writes it; the value matches the number
        // in the method name.
        ushort tmpSendCmdId = 52;
        entity.RPC.OS.Append ( tmpSendCmdId );
        // The entity ID follows the command number in every method here, before any command
        // arguments.
        entity.RPC.OS.Append ( entity.ID );
        // Values are appended in the same order and with the same serializer they were read with;
        // swapping two Append calls would change the wire layout without any error here.
        Int32Serializer.Append ( entity.RPC.OS, idx2195420 );
        // All commands in this file go to the cell connection taken from the application singleton
        // at call time, not to a connection stored on the entity.
        GameConnect conn = GameApplication.Instance.CellConn;
        // Sends whatever entity.RPC.OS holds at this moment, so every Append must be finished
        // before this call.
        conn.SendMessage (NetMessageType.OriginalMessage);
        // True only says the input parsed and SendMessage was called; nothing here waits for a
        // reply.
        return true;
    }
    /// <summary>
    /// Reads an int32 then an int16; the message carries command 53, the entity ID, the int32, then
    /// the int16.
    /// </summary>
    public static bool Cell_53_LevelUpHero(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx734747;
        if ( !Int32Serializer.Read ( istream, out idx734747 ) ) { return false; }
        short idx1430024;
        // The second value goes through Int16Serializer, so it has to fit the short range; whether
        // an out-of-range value fails the read is decided by that serializer.
        if ( !Int16Serializer.Read ( istream, out idx1430024 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> LevelUpHero(" + entity + ", " + idx734747+", " + idx1430024+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 53;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx734747 );
        // Written as a short to match the read above; the wire layout is ushort header, ushort 53,
        // ID, int32, int16.
        Int16Serializer.Append ( entity.RPC.OS, idx1430024 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 followed by a list of sbyte values and forwards both under command 54.
    /// </summary>
    public static bool Cell_54_ActiveHeroRankSlot(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx1871573;
        if ( !Int32Serializer.Read ( istream, out idx1871573 ) ) { return false; }
        List<sbyte> idx68810;
        // Uses the list overload of Int8Serializer; how many entries it takes from the stream is
        // decided by that serializer, and the RemainLength check below still applies afterward.
        if ( !Int8Serializer.Read ( istream, out idx68810 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> ActiveHeroRankSlot(" + entity + ", " + idx1871573+", " + idx68810+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 54;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx1871573 );
        // The list is written back with the same serializer that read it, so its encoding on the
        // wire mirrors the read.
        Int8Serializer.Append ( entity.RPC.OS, idx68810 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and an sbyte and sends them under command 55, in that order.
    /// </summary>
    public static bool Cell_55_HeroSpellLevelUp(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx1808566;
        if ( !Int32Serializer.Read ( istream, out idx1808566 ) ) { return false; }
        sbyte idx668373;
        if ( !Int8Serializer.Read ( istream, out idx668373 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroSpellLevelUp(" + entity + ", " + idx1808566+", " + idx668373+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 55;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx1808566 );
        Int8Serializer.Append ( entity.RPC.OS, idx668373 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes the same int32 and sbyte shape as command 55 but sends command number 56, so the two
    /// differ on the wire only in the command field.
    /// </summary>
    public static bool Cell_56_HeroSpellLevelUpMax(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx1694301;
        if ( !Int32Serializer.Read ( istream, out idx1694301 ) ) { return false; }
        sbyte idx408622;
        if ( !Int8Serializer.Read ( istream, out idx408622 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroSpellLevelUpMax(" + entity + ", " + idx1694301+", " + idx408622+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 56;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx1694301 );
        Int8Serializer.Append ( entity.RPC.OS, idx408622 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values; the only input check is that nothing remains, and the message ends right
    /// after the entity ID.
    /// </summary>
    public static bool Cell_57_BuySpellPoint(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        // With no reads before it, this check rejects any paramList that leaves data in the
        // stream, so extra arguments cause a false return instead of being ignored.
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> BuySpellPoint(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 57;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and an sbyte and forwards them under command 58.
    /// </summary>
    public static bool Cell_58_ActiveHeroFate(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx827228;
        if ( !Int32Serializer.Read ( istream, out idx827228 ) ) { return false; }
        sbyte idx56848;
        if ( !Int8Serializer.Read ( istream, out idx56848 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> ActiveHeroFate(" + entity + ", " + idx827228+", " + idx56848+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 58;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx827228 );
        Int8Serializer.Append ( entity.RPC.OS, idx56848 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and two sbytes; if the reads yield 1001, 2 and 3, the stream receives the
    /// header, 59, entity.ID, 1001, 2, 3 in that order.
    /// </summary>
    public static bool Cell_59_ExchangeHeroChip(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx1004116;
        if ( !Int32Serializer.Read ( istream, out idx1004116 ) ) { return false; }
        sbyte idx96557;
        if ( !Int8Serializer.Read ( istream, out idx96557 ) ) { return false; }
        sbyte idx1983756;
        // The second sbyte is read only after the first succeeds, so a list with just two values
        // fails here and returns false.
        if ( !Int8Serializer.Read ( istream, out idx1983756 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> ExchangeHeroChip(" + entity + ", " + idx1004116+", " + idx96557+", " + idx1983756+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 59;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx1004116 );
        Int8Serializer.Append ( entity.RPC.OS, idx96557 );
        Int8Serializer.Append ( entity.RPC.OS, idx1983756 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and an sbyte and sends them under command 60.
    /// </summary>
    public static bool Cell_60_OpenHeroEnchant(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx967834;
        if ( !Int32Serializer.Read ( istream, out idx967834 ) ) { return false; }
        sbyte idx1990203;
        if ( !Int8Serializer.Read ( istream, out idx1990203 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> OpenHeroEnchant(" + entity + ", " + idx967834+", " + idx1990203+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 60;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx967834 );
        Int8Serializer.Append ( entity.RPC.OS, idx1990203 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32, an sbyte and a list of ConsumeItems, the only command here that carries that
    /// type, and forwards all three under command 61.
    /// </summary>
    public static bool Cell_61_AddHeroEnchantExp(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx4673686;
        if ( !Int32Serializer.Read ( istream, out idx4673686 ) ) { return false; }
        sbyte idx3195209;
        if ( !Int8Serializer.Read ( istream, out idx3195209 ) ) { return false; }
        List<ConsumeItems> idx350707;
        // ConsumeItemsSerializer decides how the list is laid out in the stream; any failure while
        // reading it rejects the whole command.
        if ( !ConsumeItemsSerializer.Read ( istream, out idx350707 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> AddHeroEnchantExp(" + entity + ", " + idx4673686+", " + idx3195209+", " + idx350707+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 61;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx4673686 );
        Int8Serializer.Append ( entity.RPC.OS, idx3195209 );
        // The ConsumeItems list goes last on the wire, after the int32 and the sbyte, matching the
        // read order.
        ConsumeItemsSerializer.Append ( entity.RPC.OS, idx350707 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and an sbyte and forwards them under command 62.
    /// </summary>
    public static bool Cell_62_HeroEnchantLevelUp(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx1497661;
        if ( !Int32Serializer.Read ( istream, out idx1497661 ) ) { return false; }
        sbyte idx1204224;
        if ( !Int8Serializer.Read ( istream, out idx1204224 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroEnchantLevelUp(" + entity + ", " + idx1497661+", " + idx1204224+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 62;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx1497661 );
        Int8Serializer.Append ( entity.RPC.OS, idx1204224 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads a single int32 and sends it under command 63.
    /// </summary>
    public static bool Cell_63_HeroStarUpWing(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx4363040;
        if ( !Int32Serializer.Read ( istream, out idx4363040 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroStarUpWing(" + entity + ", " + idx4363040+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 63;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx4363040 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Same single-int32 shape as command 63 but with command number 64.
    /// </summary>
    public static bool Cell_64_HeroLevelUpWing(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx4657375;
        if ( !Int32Serializer.Read ( istream, out idx4657375 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroLevelUpWing(" + entity + ", " + idx4657375+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 64;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx4657375 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an int32 and an sbyte and forwards them under command 65.
    /// </summary>
    public static bool Cell_65_HeroMountWing(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx2045313;
        if ( !Int32Serializer.Read ( istream, out idx2045313 ) ) { return false; }
        sbyte idx204076;
        if ( !Int8Serializer.Read ( istream, out idx204076 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> HeroMountWing(" + entity + ", " + idx2045313+", " + idx204076+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 65;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx2045313 );
        Int8Serializer.Append ( entity.RPC.OS, idx204076 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Command numbers jump from 65 to 80 here; the value sent is whatever tmpSendCmdId holds, not
    /// its position in the file. Reads an unsigned byte then a list of long values.
    /// </summary>
    public static bool Cell_80_DealMail(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        byte idx4430008;
        // UInt8Serializer reads into a byte, so this first value is unsigned, unlike the sbyte
        // fields elsewhere in this file.
        if ( !UInt8Serializer.Read ( istream, out idx4430008 ) ) { return false; }
        List<long> idx2475970;
        // Uses the list overload of Int64Serializer; the number of longs taken is decided by that
        // serializer.
        if ( !Int64Serializer.Read ( istream, out idx2475970 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> DealMail(" + entity + ", " + idx4430008+", " + idx2475970+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 80;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        UInt8Serializer.Append ( entity.RPC.OS, idx4430008 );
        Int64Serializer.Append ( entity.RPC.OS, idx2475970 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads a uint32 then an int32 and sends both under command 81; the first field is unsigned
    /// and the second signed.
    /// </summary>
    public static bool Cell_81_GainTrialDamageReward(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        uint idx38459;
        if ( !UInt32Serializer.Read ( istream, out idx38459 ) ) { return false; }
        int idx1905429;
        if ( !Int32Serializer.Read ( istream, out idx1905429 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> GainTrialDamageReward(" + entity + ", " + idx38459+", " + idx1905429+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 81;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        UInt32Serializer.Append ( entity.RPC.OS, idx38459 );
        Int32Serializer.Append ( entity.RPC.OS, idx1905429 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one uint32 and sends it under command 82.
    /// </summary>
    public static bool Cell_82_FinishMovie(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        uint idx379837;
        if ( !UInt32Serializer.Read ( istream, out idx379837 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> FinishMovie(" + entity + ", " + idx379837+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 82;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        UInt32Serializer.Append ( entity.RPC.OS, idx379837 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one int32 and sends it under command 83.
    /// </summary>
    public static bool Cell_83_FinishLookTask(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        int idx4281870;
        if ( !Int32Serializer.Read ( istream, out idx4281870 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> FinishLookTask(" + entity + ", " + idx4281870+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 83;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int32Serializer.Append ( entity.RPC.OS, idx4281870 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one uint32 and sends it under command 84.
    /// </summary>
    public static bool Cell_84_BuyEliteCount(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        uint idx28571;
        if ( !UInt32Serializer.Read ( istream, out idx28571 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> BuyEliteCount(" + entity + ", " + idx28571+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 84;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        UInt32Serializer.Append ( entity.RPC.OS, idx28571 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads a uint32 then an sbyte and sends both under command 85.
    /// </summary>
    public static bool Cell_85_GainChapterReward(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        uint idx3939470;
        if ( !UInt32Serializer.Read ( istream, out idx3939470 ) ) { return false; }
        sbyte idx4092979;
        if ( !Int8Serializer.Read ( istream, out idx4092979 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> GainChapterReward(" + entity + ", " + idx3939470+", " + idx4092979+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 85;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        UInt32Serializer.Append ( entity.RPC.OS, idx3939470 );
        Int8Serializer.Append ( entity.RPC.OS, idx4092979 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values and sends only the header, command 86 and the entity ID.
    /// </summary>
    public static bool Cell_86_SelectPvpTargets(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> SelectPvpTargets(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 86;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values and sends only the header, command 87 and the entity ID.
    /// </summary>
    public static bool Cell_87_BuyPvpCount(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> BuyPvpCount(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 87;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads two sbytes and sends them in read order under command 88; no int32 field leads this
    /// message.
    /// </summary>
    public static bool Cell_88_ArenaReward(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        sbyte idx4151605;
        if ( !Int8Serializer.Read ( istream, out idx4151605 ) ) { return false; }
        sbyte idx2874482;
        if ( !Int8Serializer.Read ( istream, out idx2874482 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> ArenaReward(" + entity + ", " + idx4151605+", " + idx2874482+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 88;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int8Serializer.Append ( entity.RPC.OS, idx4151605 );
        Int8Serializer.Append ( entity.RPC.OS, idx2874482 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one 64-bit value and sends it under command 89; it is the only single-long argument in
    /// this file.
    /// </summary>
    public static bool Cell_89_InviteDuel(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        long idx4903701;
        if ( !Int64Serializer.Read ( istream, out idx4903701 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> InviteDuel(" + entity + ", " + idx4903701+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 89;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int64Serializer.Append ( entity.RPC.OS, idx4903701 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values and sends only the header, command 90 and the entity ID.
    /// </summary>
    public static bool Cell_90_AgreeDuel(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> AgreeDuel(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 90;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an sbyte then a BattleForm, the only command here that carries that type, and forwards
    /// both under command 91.
    /// </summary>
    public static bool Cell_91_DuelReady(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        sbyte idx1518974;
        if ( !Int8Serializer.Read ( istream, out idx1518974 ) ) { return false; }
        BattleForm idx2585535;
        idx2585535 = default(BattleForm);
        // BattleFormSerializer fills the out value; if it fails, the method returns false before
        // the send stream is touched.
        if ( !BattleFormSerializer.Read ( istream, out idx2585535 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> DuelReady(" + entity + ", " + idx1518974+", " + idx2585535+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 91;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int8Serializer.Append ( entity.RPC.OS, idx1518974 );
        // The BattleForm is written with the same serializer that read it, after the sbyte, so
        // both sides must agree on its layout.
        BattleFormSerializer.Append ( entity.RPC.OS, idx2585535 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one sbyte and sends it under command 92.
    /// </summary>
    public static bool Cell_92_CancelDuel(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        sbyte idx3129273;
        if ( !Int8Serializer.Read ( istream, out idx3129273 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> CancelDuel(" + entity + ", " + idx3129273+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 92;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int8Serializer.Append ( entity.RPC.OS, idx3129273 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads one sbyte and sends it under command 93.
    /// </summary>
    public static bool Cell_93_RefreshShop(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        sbyte idx769905;
        if ( !Int8Serializer.Read ( istream, out idx769905 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> RefreshShop(" + entity + ", " + idx769905+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 93;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int8Serializer.Append ( entity.RPC.OS, idx769905 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Reads an sbyte first and an int32 second, the reverse of the int32-first order most commands
    /// here use, and writes them in that same order under command 94.
    /// </summary>
    public static bool Cell_94_BuyShopItem(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        sbyte idx2253508;
        if ( !Int8Serializer.Read ( istream, out idx2253508 ) ) { return false; }
        int idx1365247;
        if ( !Int32Serializer.Read ( istream, out idx1365247 ) ) { return false; }
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> BuyShopItem(" + entity + ", " + idx2253508+", " + idx1365247+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 94;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        Int8Serializer.Append ( entity.RPC.OS, idx2253508 );
        // The int32 follows the sbyte on the wire; putting it first, as in most other commands,
        // would misalign the message.
        Int32Serializer.Append ( entity.RPC.OS, idx1365247 );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values and sends only the header, command 95 and the entity ID.
    /// </summary>
    public static bool Cell_95_BuyActiveShop(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> BuyActiveShop(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 95;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        return true;
    }
    /// <summary>
    /// Takes no values and sends only the header, command 96 and the entity ID; like the other
    /// empty commands, any leftover input rejects it.
    /// </summary>
    public static bool Cell_96_Get7DaysLoginReward(Player entity, List<string> paramList)
    {
        ViStringIStream istream = new ViStringIStream();
        istream.Init( paramList );
        if ( istream.RemainLength != 0 ) { return false; }
        if (ViDebuger.LogLevel == ViLogLevel.Debug ) { ViDebuger.Note ("GM >> Get7DaysLoginReward(" + entity+")" ); }
                entity.RPC.ResetSendStream();
        entity.RPC.OS.Append ( (ushort)60035 );
        ushort tmpSendCmdId = 96;
        entity.RPC.OS.Append ( tmpSendCmdId );
        entity.RPC.OS.Append ( entity.ID );
        GameConnect conn = GameApplication.Instance.CellConn;
        conn.SendMessage (NetMessageType.OriginalMessage);
        // Returns true once the message has been handed to the cell connection; the caller
        // receives no other result from this method.
        return true;
    }
}
