/*
 * Encodes SyncHPInfo records field by field, and lists of them as an int count followed by each
 * record, into a ViOStream. It decodes them from a binary ViIStream, which reports no failure, or
 * from a ViStringIStream, where each read returns false on the first failure. Writer and readers
 * must share the same field order.
 */
using System.Collections.Generic;

/// <summary>
/// The fields stay in this order on both ends. DeltaHP and LeftHP are signed Int32, so negative
/// deltas are carried as they are.
/// </summary>
public static class SyncHPInfoSerializer
{
    /// <summary>
    /// Both Read overloads take the fields in this order, so moving or retyping one field here
    /// shifts every field after it.
    /// </summary>
    public static void Append(ViOStream OS, SyncHPInfo value)
    {
        UInt32Serializer.Append(OS, value.ID);
        UInt16Serializer.Append(OS, value.BattleFlag);
        Int64Serializer.Append(OS, value.DeltaTime);
        UInt64Serializer.Append(OS, value.ExporterID);
        UInt64Serializer.Append(OS, value.TargetID);
        Int32Serializer.Append(OS, value.DeltaHP);
        Int32Serializer.Append(OS, value.LeftHP);
        Int32Serializer.Append(OS, value.AbsorbVal);
    }
    
    public static void Append(ViOStream OS, List<SyncHPInfo> list)
    {
        int count = list.Count;
        // The element count is written first as a plain int, which the list readers take back with
        // IS.Read(out count).
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out SyncHPInfo value)
    {
        UInt32Serializer.Read(IS, out  value.ID);
        UInt16Serializer.Read(IS, out  value.BattleFlag);
        Int64Serializer.Read(IS, out  value.DeltaTime);
        UInt64Serializer.Read(IS, out  value.ExporterID);
        UInt64Serializer.Read(IS, out  value.TargetID);
        Int32Serializer.Read(IS, out  value.DeltaHP);
        Int32Serializer.Read(IS, out  value.LeftHP);
        Int32Serializer.Read(IS, out  value.AbsorbVal);
    }
    
    /// <summary>
    /// A bad count gives an empty list, and the elements are not read.
    /// </summary>
    public static void Read(ViIStream IS, out List<SyncHPInfo> list)
    {
        int count;
        IS.Read(out count);
        // This compares an element count with bytes left. Each record holds eight fields, so a
        // count that passes can still be larger than the records actually present.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<SyncHPInfo>();
            return;
        }
        // Capacity is taken from count, which the check above bounds by the remaining length.
        list = new List<SyncHPInfo>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            SyncHPInfo e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    /// <summary>
    /// Reading stops at the first field that fails. value may then hold only part of the record.
    /// </summary>
    public static bool Read(ViStringIStream IS, out SyncHPInfo value)
    {
        value = default(SyncHPInfo);
        if(false == UInt32Serializer.Read(IS, out value.ID)) return false;
        if(false == UInt16Serializer.Read(IS, out value.BattleFlag)) return false;
        if(false == Int64Serializer.Read(IS, out value.DeltaTime)) return false;
        if(false == UInt64Serializer.Read(IS, out value.ExporterID)) return false;
        if(false == UInt64Serializer.Read(IS, out value.TargetID)) return false;
        if(false == Int32Serializer.Read(IS, out value.DeltaHP)) return false;
        if(false == Int32Serializer.Read(IS, out value.LeftHP)) return false;
        if(false == Int32Serializer.Read(IS, out value.AbsorbVal)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<SyncHPInfo> list)
    {
        // list stays null if the count cannot be read or is negative. A later element failure
        // returns false with the elements read so far.
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        if(count < 0) return false;
        // No capacity is preset, since count has no length bound on this path.
        list = new List<SyncHPInfo>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            SyncHPInfo e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
