/*
 * Converts DamageInfo records, a 64-bit PlayerID followed by a 32-bit Damage, to and from streams,
 * one at a time or as an int-counted list. ViIStream reads report nothing back, while
 * ViStringIStream reads return false at the first field that cannot be read.
 */
using System.Collections.Generic;

public static class DamageInfoSerializer
{
    public static void Append(ViOStream OS, DamageInfo value)
    {
        Int64Serializer.Append(OS, value.PlayerID);
        Int32Serializer.Append(OS, value.Damage);
    }
    public static void Append(ViOStream OS, List<DamageInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (DamageInfo v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out DamageInfo value)
    {
        Int64Serializer.Read(IS, out value.PlayerID);
        Int32Serializer.Read(IS, out value.Damage);
    }
    public static void Read(ViIStream IS, out List<DamageInfo> list)
    {
        int count;
        IS.Read(out count);
        // Guards the capacity passed below: count 5 with RemainLength 3 returns an empty list
        // after consuming only the count.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<DamageInfo>();
            return;
        }
        list = new List<DamageInfo>(count);
        for (int i = 0; i < count; i++)
        {
            DamageInfo v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out DamageInfo value)
    {
        value = default(DamageInfo);
        if (!Int64Serializer.Read(IS, out value.PlayerID)) return false;
        if (!Int32Serializer.Read(IS, out value.Damage)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<DamageInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        if (count < 0) return false;
        list = new List<DamageInfo>();
        for (int i = 0; i < count; i++)
        {
            DamageInfo v;
            // Stops at the first bad record; list keeps the records already added and the call
            // reports false.
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
