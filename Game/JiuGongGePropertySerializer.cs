/*
 * Serializes JiuGongGeProperty: a BoxRewards block followed by an Int8 MultiNum. The serializer
 * handles binary and text streams and count-prefixed lists. BoxRewards goes through
 * JiuGongGeRewardSerializer, which writes nine reward infos back to back, so this record's layout
 * depends on that one.
 */
using System.Collections.Generic;

public static class JiuGongGePropertySerializer
{
    public static void Append(ViOStream OS, JiuGongGeProperty value)
    {
        JiuGongGeRewardSerializer.Append(OS, value.BoxRewards);
        // MultiNum comes last. Both single-value Read methods expect it after the rewards, so
        // reordering it here needs the same change there.
        Int8Serializer.Append(OS, value.MultiNum);
    }
    public static void Append(ViOStream OS, List<JiuGongGeProperty> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (JiuGongGeProperty v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JiuGongGeProperty value)
    {
        JiuGongGeRewardSerializer.Read(IS, out value.BoxRewards);
        Int8Serializer.Read(IS, out value.MultiNum);
    }
    public static void Read(ViIStream IS, out List<JiuGongGeProperty> list)
    {
        int length;
        IS.Read(out length);
        // A count that is negative or larger than IS.RemainLength gives an empty list. No elements
        // are read and no oversized capacity is allocated.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JiuGongGeProperty>();
            return;
        }
        list = new List<JiuGongGeProperty>(length);

        for (int i = 0; i < length; i++)
        {
            JiuGongGeProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JiuGongGeProperty value)
    {
        value = default(JiuGongGeProperty);
        if (!JiuGongGeRewardSerializer.Read(IS, out value.BoxRewards))
            return false;
        if (!Int8Serializer.Read(IS, out value.MultiNum))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JiuGongGeProperty> list)
    {
        list = null;
        int length;
        // The list stays null when the count cannot be read or is negative.
        if (!IS.Read(out length) || length < 0)
            return false;
        // A failed element read returns false with a partly filled list rather than null.
        list = new List<JiuGongGeProperty>();

        for (int i = 0; i < length; i++)
        {
            JiuGongGeProperty value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
