// 本文件是代码自动生成的, 不要手动修改
using System;
using System.Collections.Generic;

/// <summary>
/// 用于序列化操服活动期间信息
/// </summary>
public static class EightDayPropertySerializer
{
    /// <summary>
    /// Progress is written as an Int32, then RewardState as an Int8, back to back with nothing
    /// between them. Both readers must take them in this order.
    /// </summary>
    public static void Append(ViOStream OS, EightDayProperty value)
    {
        Int32Serializer.Append(OS, value.Progress);
        Int8Serializer.Append(OS, value.RewardState);
    }

    /// <summary>
    /// The count prefix comes first, then the records. An empty list writes only the count 0.
    /// </summary>
    public static void Append(ViOStream OS, List<EightDayProperty> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The out struct is filled field by field. The binary reader has no failure result, so a short
    /// stream is dealt with however Int32Serializer and Int8Serializer deal with it.
    /// </summary>
    public static void Read(ViIStream IS, out EightDayProperty value)
    {
        Int32Serializer.Read(IS, out value.Progress);
        Int8Serializer.Read(IS, out value.RewardState);
    }

    public static void Read(ViIStream IS, out List<EightDayProperty> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // For example, a count of 3 with 20 bytes remaining passes, and three records are read. A
        // count of 30 with 20 bytes remaining returns an empty list, and no records are read past
        // the count.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<EightDayProperty>();
            return;
        }

        list = new List<EightDayProperty>(cont);

        for (int i = 0; i < cont; ++i)
        {
            EightDayProperty item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    /// <summary>
    /// Returns false at the first field that fails, without trying the fields after it.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayProperty value)
    {
        value = new EightDayProperty();

        if (!Int32Serializer.Read(IS, out value.Progress))
        {
            return false;
        }

        if (!Int8Serializer.Read(IS, out value.RewardState))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A negative count fails here, with list left null. The binary reader instead gives an empty
    /// list for the same input.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<EightDayProperty> list)
    {
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<EightDayProperty>();

        // A failed item stops the loop and returns false, and the items added before it stay in
        // list.
        for (int i = 0; i < cont; ++i)
        {
            EightDayProperty item;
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
/// 用于序列化向服务器发送的字符流
/// </summary>
public static class StructStreamSerializer
{
    /// <summary>
    /// StructStream has one string field, so its wire form is exactly what StringSerializer writes
    /// for that string.
    /// </summary>
    public static void Append(ViOStream OS, StructStream value)
    {
        StringSerializer.Append(OS, value.STStream);
    }

    /// <summary>
    /// Same layout as the other list writers: an Int32 count, then each string record.
    /// </summary>
    public static void Append(ViOStream OS, List<StructStream> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    public static void Read(ViIStream IS, out StructStream value)
    {
        // This is the struct's only field, so reading it fully assigns the out value.
        StringSerializer.Read(IS, out value.STStream);
    }

    public static void Read(ViIStream IS, out List<StructStream> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // A count of 0 passes this check and yields an empty list from the loop below. A count of
        // 5 with 4 bytes left returns an empty list here instead.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<StructStream>();
            return;
        }

        list = new List<StructStream>(cont);

        for (int i = 0; i < cont; ++i)
        {
            StructStream item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out StructStream value)
    {
        // The struct is created before the read, so value is set even when the string read fails.
        value = new StructStream();

        if (!StringSerializer.Read(IS, out value.STStream))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// list stays null only when the count cannot be read or is negative. After that, a failure
    /// leaves the records read so far in place.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<StructStream> list)
    {
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        // The list starts empty with no capacity hint, because cont is never compared with any
        // remaining length on this stream.
        list = new List<StructStream>();

        for (int i = 0; i < cont; ++i)
        {
            StructStream item;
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
/// 所有活动基本字段
/// </summary>
public static class OperateActivityBaseSerializer
{
    /// <summary>
    /// The seven fields go out in a fixed sequence: an Int32, an Int16, a string, an Int16, two
    /// Int64 values and an Int8. The readers below follow exactly this sequence.
    /// </summary>
    public static void Append(ViOStream OS, OperateActivityBase value)
    {
        Int32Serializer.Append(OS, value.Index);
        Int16Serializer.Append(OS, value.Type);
        StringSerializer.Append(OS, value.Name);
        Int16Serializer.Append(OS, value.Weight);
        // StartTime and FinishTime are both Int64 and use the same serializer. Swapping the pair
        // on only one side would not make a read fail; it would exchange the two values.
        Int64Serializer.Append(OS, value.StartTime);
        Int64Serializer.Append(OS, value.FinishTime);
        Int8Serializer.Append(OS, value.RedPoint);
    }

    /// <summary>
    /// Writes an Int32 count, then each record through the single-value Append above.
    /// </summary>
    public static void Append(ViOStream OS, List<OperateActivityBase> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Because the record contains a string, its length on the stream varies. Each field must be
    /// read in turn to reach the next one.
    /// </summary>
    public static void Read(ViIStream IS, out OperateActivityBase value)
    {
        Int32Serializer.Read(IS, out value.Index);
        Int16Serializer.Read(IS, out value.Type);
        StringSerializer.Read(IS, out value.Name);
        Int16Serializer.Read(IS, out value.Weight);
        Int64Serializer.Read(IS, out value.StartTime);
        Int64Serializer.Read(IS, out value.FinishTime);
        Int8Serializer.Read(IS, out value.RedPoint);
    }

    public static void Read(ViIStream IS, out List<OperateActivityBase> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // A count below zero, or above the bytes left after the count, returns an empty list
        // without reading any record.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<OperateActivityBase>();
            return;
        }

        list = new List<OperateActivityBase>(cont);

        for (int i = 0; i < cont; ++i)
        {
            OperateActivityBase item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    /// <summary>
    /// Each field is checked in write order, and the first failed read returns false. The fields
    /// after it are not attempted.
    /// </summary>
    public static bool Read(ViStringIStream IS, out OperateActivityBase value)
    {
        value = new OperateActivityBase();

        if (!Int32Serializer.Read(IS, out value.Index))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.Type))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Name))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.Weight))
        {
            return false;
        }

        if (!Int64Serializer.Read(IS, out value.StartTime))
        {
            return false;
        }

        if (!Int64Serializer.Read(IS, out value.FinishTime))
        {
            return false;
        }

        if (!Int8Serializer.Read(IS, out value.RedPoint))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<OperateActivityBase> list)
    {
        list = null;

        Int32 cont;
        // The count read and the sign check share one condition. Either failure returns false with
        // list still null.
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        // No capacity hint is given here, so even a very large count only grows the list as items
        // are actually read.
        list = new List<OperateActivityBase>();

        for (int i = 0; i < cont; ++i)
        {
            OperateActivityBase item;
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
/// 操作类活动具体信息
/// </summary>
public static class CommonActivityInfoSerializer
{
    /// <summary>
    /// The three Int32 fields come first, then Consume and Reward through RewardPropertySerializer.
    /// Because the two reward fields share a serializer, a mismatched order between writer and
    /// reader would not show as a read error.
    /// </summary>
    public static void Append(ViOStream OS, CommonActivityInfo value)
    {
        Int32Serializer.Append(OS, value.TaskID);
        Int32Serializer.Append(OS, value.Param);
        Int32Serializer.Append(OS, value.MaxNum);
        RewardPropertySerializer.Append(OS, value.Consume);
        RewardPropertySerializer.Append(OS, value.Reward);
    }

    /// <summary>
    /// A null list throws at list.Count. An empty one writes only the count 0.
    /// </summary>
    public static void Append(ViOStream OS, List<CommonActivityInfo> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads in the same order that Append writes, filling every field of the out struct so the
    /// method compiles.
    /// </summary>
    public static void Read(ViIStream IS, out CommonActivityInfo value)
    {
        Int32Serializer.Read(IS, out value.TaskID);
        Int32Serializer.Read(IS, out value.Param);
        Int32Serializer.Read(IS, out value.MaxNum);
        RewardPropertySerializer.Read(IS, out value.Consume);
        RewardPropertySerializer.Read(IS, out value.Reward);
    }

    public static void Read(ViIStream IS, out List<CommonActivityInfo> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // The check compares an item count with a byte count. A count of 4 passes when 4 or more
        // bytes remain after it.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<CommonActivityInfo>();
            return;
        }

        list = new List<CommonActivityInfo>(cont);

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityInfo item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out CommonActivityInfo value)
    {
        value = new CommonActivityInfo();

        // The three Int32 reads are checked one at a time, so a stream that ends inside MaxNum
        // returns false before any reward field is read.
        if (!Int32Serializer.Read(IS, out value.TaskID))
        {
            return false;
        }

        if (!Int32Serializer.Read(IS, out value.Param))
        {
            return false;
        }

        if (!Int32Serializer.Read(IS, out value.MaxNum))
        {
            return false;
        }

        // A failure inside RewardPropertySerializer also ends this record with false.
        if (!RewardPropertySerializer.Read(IS, out value.Consume))
        {
            return false;
        }

        if (!RewardPropertySerializer.Read(IS, out value.Reward))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CommonActivityInfo> list)
    {
        list = null;

        Int32 cont;
        // list stays null on this path. Callers get a non-null list only once the count has been
        // read and is zero or more.
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<CommonActivityInfo>();

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityInfo item;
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
/// 操作类活动信息
/// </summary>
public static class CommonActivityDetailSerializer
{
    /// <summary>
    /// The List field is written through CommonActivityInfoSerializer after the six flat fields. A
    /// change to CommonActivityInfo's layout therefore also changes this record's layout.
    /// </summary>
    public static void Append(ViOStream OS, CommonActivityDetail value)
    {
        Int32Serializer.Append(OS, value.Index);
        Int16Serializer.Append(OS, value.Type);
        Int16Serializer.Append(OS, value.ConditionType);
        Int16Serializer.Append(OS, value.ConditionParam);
        StringSerializer.Append(OS, value.Icon);
        StringSerializer.Append(OS, value.Title);
        // The nested value comes last, so a reader that stops early here has already filled all
        // the flat fields.
        CommonActivityInfoSerializer.Append(OS, value.List);
    }

    public static void Append(ViOStream OS, List<CommonActivityDetail> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Each field is read in turn, ending with the nested value read through
    /// CommonActivityInfoSerializer.
    /// </summary>
    public static void Read(ViIStream IS, out CommonActivityDetail value)
    {
        Int32Serializer.Read(IS, out value.Index);
        Int16Serializer.Read(IS, out value.Type);
        Int16Serializer.Read(IS, out value.ConditionType);
        Int16Serializer.Read(IS, out value.ConditionParam);
        StringSerializer.Read(IS, out value.Icon);
        StringSerializer.Read(IS, out value.Title);
        CommonActivityInfoSerializer.Read(IS, out value.List);
    }

    public static void Read(ViIStream IS, out List<CommonActivityDetail> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // The count check covers only the outer list. Each nested value is read by
        // CommonActivityInfoSerializer with its own handling.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<CommonActivityDetail>();
            return;
        }

        // The capacity is at most the remaining byte count, so a damaged count cannot request an
        // outsized buffer.
        list = new List<CommonActivityDetail>(cont);

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityDetail item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out CommonActivityDetail value)
    {
        value = new CommonActivityDetail();

        if (!Int32Serializer.Read(IS, out value.Index))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.Type))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.ConditionType))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.ConditionParam))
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

        // A failure while reading the nested value makes this whole record fail. That false then
        // ends the list reader below.
        if (!CommonActivityInfoSerializer.Read(IS, out value.List))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The outer count is read and checked first. Each record, including its nested value, is then
    /// read in sequence.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<CommonActivityDetail> list)
    {
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<CommonActivityDetail>();

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityDetail item;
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
/// 用于序列化本分活动进度相关信息
/// </summary>
public static class CommonActivityPropertySerializer
{
    /// <summary>
    /// Two Int32 fields, TaskID then Progress, come first, followed by the Int8 Flag.
    /// </summary>
    public static void Append(ViOStream OS, CommonActivityProperty value)
    {
        Int32Serializer.Append(OS, value.TaskID);
        Int32Serializer.Append(OS, value.Progress);
        Int8Serializer.Append(OS, value.Flag);
    }

    /// <summary>
    /// Writes the Int32 count first, then each record in list order.
    /// </summary>
    public static void Append(ViOStream OS, List<CommonActivityProperty> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Fills TaskID, Progress and Flag of the out struct in write order.
    /// </summary>
    public static void Read(ViIStream IS, out CommonActivityProperty value)
    {
        Int32Serializer.Read(IS, out value.TaskID);
        Int32Serializer.Read(IS, out value.Progress);
        Int8Serializer.Read(IS, out value.Flag);
    }

    public static void Read(ViIStream IS, out List<CommonActivityProperty> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // For example, with 9 bytes left after the count, a count of 1 reads one record. A count
        // of 10 returns an empty list with nothing read.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<CommonActivityProperty>();
            return;
        }

        list = new List<CommonActivityProperty>(cont);

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityProperty item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out CommonActivityProperty value)
    {
        // value exists before the first read, so every early return still hands back an assigned
        // struct.
        value = new CommonActivityProperty();

        if (!Int32Serializer.Read(IS, out value.TaskID))
        {
            return false;
        }

        if (!Int32Serializer.Read(IS, out value.Progress))
        {
            return false;
        }

        if (!Int8Serializer.Read(IS, out value.Flag))
        {
            return false;
        }

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CommonActivityProperty> list)
    {
        // null here marks a count that could not be read or was negative. A later item failure
        // returns false with a non-null, partly filled list.
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<CommonActivityProperty>();

        for (int i = 0; i < cont; ++i)
        {
            CommonActivityProperty item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}
