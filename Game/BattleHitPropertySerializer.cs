/*
 * Writes a BattleHitProperty, or an int-count-prefixed list of them, to a ViOStream, and reads it
 * back from a ViIStream or a ViStringIStream. Each record is written field by field through
 * per-type serializers, and both Read overloads take the same eleven fields in the same order.
 * Append and the Reads must change together, or the later fields are read from the wrong place.
 * The ViIStream reads report nothing, while the ViStringIStream reads return false at the first
 * field that cannot be read.
 */
using System;
using System.Collections.Generic;

public static class BattleHitPropertySerializer
{
    public static void Append(ViOStream OS, BattleHitProperty value)
    {
        UInt32Serializer.Append(OS, value.ID);
        UInt8Serializer.Append(OS, value.Type);
        UInt64Serializer.Append(OS, value.SrcID);
        UInt64Serializer.Append(OS, value.TarID);
        UInt32Serializer.Append(OS, value.SkillID);
        Int16Serializer.Append(OS, value.SkillLevel);
        UInt16Serializer.Append(OS, value.Flag);
        Int32Serializer.Append(OS, value.Value);
        Int32Serializer.Append(OS, value.AllDamage);
        Int32Serializer.Append(OS, value.AbsorbVal);
        Int8Serializer.Append(OS, value.EffectFlag);
    }
    
    /// <summary>
    /// The count comes first so the list Read knows how many records follow. An empty list writes
    /// only the count 0.
    /// </summary>
    public static void Append(ViOStream OS, List<BattleHitProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out BattleHitProperty value)
    {
        UInt32Serializer.Read(IS, out  value.ID);
        UInt8Serializer.Read(IS, out  value.Type);
        UInt64Serializer.Read(IS, out  value.SrcID);
        UInt64Serializer.Read(IS, out  value.TarID);
        UInt32Serializer.Read(IS, out  value.SkillID);
        Int16Serializer.Read(IS, out  value.SkillLevel);
        UInt16Serializer.Read(IS, out  value.Flag);
        Int32Serializer.Read(IS, out  value.Value);
        Int32Serializer.Read(IS, out  value.AllDamage);
        Int32Serializer.Read(IS, out  value.AbsorbVal);
        Int8Serializer.Read(IS, out  value.EffectFlag);
    }
    
    public static void Read(ViIStream IS, out List<BattleHitProperty> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above IS.RemainLength, gives an empty list and no records are
        // read. This keeps an inflated count from sizing the allocation at the next step. For
        // example, count 7 with RemainLength 3 returns an empty list, and the caller cannot tell
        // this from a real empty list.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<BattleHitProperty>();
            return;
        }
        list = new List<BattleHitProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            BattleHitProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out BattleHitProperty value)
    {
        // The out parameter must be assigned before any early return. After a failure, the fields
        // not yet reached keep their default of zero.
        value = default(BattleHitProperty);
        if(false == UInt32Serializer.Read(IS, out value.ID)) return false;
        if(false == UInt8Serializer.Read(IS, out value.Type)) return false;
        if(false == UInt64Serializer.Read(IS, out value.SrcID)) return false;
        if(false == UInt64Serializer.Read(IS, out value.TarID)) return false;
        if(false == UInt32Serializer.Read(IS, out value.SkillID)) return false;
        if(false == Int16Serializer.Read(IS, out value.SkillLevel)) return false;
        if(false == UInt16Serializer.Read(IS, out value.Flag)) return false;
        if(false == Int32Serializer.Read(IS, out value.Value)) return false;
        if(false == Int32Serializer.Read(IS, out value.AllDamage)) return false;
        if(false == Int32Serializer.Read(IS, out value.AbsorbVal)) return false;
        if(false == Int8Serializer.Read(IS, out value.EffectFlag)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<BattleHitProperty> list)
    {
        // The list stays null if the count cannot be read or is negative. After that point, a
        // failed record returns false with the records read so far left in the list.
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        if(count < 0) return false;
        list = new List<BattleHitProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            BattleHitProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
