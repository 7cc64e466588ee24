/*
 * Serializes TreasureDigRecord as an 8-bit Event, 32-bit RowID, 64-bit DigTime, 32-bit TriggerID
 * and a Param string. It writes to a ViOStream and reads back from a ViIStream or a
 * ViStringIStream. Param is the last field, so a reader must get through the four integers before
 * reaching it. Lists are an int count followed by the records.
 */
using System.Collections.Generic;

public static class TreasureDigRecordSerializer
{
    public static void Append(ViOStream OS, TreasureDigRecord value)
    {
        Int8Serializer.Append(OS, value.Event);
        Int32Serializer.Append(OS, value.RowID);
        Int64Serializer.Append(OS, value.DigTime);
        Int32Serializer.Append(OS, value.TriggerID);
        StringSerializer.Append(OS, value.Param);
    }
    public static void Append(ViOStream OS, List<TreasureDigRecord> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (TreasureDigRecord v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out TreasureDigRecord value)
    {
        Int8Serializer.Read(IS, out value.Event);
        Int32Serializer.Read(IS, out value.RowID);
        Int64Serializer.Read(IS, out value.DigTime);
        Int32Serializer.Read(IS, out value.TriggerID);
        StringSerializer.Read(IS, out value.Param);
    }
    public static void Read(ViIStream IS, out List<TreasureDigRecord> list)
    {
        int count;
        IS.Read(out count);
        // Counts below zero or above RemainLength give an empty list; valid counts presize the
        // list to count.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<TreasureDigRecord>();
            return;
        }
        list = new List<TreasureDigRecord>(count);
        for (int i = 0; i < count; i++)
        {
            TreasureDigRecord v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out TreasureDigRecord value)
    {
        // The default assignment keeps the out value whole on an early return; a failure at
        // TriggerID leaves Param null.
        value = default(TreasureDigRecord);
        if (!Int8Serializer.Read(IS, out value.Event)) return false;
        if (!Int32Serializer.Read(IS, out value.RowID)) return false;
        if (!Int64Serializer.Read(IS, out value.DigTime)) return false;
        if (!Int32Serializer.Read(IS, out value.TriggerID)) return false;
        if (!StringSerializer.Read(IS, out value.Param)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<TreasureDigRecord> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // Negative counts fail with list null. A failure inside the loop returns false, with the
        // records already added left in the list.
        if (count < 0) return false;
        list = new List<TreasureDigRecord>();
        for (int i = 0; i < count; i++)
        {
            TreasureDigRecord v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
