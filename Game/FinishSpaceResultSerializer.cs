/*
 * Serializes the results of finishing a space through three nested serializers. FinishSpaceResult
 * writes its scalars, then whatever RewardPropertySerializer writes for Rewards, then
 * HeroBattleResult through HeroBattleRecordSerializer. ArenaFinishSpaceResult embeds that whole
 * block first, followed by four ranks and a ConsumeItems value. Writing and reading recurse
 * through the same chain, so each Read overload must take fields in the order its Append wrote
 * them. Otherwise a nested value is read from the middle of another one.
 */
using System.Collections.Generic;

/// <summary>
/// Per-hero record, written as one UInt64 followed by three UInt32 values.
/// </summary>
public static class HeroBattleRecordSerializer
{
    public static void Append(ViOStream OS, HeroBattleRecord value)
    {
        UInt64Serializer.Append(OS, value.HeroIndex);
        UInt32Serializer.Append(OS, value.Damage);
        UInt32Serializer.Append(OS, value.Hurt);
        UInt32Serializer.Append(OS, value.Cure);
    }
    
    public static void Append(ViOStream OS, List<HeroBattleRecord> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out HeroBattleRecord value)
    {
        UInt64Serializer.Read(IS, out  value.HeroIndex);
        UInt32Serializer.Read(IS, out  value.Damage);
        UInt32Serializer.Read(IS, out  value.Hurt);
        UInt32Serializer.Read(IS, out  value.Cure);
    }
    
    public static void Read(ViIStream IS, out List<HeroBattleRecord> list)
    {
        int count;
        IS.Read(out count);
        // Invalid counts are rejected. For example, count -1, or a count of 50 when
        // IS.RemainLength is 20, both give an empty list and read no records.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<HeroBattleRecord>();
            return;
        }
        list = new List<HeroBattleRecord>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            HeroBattleRecord e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out HeroBattleRecord value)
    {
        value = default(HeroBattleRecord);
        if(false == UInt64Serializer.Read(IS, out value.HeroIndex)) return false;
        if(false == UInt32Serializer.Read(IS, out value.Damage)) return false;
        if(false == UInt32Serializer.Read(IS, out value.Hurt)) return false;
        if(false == UInt32Serializer.Read(IS, out value.Cure)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<HeroBattleRecord> list)
    {
        // Null until a valid, non-negative count is read. A later failed record returns false with
        // a partly filled list.
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        if(count < 0) return false;
        list = new List<HeroBattleRecord>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            HeroBattleRecord e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}

/// <summary>
/// Unlike HeroBattleRecord, a record here has no set size. Its length depends on how much data
/// Rewards and HeroBattleResult carry.
/// </summary>
public static class FinishSpaceResultSerializer
{
    public static void Append(ViOStream OS, FinishSpaceResult value)
    {
        UInt32Serializer.Append(OS, value.SpaceID);
        Int16Serializer.Append(OS, value.SpaceType);
        Int8Serializer.Append(OS, value.Star);
        // Everything RewardPropertySerializer writes for Rewards comes before HeroBattleResult.
        // The Read overloads rely on this order.
        RewardPropertySerializer.Append(OS, value.Rewards);
        HeroBattleRecordSerializer.Append(OS, value.HeroBattleResult);
    }
    
    public static void Append(ViOStream OS, List<FinishSpaceResult> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    /// <summary>
    /// The compiler accepts this out struct only because these five reads assign each of its
    /// fields. Adding a field to FinishSpaceResult makes this method fail to compile until it reads
    /// the new field too.
    /// </summary>
    public static void Read(ViIStream IS, out FinishSpaceResult value)
    {
        UInt32Serializer.Read(IS, out  value.SpaceID);
        Int16Serializer.Read(IS, out  value.SpaceType);
        Int8Serializer.Read(IS, out  value.Star);
        RewardPropertySerializer.Read(IS, out  value.Rewards);
        HeroBattleRecordSerializer.Read(IS, out  value.HeroBattleResult);
    }
    
    public static void Read(ViIStream IS, out List<FinishSpaceResult> list)
    {
        int count;
        IS.Read(out count);
        // The same guard as the other list readers. For example, count 100 with RemainLength 40
        // yields an empty list.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<FinishSpaceResult>();
            return;
        }
        list = new List<FinishSpaceResult>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            FinishSpaceResult e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out FinishSpaceResult value)
    {
        // The first failing read, including one inside the nested Rewards or HeroBattleResult
        // data, makes this whole read return false.
        value = default(FinishSpaceResult);
        if(false == UInt32Serializer.Read(IS, out value.SpaceID)) return false;
        if(false == Int16Serializer.Read(IS, out value.SpaceType)) return false;
        if(false == Int8Serializer.Read(IS, out value.Star)) return false;
        if(false == RewardPropertySerializer.Read(IS, out value.Rewards)) return false;
        if(false == HeroBattleRecordSerializer.Read(IS, out value.HeroBattleResult)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<FinishSpaceResult> list)
    {
        // Stays null if the count itself cannot be read or is negative.
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        if(count < 0) return false;
        list = new List<FinishSpaceResult>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            FinishSpaceResult e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}

/// <summary>
/// The embedded FinishSpaceResult is written first. A reader must consume all of its nested data
/// before the rank fields line up.
/// </summary>
public static class ArenaFinishSpaceResultSerializer
{
    public static void Append(ViOStream OS, ArenaFinishSpaceResult value)
    {
        FinishSpaceResultSerializer.Append(OS, value.SpaceResult);
        UInt32Serializer.Append(OS, value.MyOldRank);
        UInt32Serializer.Append(OS, value.MyNewRank);
        UInt32Serializer.Append(OS, value.TargetOldRank);
        UInt32Serializer.Append(OS, value.TargetNewRank);
        // HistoryNewRankReward is the last field, and its layout is whatever
        // ConsumeItemsSerializer defines.
        ConsumeItemsSerializer.Append(OS, value.HistoryNewRankReward);
    }
    
    public static void Append(ViOStream OS, List<ArenaFinishSpaceResult> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out ArenaFinishSpaceResult value)
    {
        FinishSpaceResultSerializer.Read(IS, out  value.SpaceResult);
        UInt32Serializer.Read(IS, out  value.MyOldRank);
        UInt32Serializer.Read(IS, out  value.MyNewRank);
        UInt32Serializer.Read(IS, out  value.TargetOldRank);
        UInt32Serializer.Read(IS, out  value.TargetNewRank);
        ConsumeItemsSerializer.Read(IS, out  value.HistoryNewRankReward);
    }
    
    public static void Read(ViIStream IS, out List<ArenaFinishSpaceResult> list)
    {
        int count;
        IS.Read(out count);
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<ArenaFinishSpaceResult>();
            return;
        }
        list = new List<ArenaFinishSpaceResult>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            ArenaFinishSpaceResult e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out ArenaFinishSpaceResult value)
    {
        value = default(ArenaFinishSpaceResult);
        // A failure anywhere inside the embedded result stops here, before any rank is read, and
        // the ranks stay zero.
        if(false == FinishSpaceResultSerializer.Read(IS, out value.SpaceResult)) return false;
        if(false == UInt32Serializer.Read(IS, out value.MyOldRank)) return false;
        if(false == UInt32Serializer.Read(IS, out value.MyNewRank)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TargetOldRank)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TargetNewRank)) return false;
        if(false == ConsumeItemsSerializer.Read(IS, out value.HistoryNewRankReward)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<ArenaFinishSpaceResult> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // A negative count fails the read with list still null. A count of 0 succeeds with an
        // empty list.
        if(count < 0) return false;
        list = new List<ArenaFinishSpaceResult>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            ArenaFinishSpaceResult e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
