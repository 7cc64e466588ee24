/*
 * Writes and reads BattleHistoryProperty records, each an Int64 Value followed by an Info string,
 * singly or as count-prefixed lists. The binary Read assumes every field read succeeds. The
 * ViStringIStream Read returns false at the first field or element that fails.
 */
using System.Collections.Generic;

public static class BattleHistoryPropertySerializer
{
    public static void Append(ViOStream OS, BattleHistoryProperty value)
    {
        Int64Serializer.Append(OS, value.Value);
        StringSerializer.Append(OS, value.Info);
    }
    public static void Append(ViOStream OS, List<BattleHistoryProperty> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (BattleHistoryProperty v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out BattleHistoryProperty value)
    {
        Int64Serializer.Read(IS, out value.Value);
        StringSerializer.Read(IS, out value.Info);
    }
    public static void Read(ViIStream IS, out List<BattleHistoryProperty> list)
    {
        int length;
        IS.Read(out length);
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<BattleHistoryProperty>();
            return;
        }
        list = new List<BattleHistoryProperty>(length);

        for (int i = 0; i < length; i++)
        {
            BattleHistoryProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out BattleHistoryProperty value)
    {
        // The out value must be assigned before any early return, so it starts as default. If the
        // string read fails, Value keeps what was read and Info stays at its default.
        value = default(BattleHistoryProperty);
        if (!Int64Serializer.Read(IS, out value.Value))
            return false;
        if (!StringSerializer.Read(IS, out value.Info))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<BattleHistoryProperty> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // Unlike the binary form, this count is not checked against the remaining input, so no
        // capacity is preset. A failed element returns false with the items read so far still in
        // the list. For example, a count of 3 that fails on the second item leaves one item.
        list = new List<BattleHistoryProperty>();

        for (int i = 0; i < length; i++)
        {
            BattleHistoryProperty value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
