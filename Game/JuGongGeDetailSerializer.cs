/*
 * Serializes JuGongGeDetail, which nests the other JiuGongGe serializers. The fields go in this
 * order: an Int32 Index, the strings Icon, Note and Describe, BoxRewards through
 * JiuGongGeRewardSerializer, ConsumeRewards through JiuGonggeConsumeRewardSerializer, then Int32
 * ResetCost and ResetTime. The binary Read assumes every nested read works. The text Read returns
 * false on the first nested failure.
 */
using System.Collections.Generic;

public static class JuGongGeDetailSerializer
{
    public static void Append(ViOStream OS, JuGongGeDetail value)
    {
        Int32Serializer.Append(OS, value.Index);
        StringSerializer.Append(OS, value.Icon);
        StringSerializer.Append(OS, value.Note);
        StringSerializer.Append(OS, value.Describe);
        JiuGongGeRewardSerializer.Append(OS, value.BoxRewards);
        // ConsumeRewards sits between BoxRewards and the two reset fields. Both single-value Read
        // methods depend on that placement to find ResetCost and ResetTime.
        JiuGonggeConsumeRewardSerializer.Append(OS, value.ConsumeRewards);
        Int32Serializer.Append(OS, value.ResetCost);
        Int32Serializer.Append(OS, value.ResetTime);
    }
    public static void Append(ViOStream OS, List<JuGongGeDetail> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (JuGongGeDetail v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JuGongGeDetail value)
    {
        Int32Serializer.Read(IS, out value.Index);
        StringSerializer.Read(IS, out value.Icon);
        StringSerializer.Read(IS, out value.Note);
        StringSerializer.Read(IS, out value.Describe);
        JiuGongGeRewardSerializer.Read(IS, out value.BoxRewards);
        JiuGonggeConsumeRewardSerializer.Read(IS, out value.ConsumeRewards);
        Int32Serializer.Read(IS, out value.ResetCost);
        Int32Serializer.Read(IS, out value.ResetTime);
    }
    public static void Read(ViIStream IS, out List<JuGongGeDetail> list)
    {
        int length;
        IS.Read(out length);
        // The count is bounded by IS.RemainLength. A count of 100 with 30 remaining gives an empty
        // list, and no detail records are read.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JuGongGeDetail>();
            return;
        }
        list = new List<JuGongGeDetail>(length);

        for (int i = 0; i < length; i++)
        {
            JuGongGeDetail value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JuGongGeDetail value)
    {
        // Default initialisation keeps the out parameter assigned on every false path.
        value = default(JuGongGeDetail);
        if (!Int32Serializer.Read(IS, out value.Index))
            return false;
        if (!StringSerializer.Read(IS, out value.Icon))
            return false;
        if (!StringSerializer.Read(IS, out value.Note))
            return false;
        if (!StringSerializer.Read(IS, out value.Describe))
            return false;
        if (!JiuGongGeRewardSerializer.Read(IS, out value.BoxRewards))
            return false;
        // A failure anywhere inside the consume-reward read comes back as false here, leaving
        // ResetCost and ResetTime at default.
        if (!JiuGonggeConsumeRewardSerializer.Read(IS, out value.ConsumeRewards))
            return false;
        if (!Int32Serializer.Read(IS, out value.ResetCost))
            return false;
        if (!Int32Serializer.Read(IS, out value.ResetTime))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JuGongGeDetail> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // The list is created only after a valid count, so a false return can come with null or
        // with a partial list.
        list = new List<JuGongGeDetail>();

        for (int i = 0; i < length; i++)
        {
            JuGongGeDetail value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
