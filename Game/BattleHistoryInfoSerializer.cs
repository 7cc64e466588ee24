/*
 * Converts BattleHistoryInfo records to and from streams, one at a time or as lists. It writes to
 * a binary ViOStream, reads from a binary ViIStream, and reads from a text ViStringIStream that
 * reports failure. Each record is written and read as TeamType, an Int8 HistoryType, an Int64
 * Value and PlayerList, in that order, through the field serializers. The Append method and both
 * single-value Read methods must therefore change together. A list is sent as an int count
 * followed by its elements.
 */
using System.Collections.Generic;

public static class BattleHistoryInfoSerializer
{
    public static void Append(ViOStream OS, BattleHistoryInfo value)
    {
        TeamTypeStructSerializer.Append(OS, value.TeamType);
        Int8Serializer.Append(OS, value.HistoryType);
        Int64Serializer.Append(OS, value.Value);
        GlobalPlayerInfoSerializer.Append(OS, value.PlayerList);
    }
    public static void Append(ViOStream OS, List<BattleHistoryInfo> list)
    {
        // A null list throws here, so callers must pass an existing list, even an empty one.
        int length = list.Count;
        OS.Append(length);

        foreach (BattleHistoryInfo v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out BattleHistoryInfo value)
    {
        TeamTypeStructSerializer.Read(IS, out value.TeamType);
        Int8Serializer.Read(IS, out value.HistoryType);
        Int64Serializer.Read(IS, out value.Value);
        GlobalPlayerInfoSerializer.Read(IS, out value.PlayerList);
    }
    public static void Read(ViIStream IS, out List<BattleHistoryInfo> list)
    {
        int length;
        IS.Read(out length);
        // A negative count, or one larger than IS.RemainLength, returns an empty list. Without
        // this check the count would become a huge list capacity. For example, a count of 5000
        // with 12 remaining gives an empty list and reads no elements.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<BattleHistoryInfo>();
            return;
        }
        list = new List<BattleHistoryInfo>(length);

        for (int i = 0; i < length; i++)
        {
            BattleHistoryInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out BattleHistoryInfo value)
    {
        // Setting value to default first means the out parameter is assigned even on an early
        // false return.
        value = default(BattleHistoryInfo);
        if (!TeamTypeStructSerializer.Read(IS, out value.TeamType))
            return false;
        if (!Int8Serializer.Read(IS, out value.HistoryType))
            return false;
        if (!Int64Serializer.Read(IS, out value.Value))
            return false;
        if (!GlobalPlayerInfoSerializer.Read(IS, out value.PlayerList))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<BattleHistoryInfo> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        list = new List<BattleHistoryInfo>();

        for (int i = 0; i < length; i++)
        {
            BattleHistoryInfo value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
