/*
 * Serializes JiuGongGeReward, a fixed group of nine JiuGongGeRewardInfo slots named Element0 to
 * Element8. The group has no count prefix because the type fixes the number of slots. Each slot is
 * passed to JiuGongGeRewardInfoSerializer in index order, so the stream holds nine reward infos in
 * a row. A list of groups adds an int count in front. JiuGongGePropertySerializer and
 * JuGongGeDetailSerializer use this layout for their BoxRewards fields.
 */
using System.Collections.Generic;

public static class JiuGongGeRewardSerializer
{
    public static void Append(ViOStream OS, JiuGongGeReward value)
    {
        // Slots are written from 0 through 8, and both single-value readers rely on exactly this
        // order. A slot swapped here would land in the wrong field when read back.
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element0);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element1);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element2);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element3);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element4);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element5);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element6);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element7);
        JiuGongGeRewardInfoSerializer.Append(OS, value.Element8);
    }
    public static void Append(ViOStream OS, List<JiuGongGeReward> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (JiuGongGeReward v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out JiuGongGeReward value)
    {
        // Each of the nine fields is set by an out call, which fully assigns the out struct before
        // the method returns.
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element0);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element1);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element2);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element3);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element4);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element5);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element6);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element7);
        JiuGongGeRewardInfoSerializer.Read(IS, out value.Element8);
    }
    public static void Read(ViIStream IS, out List<JiuGongGeReward> list)
    {
        int length;
        IS.Read(out length);
        // The count is checked against IS.RemainLength. For example, a count of 10 with only 4
        // remaining is rejected and an empty list is returned.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<JiuGongGeReward>();
            return;
        }
        list = new List<JiuGongGeReward>(length);

        for (int i = 0; i < length; i++)
        {
            JiuGongGeReward value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out JiuGongGeReward value)
    {
        // If slot k fails, slots before k keep their parsed values, slot k and all later slots
        // stay default, and the method returns false.
        value = default(JiuGongGeReward);
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element0))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element1))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element2))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element3))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element4))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element5))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element6))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element7))
            return false;
        if (!JiuGongGeRewardInfoSerializer.Read(IS, out value.Element8))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<JiuGongGeReward> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // No capacity is preset here because this count is not bounded against the input.
        list = new List<JiuGongGeReward>();

        for (int i = 0; i < length; i++)
        {
            JiuGongGeReward value;
            // Failing on any group returns false at once, and the groups already added stay in the
            // list.
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
