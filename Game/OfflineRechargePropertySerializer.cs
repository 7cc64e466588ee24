/*
 * Carries OfflineRechargeProperty through the stream as PlayerID via UInt64Serializer, then
 * RechargeID, RechargeRMB and Type via Int32Serializer. Append and both Read forms use this order,
 * and the list forms wrap it in an int count. Reads from ViIStream cannot report failure. Reads
 * from ViStringIStream return false at the first field or element that does not parse.
 */
using System.Collections.Generic;
using System;




public static class OfflineRechargePropertySerializer
{
    public static void Append(ViOStream OS, OfflineRechargeProperty value)
    {
        // PlayerID is the only field written with UInt64Serializer. Changing its serializer
        // changes where the three Int32 fields after it begin.
        UInt64Serializer.Append(OS, value.PlayerID);
        Int32Serializer.Append(OS, value.RechargeID);
        Int32Serializer.Append(OS, value.RechargeRMB);
        Int32Serializer.Append(OS, value.Type);
    }

    public static void Append(ViOStream OS, List<OfflineRechargeProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (OfflineRechargeProperty value in list)
        {
            // Records are written back to back with no separator, so the reader relies on each one
            // having exactly this four-field layout.
            OfflineRechargePropertySerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out OfflineRechargeProperty value)
    {
        UInt64Serializer.Read(IS, out value.PlayerID);
        Int32Serializer.Read(IS, out value.RechargeID);
        Int32Serializer.Read(IS, out value.RechargeRMB);
        Int32Serializer.Read(IS, out value.Type);
    }

    public static void Read(ViIStream IS, out List<OfflineRechargeProperty> list)
    {
        int count;
        IS.Read(out count);
        // When the count is rejected, the stream position stays just past the count. The method
        // returns an empty list, as though no records had been sent.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<OfflineRechargeProperty>();
            return;
        }
        list = new List<OfflineRechargeProperty>(count);
        for (int i = 0; i < count; ++i)
        {
            OfflineRechargeProperty value;
            OfflineRechargePropertySerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out OfflineRechargeProperty value)
    {
        // On false, the fields before the failing one hold their read values and the rest stay
        // zero. For example, a bad RechargeRMB keeps PlayerID and RechargeID.
        value = default(OfflineRechargeProperty);
        if (!UInt64Serializer.Read(IS, out value.PlayerID))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.RechargeID))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.RechargeRMB))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.Type))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<OfflineRechargeProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        // A negative count gives false, with list still null.
        if (count < 0)
        {
            return false;
        }
        list = new List<OfflineRechargeProperty>();
        for (int i = 0; i < count; ++i)
        {
            OfflineRechargeProperty value;
            if (!OfflineRechargePropertySerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
