/*
 * Serializes ControlProperty values and int-count-prefixed lists of them. Five fields are written
 * to a ViOStream and read back in the same order from a ViIStream, or from a ViStringIStream that
 * reports success with a bool.
 */
using System.Collections.Generic;

public static class ControlPropertySerializer
{
    public static void Append(ViOStream OS, ControlProperty value)
    {
        UInt16Serializer.Append(OS, value.UseCount);
        UInt16Serializer.Append(OS, value.BuyCount);
        UInt32Serializer.Append(OS, value.Flag);
        Int64Serializer.Append(OS, value.Time);
        Int8Serializer.Append(OS, value.WeekDay);
    }
    
    public static void Append(ViOStream OS, List<ControlProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out ControlProperty value)
    {
        UInt16Serializer.Read(IS, out  value.UseCount);
        UInt16Serializer.Read(IS, out  value.BuyCount);
        UInt32Serializer.Read(IS, out  value.Flag);
        Int64Serializer.Read(IS, out  value.Time);
        Int8Serializer.Read(IS, out  value.WeekDay);
    }
    
    public static void Read(ViIStream IS, out List<ControlProperty> list)
    {
        int count;
        IS.Read(out count);
        // A count below zero or above IS.RemainLength produces an empty list rather than an error.
        // Count -2 and count 0 therefore look the same to the caller.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<ControlProperty>();
            return;
        }
        list = new List<ControlProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            ControlProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out ControlProperty value)
    {
        // Starting from default means a false return at the Flag read still leaves UseCount and
        // BuyCount as read. Time and WeekDay stay zero.
        value = default(ControlProperty);
        if(false == UInt16Serializer.Read(IS, out value.UseCount)) return false;
        if(false == UInt16Serializer.Read(IS, out value.BuyCount)) return false;
        if(false == UInt32Serializer.Read(IS, out value.Flag)) return false;
        if(false == Int64Serializer.Read(IS, out value.Time)) return false;
        if(false == Int8Serializer.Read(IS, out value.WeekDay)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<ControlProperty> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // Unlike the ViIStream overload, this one does not compare the count with the remaining
        // length. It also grows the list as records arrive instead of presizing it.
        if(count < 0) return false;
        list = new List<ControlProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            ControlProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
