/*
 * Serializes JiuGongGeRecord entries to binary streams and reads them from binary or text streams,
 * singly or in count-prefixed lists. Each entry is a RewardPlayerName string followed by one
 * JiuGongGeRewardInfo.
 */
using System.Collections.Generic;

public static class JiuGongGeRecordSerializer
{
    public static void Append(ViOStream OS, JiuGongGeRecord value)
    {
        StringSerializer.Append(OS, value.RewardPlayerName);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Info);
    }
    public static void Append(ViOStream OS, List<JiuGongGeRecord> list)
    {
        // The count goes first so the reader knows how many records follow and can size the list
        // before reading them.
        int length = list.Count;
        OS.Append(length);

        foreach (JiuGongGeRecord v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JiuGongGeRecord value)
    {
        StringSerializer.Read(IS, out value.RewardPlayerName);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Info);
    }
    public static void Read(ViIStream IS, out List<JiuGongGeRecord> list)
    {
        int length;
        IS.Read(out length);
        // The count is bounded by IS.RemainLength before it becomes the list capacity. A bad
        // prefix such as int.MaxValue therefore yields an empty list instead of a huge allocation.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JiuGongGeRecord>();
            return;
        }
        list = new List<JiuGongGeRecord>(length);

        for (int i = 0; i < length; i++)
        {
            JiuGongGeRecord value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JiuGongGeRecord value)
    {
        // Starting from default lets the method return false early while still assigning the out
        // parameter. A failed Info read leaves Info at its default while RewardPlayerName keeps
        // its value.
        value = default(JiuGongGeRecord);
        if (!StringSerializer.Read(IS, out value.RewardPlayerName))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Info))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JiuGongGeRecord> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        list = new List<JiuGongGeRecord>();

        for (int i = 0; i < length; i++)
        {
            JiuGongGeRecord value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
