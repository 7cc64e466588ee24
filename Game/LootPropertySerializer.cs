/*
 * Serializes LootProperty, a three-field record of a UInt8 Type, a UInt32 ID and an Int32 Value.
 * It handles one record or an int-count-prefixed list, writing to a ViOStream and reading from a
 * ViIStream or a ViStringIStream.
 */
using System;
using System.Collections.Generic;

public static class LootPropertySerializer
{
    public static void Append(ViOStream OS, LootProperty value)
    {
        UInt8Serializer.Append(OS, value.Type);
        UInt32Serializer.Append(OS, value.ID);
        Int32Serializer.Append(OS, value.Value);
    }
    
    public static void Append(ViOStream OS, List<LootProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out LootProperty value)
    {
        UInt8Serializer.Read(IS, out  value.Type);
        UInt32Serializer.Read(IS, out  value.ID);
        Int32Serializer.Read(IS, out  value.Value);
    }
    
    public static void Read(ViIStream IS, out List<LootProperty> list)
    {
        int count;
        IS.Read(out count);
        // Counts outside zero to IS.RemainLength give an empty list. Count 0 also yields an empty
        // list, but through the normal path with capacity 0.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<LootProperty>();
            return;
        }
        list = new List<LootProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            LootProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out LootProperty value)
    {
        value = default(LootProperty);
        // Returns false as soon as Type, ID or Value fails. The fields after it stay zero.
        if(false == UInt8Serializer.Read(IS, out value.Type)) return false;
        if(false == UInt32Serializer.Read(IS, out value.ID)) return false;
        if(false == Int32Serializer.Read(IS, out value.Value)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<LootProperty> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // Only negative counts are rejected here. The count is not checked against the remaining
        // stream.
        if(count < 0) return false;
        list = new List<LootProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            LootProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
