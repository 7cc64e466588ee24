/*
 * Serializes JiuGongGeRewardInfo, the unit that JiuGongGeRewardSerializer repeats nine times and
 * that JiuGongGeRecordSerializer embeds once. Each record is five fields in a fixed order: a UInt8
 * ItemType, UInt64 ItemID and ItemCount, then UInt8 Weight and State. Binary reads never report
 * failure. Text reads stop at the first field that fails and return false.
 */
using System.Collections.Generic;

public static class JiuGongGeRewardInfoSerializer
{
    public static void Append(ViOStream OS, JiuGongGeRewardInfo value)
    {
        // This field order is the stream layout. Both single-value Read methods take the fields in
        // the same sequence, so moving one field here shifts every later value on the reading
        // side.
        UInt8Serializer.Append(OS, value.ItemType);
        UInt64Serializer.Append(OS, value.ItemID);
        UInt64Serializer.Append(OS, value.ItemCount);
        UInt8Serializer.Append(OS, value.Weight);
        UInt8Serializer.Append(OS, value.State);
    }
    public static void Append(ViOStream OS, List<JiuGongGeRewardInfo> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (JiuGongGeRewardInfo v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JiuGongGeRewardInfo value)
    {
        UInt8Serializer.Read(IS, out value.ItemType);
        UInt64Serializer.Read(IS, out value.ItemID);
        UInt64Serializer.Read(IS, out value.ItemCount);
        UInt8Serializer.Read(IS, out value.Weight);
        UInt8Serializer.Read(IS, out value.State);
    }
    public static void Read(ViIStream IS, out List<JiuGongGeRewardInfo> list)
    {
        int length;
        IS.Read(out length);
        // A count below zero or above IS.RemainLength gives an empty list, which keeps a bad
        // prefix from becoming a huge list capacity.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JiuGongGeRewardInfo>();
            return;
        }
        list = new List<JiuGongGeRewardInfo>(length);

        for (int i = 0; i < length; i++)
        {
            JiuGongGeRewardInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JiuGongGeRewardInfo value)
    {
        // Every field starts at zero, so on an early false return the fields not yet read stay
        // zero.
        value = default(JiuGongGeRewardInfo);
        if (!UInt8Serializer.Read(IS, out value.ItemType))
            return false;
        if (!UInt64Serializer.Read(IS, out value.ItemID))
            return false;
        if (!UInt64Serializer.Read(IS, out value.ItemCount))
            return false;
        if (!UInt8Serializer.Read(IS, out value.Weight))
            return false;
        if (!UInt8Serializer.Read(IS, out value.State))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JiuGongGeRewardInfo> list)
    {
        list = null;
        int length;
        // A failure after the list is created returns false with the items parsed so far, not
        // null.
        if (!IS.Read(out length) || length < 0)
            return false;
        list = new List<JiuGongGeRewardInfo>();

        for (int i = 0; i < length; i++)
        {
            JiuGongGeRewardInfo value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
