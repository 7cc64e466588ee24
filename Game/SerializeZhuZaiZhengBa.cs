// 本文件是代码自动生成的, 不要手动修改
using System;
using System.Collections.Generic;

/// <summary>
/// 诸侯争霸排名奖励
/// </summary>
public static class ZhengBaRankRewardSerializer
{
    /// <summary>
    /// Rank is written as an Int16, then Reward through RewardPropertySerializer, then Score as an
    /// Int32. The reward sits between the two integers, and both readers expect it there.
    /// </summary>
    public static void Append(ViOStream OS, ZhengBaRankReward value)
    {
        Int16Serializer.Append(OS, value.Rank);
        RewardPropertySerializer.Append(OS, value.Reward);
        Int32Serializer.Append(OS, value.Score);
    }

    /// <summary>
    /// Writes the Int32 count, then the records. An empty list writes only the count 0.
    /// </summary>
    public static void Append(ViOStream OS, List<ZhengBaRankReward> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads Rank, Reward and Score in write order to fill the out struct.
    /// </summary>
    public static void Read(ViIStream IS, out ZhengBaRankReward value)
    {
        Int16Serializer.Read(IS, out value.Rank);
        RewardPropertySerializer.Read(IS, out value.Reward);
        Int32Serializer.Read(IS, out value.Score);
    }

    public static void Read(ViIStream IS, out List<ZhengBaRankReward> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // For example, a count of 2 with 30 bytes left reads two records. A count of 31 returns an
        // empty list.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<ZhengBaRankReward>();
            return;
        }

        list = new List<ZhengBaRankReward>(cont);

        for (int i = 0; i < cont; ++i)
        {
            ZhengBaRankReward item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out ZhengBaRankReward value)
    {
        // value is created up front, so returning false still leaves it assigned.
        value = new ZhengBaRankReward();

        if (!Int16Serializer.Read(IS, out value.Rank))
        {
            return false;
        }

        // A reward that fails to read stops the record before Score is attempted.
        if (!RewardPropertySerializer.Read(IS, out value.Reward))
        {
            return false;
        }

        if (!Int32Serializer.Read(IS, out value.Score))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ZhengBaRankReward> list)
    {
        // A negative or unreadable count leaves list null and returns false.
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<ZhengBaRankReward>();

        for (int i = 0; i < cont; ++i)
        {
            ZhengBaRankReward item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}

/// <summary>
/// 参与条件信息
/// </summary>
public static class ConditionInfoSerializer
{
    /// <summary>
    /// Condition is written as an Int16, then Target as an Int32, with nothing between them.
    /// </summary>
    public static void Append(ViOStream OS, ConditionInfo value)
    {
        Int16Serializer.Append(OS, value.Condition);
        Int32Serializer.Append(OS, value.Target);
    }

    /// <summary>
    /// Writes the Int32 count, then each record in list order.
    /// </summary>
    public static void Append(ViOStream OS, List<ConditionInfo> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Fills both fields of the out struct, in write order.
    /// </summary>
    public static void Read(ViIStream IS, out ConditionInfo value)
    {
        Int16Serializer.Read(IS, out value.Condition);
        Int32Serializer.Read(IS, out value.Target);
    }

    public static void Read(ViIStream IS, out List<ConditionInfo> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // Either a negative count or one above the remaining bytes returns an empty list without
        // reading records.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<ConditionInfo>();
            return;
        }

        list = new List<ConditionInfo>(cont);

        for (int i = 0; i < cont; ++i)
        {
            ConditionInfo item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out ConditionInfo value)
    {
        // The struct is created first so that value is assigned when either read fails.
        value = new ConditionInfo();

        // Condition is checked before Target. A stream that ends after the Int16 returns false at
        // the second read.
        if (!Int16Serializer.Read(IS, out value.Condition))
        {
            return false;
        }

        if (!Int32Serializer.Read(IS, out value.Target))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ConditionInfo> list)
    {
        // list stays null unless the count is read and is at least zero.
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<ConditionInfo>();

        // Each record must read in full before it is added. The first failure returns false with
        // the earlier records kept.
        for (int i = 0; i < cont; ++i)
        {
            ConditionInfo item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}

/// <summary>
/// 诸侯争霸每日
/// </summary>
public static class ZhuZaiZhengBaDailyInfoSerializer
{
    /// <summary>
    /// This record is built from the other serializers: a string, two condition values, a task
    /// value, a rank-reward value, a reward, then an Int32. A change to any of those layouts
    /// changes this one.
    /// </summary>
    public static void Append(ViOStream OS, ZhuZaiZhengBaDailyInfo value)
    {
        StringSerializer.Append(OS, value.TargetName);
        // TodayCondition and TomorrowCondition both go through ConditionInfoSerializer. Writing
        // them in a different order from the readers would not necessarily cause a read failure,
        // but would mix the values up.
        ConditionInfoSerializer.Append(OS, value.TodayCondition);
        ConditionInfoSerializer.Append(OS, value.TomorrowCondition);
        CommonActivityInfoSerializer.Append(OS, value.TaskList);
        ZhengBaRankRewardSerializer.Append(OS, value.RankReward);
        RewardPropertySerializer.Append(OS, value.RoundReward);
        Int32Serializer.Append(OS, value.SunShineScore);
    }

    /// <summary>
    /// Writes the Int32 count, then each daily record with all its nested parts.
    /// </summary>
    public static void Append(ViOStream OS, List<ZhuZaiZhengBaDailyInfo> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads the parts in write order. Each nested serializer consumes its own share of the stream
    /// before the next part starts.
    /// </summary>
    public static void Read(ViIStream IS, out ZhuZaiZhengBaDailyInfo value)
    {
        StringSerializer.Read(IS, out value.TargetName);
        ConditionInfoSerializer.Read(IS, out value.TodayCondition);
        ConditionInfoSerializer.Read(IS, out value.TomorrowCondition);
        CommonActivityInfoSerializer.Read(IS, out value.TaskList);
        ZhengBaRankRewardSerializer.Read(IS, out value.RankReward);
        RewardPropertySerializer.Read(IS, out value.RoundReward);
        Int32Serializer.Read(IS, out value.SunShineScore);
    }

    public static void Read(ViIStream IS, out List<ZhuZaiZhengBaDailyInfo> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // Only the outer count is checked here. The nested lists and rewards are read by their own
        // serializers.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<ZhuZaiZhengBaDailyInfo>();
            return;
        }

        // The capacity stays within the remaining byte count, because of the check above.
        list = new List<ZhuZaiZhengBaDailyInfo>(cont);

        for (int i = 0; i < cont; ++i)
        {
            ZhuZaiZhengBaDailyInfo item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out ZhuZaiZhengBaDailyInfo value)
    {
        // value is created first so that it is assigned on every return path.
        value = new ZhuZaiZhengBaDailyInfo();

        if (!StringSerializer.Read(IS, out value.TargetName))
        {
            return false;
        }

        if (!ConditionInfoSerializer.Read(IS, out value.TodayCondition))
        {
            return false;
        }

        if (!ConditionInfoSerializer.Read(IS, out value.TomorrowCondition))
        {
            return false;
        }

        // If the task value cannot be read, the rank reward, round reward and SunShineScore are
        // not attempted.
        if (!CommonActivityInfoSerializer.Read(IS, out value.TaskList))
        {
            return false;
        }

        if (!ZhengBaRankRewardSerializer.Read(IS, out value.RankReward))
        {
            return false;
        }

        if (!RewardPropertySerializer.Read(IS, out value.RoundReward))
        {
            return false;
        }

        // SunShineScore is the last field, so reaching the true return means every nested reader
        // succeeded.
        if (!Int32Serializer.Read(IS, out value.SunShineScore))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ZhuZaiZhengBaDailyInfo> list)
    {
        // null means the count itself failed or was negative. Later failures leave a non-null list
        // holding the records read so far.
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<ZhuZaiZhengBaDailyInfo>();

        // Records are read one after another from the same stream. A failure inside any nested
        // part of a record stops the whole list with false.
        for (int i = 0; i < cont; ++i)
        {
            ZhuZaiZhengBaDailyInfo item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}
