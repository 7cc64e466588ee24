// 本文件是代码自动生成的, 不要手动修改
using System;
using System.Collections.Generic;

/// <summary>
/// 下一个双倍奖励具体信息
/// </summary>
public static class NextDoubleRewardSerializer
{
    /// <summary>
    /// BeginTime and EndTimeTime are both Int64. SystemType follows as an Int16, then MultiNum as
    /// an Int8.
    /// </summary>
    public static void Append(ViOStream OS, NextDoubleReward value)
    {
        // Because the two times share a type and serializer, exchanging them on one side only
        // would not cause a read failure; the values would just be swapped.
        Int64Serializer.Append(OS, value.BeginTime);
        Int64Serializer.Append(OS, value.EndTimeTime);
        Int16Serializer.Append(OS, value.SystemType);
        Int8Serializer.Append(OS, value.MultiNum);
    }

    /// <summary>
    /// Writes an Int32 count, then each record through the single-value Append above.
    /// </summary>
    public static void Append(ViOStream OS, List<NextDoubleReward> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads the four fields of the out struct in write order. No failure is reported.
    /// </summary>
    public static void Read(ViIStream IS, out NextDoubleReward value)
    {
        Int64Serializer.Read(IS, out value.BeginTime);
        Int64Serializer.Read(IS, out value.EndTimeTime);
        Int16Serializer.Read(IS, out value.SystemType);
        Int8Serializer.Read(IS, out value.MultiNum);
    }

    public static void Read(ViIStream IS, out List<NextDoubleReward> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // A count of -1, or any count larger than the bytes left after it, returns an empty list.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<NextDoubleReward>();
            return;
        }

        list = new List<NextDoubleReward>(cont);

        for (int i = 0; i < cont; ++i)
        {
            NextDoubleReward item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out NextDoubleReward value)
    {
        // The struct is created before reading, so value is assigned on each return.
        value = new NextDoubleReward();

        // The first failed field returns false, and the fields after it are not read.
        if (!Int64Serializer.Read(IS, out value.BeginTime))
        {
            return false;
        }

        if (!Int64Serializer.Read(IS, out value.EndTimeTime))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.SystemType))
        {
            return false;
        }

        if (!Int8Serializer.Read(IS, out value.MultiNum))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// list is null only when the count read fails or the count is negative.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<NextDoubleReward> list)
    {
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        // Starts with no capacity hint, because this stream's count is not checked against a
        // remaining length.
        list = new List<NextDoubleReward>();

        for (int i = 0; i < cont; ++i)
        {
            NextDoubleReward item;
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
/// 双倍奖励具体信息
/// </summary>
public static class DoubleRewardDetailSerializer
{
    /// <summary>
    /// NextList is written last, through NextDoubleRewardSerializer. Any change to
    /// NextDoubleReward's layout carries into this record.
    /// </summary>
    public static void Append(ViOStream OS, DoubleRewardDetail value)
    {
        Int32Serializer.Append(OS, value.Index);
        StringSerializer.Append(OS, value.Icon);
        StringSerializer.Append(OS, value.Title);
        Int16Serializer.Append(OS, value.SystemType);
        Int8Serializer.Append(OS, value.MultiNum);
        NextDoubleRewardSerializer.Append(OS, value.NextList);
    }

    /// <summary>
    /// Count first, then each record, including its nested NextList.
    /// </summary>
    public static void Append(ViOStream OS, List<DoubleRewardDetail> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads the five flat fields, then hands NextList to NextDoubleRewardSerializer.
    /// </summary>
    public static void Read(ViIStream IS, out DoubleRewardDetail value)
    {
        Int32Serializer.Read(IS, out value.Index);
        StringSerializer.Read(IS, out value.Icon);
        StringSerializer.Read(IS, out value.Title);
        Int16Serializer.Read(IS, out value.SystemType);
        Int8Serializer.Read(IS, out value.MultiNum);
        NextDoubleRewardSerializer.Read(IS, out value.NextList);
    }

    public static void Read(ViIStream IS, out List<DoubleRewardDetail> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // The check applies only to the outer count. NextDoubleRewardSerializer makes its own
        // check for each nested count.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<DoubleRewardDetail>();
            return;
        }

        // The capacity is bounded by the remaining bytes, because of the check above.
        list = new List<DoubleRewardDetail>(cont);

        for (int i = 0; i < cont; ++i)
        {
            DoubleRewardDetail item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out DoubleRewardDetail value)
    {
        // value is created first so that it is assigned on every return path.
        value = new DoubleRewardDetail();

        if (!Int32Serializer.Read(IS, out value.Index))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Icon))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Title))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.SystemType))
        {
            return false;
        }

        if (!Int8Serializer.Read(IS, out value.MultiNum))
        {
            return false;
        }

        // If the nested read fails, this record fails as well. The list reader below then stops
        // with false.
        if (!NextDoubleRewardSerializer.Read(IS, out value.NextList))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<DoubleRewardDetail> list)
    {
        // Stays null if the count cannot be read or is negative.
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<DoubleRewardDetail>();

        // Items are added only after a successful read, so on false the list holds just the
        // records that were fully read.
        for (int i = 0; i < cont; ++i)
        {
            DoubleRewardDetail item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}
