/*
 * Serializes JiuGonggeConsumeReward: an Int8 ID, an Int32 Consume and a Reward, in that order,
 * alone or in lists with an int count in front. The Reward is handled by RewardPropertySerializer,
 * so the last part of the layout comes from there. Text reads report failure; binary reads do not.
 */
using System.Collections.Generic;

public static class JiuGonggeConsumeRewardSerializer
{
    public static void Append(ViOStream OS, JiuGonggeConsumeReward value)
    {
        Int8Serializer.Append(OS, value.ID);
        Int32Serializer.Append(OS, value.Consume);
        RewardPropertySerializer.Append(OS, value.Reward);
    }
    public static void Append(ViOStream OS, List<JiuGonggeConsumeReward> list)
    {
        // The list must not be null, because Count is read from it directly.
        int length = list.Count;
        OS.Append(length);

        foreach (JiuGonggeConsumeReward v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JiuGonggeConsumeReward value)
    {
        Int8Serializer.Read(IS, out value.ID);
        Int32Serializer.Read(IS, out value.Consume);
        RewardPropertySerializer.Read(IS, out value.Reward);
    }
    public static void Read(ViIStream IS, out List<JiuGonggeConsumeReward> list)
    {
        int length;
        IS.Read(out length);
        // A negative count, or one above IS.RemainLength, gives an empty list without reading any
        // elements or allocating capacity.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JiuGonggeConsumeReward>();
            return;
        }
        list = new List<JiuGonggeConsumeReward>(length);

        for (int i = 0; i < length; i++)
        {
            JiuGonggeConsumeReward value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JiuGonggeConsumeReward value)
    {
        // The value starts as default so early returns still assign it. For example, if ID reads
        // but Consume fails, Consume and Reward stay default.
        value = default(JiuGonggeConsumeReward);
        if (!Int8Serializer.Read(IS, out value.ID))
            return false;
        if (!Int32Serializer.Read(IS, out value.Consume))
            return false;
        if (!RewardPropertySerializer.Read(IS, out value.Reward))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JiuGonggeConsumeReward> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // A failed element returns false with the earlier elements still in the list. The list is
        // null only when the count itself is bad.
        list = new List<JiuGonggeConsumeReward>();

        for (int i = 0; i < length; i++)
        {
            JiuGonggeConsumeReward value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
