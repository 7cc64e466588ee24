/*
 * Serializes two trial records. TrialProperty has seven UInt32 fields and one string, AllIndexID.
 * GlobalTrialProperty has three UInt32 fields. Each class has Append for one record or an
 * int-count-prefixed list, a ViIStream Read that mirrors Append without reporting errors, and a
 * ViStringIStream Read that returns false at the first failed field. The two classes do not call
 * each other.
 */
using System;
using System.Collections.Generic;

public static class TrialPropertySerializer
{
    public static void Append(ViOStream OS, TrialProperty value)
    {
        UInt32Serializer.Append(OS, value.Type);
        UInt32Serializer.Append(OS, value.DayDamageSum);
        UInt32Serializer.Append(OS, value.LastGainMarkID);
        UInt32Serializer.Append(OS, value.TrialCount);
        UInt32Serializer.Append(OS, value.ResetTime);
        // AllIndexID is the only string and sits between ResetTime and CurrentParam. Both Read
        // overloads take it at that same position.
        StringSerializer.Append(OS, value.AllIndexID);
        UInt32Serializer.Append(OS, value.CurrentParam);
        UInt32Serializer.Append(OS, value.TopParam);
    }
    
    public static void Append(ViOStream OS, List<TrialProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out TrialProperty value)
    {
        UInt32Serializer.Read(IS, out  value.Type);
        UInt32Serializer.Read(IS, out  value.DayDamageSum);
        UInt32Serializer.Read(IS, out  value.LastGainMarkID);
        UInt32Serializer.Read(IS, out  value.TrialCount);
        UInt32Serializer.Read(IS, out  value.ResetTime);
        StringSerializer.Read(IS, out  value.AllIndexID);
        UInt32Serializer.Read(IS, out  value.CurrentParam);
        UInt32Serializer.Read(IS, out  value.TopParam);
    }
    
    public static void Read(ViIStream IS, out List<TrialProperty> list)
    {
        int count;
        IS.Read(out count);
        // For example, count -1, or count 10 with RemainLength 4, returns an empty list and reads
        // no records.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<TrialProperty>();
            return;
        }
        list = new List<TrialProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            TrialProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out TrialProperty value)
    {
        // If the AllIndexID read fails, the five numbers before it keep their read values, while
        // CurrentParam and TopParam stay zero.
        value = default(TrialProperty);
        if(false == UInt32Serializer.Read(IS, out value.Type)) return false;
        if(false == UInt32Serializer.Read(IS, out value.DayDamageSum)) return false;
        if(false == UInt32Serializer.Read(IS, out value.LastGainMarkID)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TrialCount)) return false;
        if(false == UInt32Serializer.Read(IS, out value.ResetTime)) return false;
        if(false == StringSerializer.Read(IS, out value.AllIndexID)) return false;
        if(false == UInt32Serializer.Read(IS, out value.CurrentParam)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TopParam)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<TrialProperty> list)
    {
        // Null until a non-negative count is read. A record failure then returns false with a
        // partly filled list.
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        if(count < 0) return false;
        list = new List<TrialProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            TrialProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}

/// <summary>
/// Same list format as TrialProperty, a count then records, but the records differ in fields. A
/// TrialProperty list cannot be read with this serializer.
/// </summary>
public static class GlobalTrialPropertySerializer
{
    public static void Append(ViOStream OS, GlobalTrialProperty value)
    {
        UInt32Serializer.Append(OS, value.Type);
        UInt32Serializer.Append(OS, value.TrialID);
        UInt32Serializer.Append(OS, value.CreateTime);
    }
    
    public static void Append(ViOStream OS, List<GlobalTrialProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out GlobalTrialProperty value)
    {
        UInt32Serializer.Read(IS, out  value.Type);
        UInt32Serializer.Read(IS, out  value.TrialID);
        UInt32Serializer.Read(IS, out  value.CreateTime);
    }
    
    public static void Read(ViIStream IS, out List<GlobalTrialProperty> list)
    {
        int count;
        IS.Read(out count);
        // Counts below zero or above IS.RemainLength yield an empty list.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<GlobalTrialProperty>();
            return;
        }
        list = new List<GlobalTrialProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            GlobalTrialProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out GlobalTrialProperty value)
    {
        // Returns false at the first of Type, TrialID or CreateTime that fails. The later fields
        // stay zero.
        value = default(GlobalTrialProperty);
        if(false == UInt32Serializer.Read(IS, out value.Type)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TrialID)) return false;
        if(false == UInt32Serializer.Read(IS, out value.CreateTime)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<GlobalTrialProperty> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // A count of 0 returns true with an empty list. A negative count returns false with a null
        // list.
        if(count < 0) return false;
        list = new List<GlobalTrialProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            GlobalTrialProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
