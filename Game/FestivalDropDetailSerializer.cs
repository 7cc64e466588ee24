// 本文件是代码自动生成的, 不要手动修改
using System;
using System.Collections.Generic;

/// <summary>
/// 节日掉落信息
/// </summary>
public static class FestivalDropDetailSerializer
{
    /// <summary>
    /// Writes the six fields in a fixed order, with no field tags or field lengths of its own. Both
    /// Read overloads below take the fields in this same order, so any reordering or added field
    /// must be made in all three methods.
    /// </summary>
    public static void Append(ViOStream OS, FestivalDropDetail value)
    {
        Int32Serializer.Append(OS, value.Index);
        StringSerializer.Append(OS, value.Icon);
        StringSerializer.Append(OS, value.Note);
        StringSerializer.Append(OS, value.Describe);
        RewardPropertySerializer.Append(OS, value.Rewards);
        Int16Serializer.Append(OS, value.SystemTypeList);
    }

    /// <summary>
    /// Writes the item count as an Int32, then each record in list order. For example, two records
    /// become the count 2, then record one, then record two. A null list throws at list.Count.
    /// </summary>
    public static void Append(ViOStream OS, List<FestivalDropDetail> list)
    {
        int count = list.Count;
        OS.Append(count);

        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// FestivalDropDetail must be a struct, because its fields are filled through an out parameter
    /// that was never assigned as a whole. Every field must be assigned here for the method to
    /// compile. No per-field failure is reported.
    /// </summary>
    public static void Read(ViIStream IS, out FestivalDropDetail value)
    {
        Int32Serializer.Read(IS, out value.Index);
        StringSerializer.Read(IS, out value.Icon);
        StringSerializer.Read(IS, out value.Note);
        StringSerializer.Read(IS, out value.Describe);
        RewardPropertySerializer.Read(IS, out value.Rewards);
        Int16Serializer.Read(IS, out value.SystemTypeList);
    }

    public static void Read(ViIStream IS, out List<FestivalDropDetail> list)
    {
        Int32 cont;
        IS.Read(out cont);

        // RemainLength is checked after the count has been read. With 10 bytes left, a count of 12
        // or -1 returns an empty list. Keeping the count no larger than the remaining length also
        // bounds the capacity passed to the List constructor.
        if (cont < 0 || cont > IS.RemainLength)
        {
            // 数组数量比剩余字节还大, 数据不完整.
            list = new List<FestivalDropDetail>();
            return;
        }

        list = new List<FestivalDropDetail>(cont);

        for (int i = 0; i < cont; ++i)
        {
            FestivalDropDetail item;
            Read(IS, out item);
            list.Add(item);
        }
    }

    public static bool Read(ViStringIStream IS, out FestivalDropDetail value)
    {
        // Creating value first means the out parameter is assigned on every early return. On
        // false, value holds whatever the fields read before the failure produced.
        value = new FestivalDropDetail();

        if (!Int32Serializer.Read(IS, out value.Index))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Icon))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Note))
        {
            return false;
        }

        if (!StringSerializer.Read(IS, out value.Describe))
        {
            return false;
        }

        if (!RewardPropertySerializer.Read(IS, out value.Rewards))
        {
            return false;
        }

        if (!Int16Serializer.Read(IS, out value.SystemTypeList))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Unlike the binary list reader, this one has no remaining-length check and no capacity hint.
    /// A negative count fails with a null list, and a count of 0 succeeds with an empty list.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<FestivalDropDetail> list)
    {
        list = null;

        Int32 cont;
        if (!IS.Read(out cont) || cont < 0)
        {
            return false;
        }

        list = new List<FestivalDropDetail>();

        for (int i = 0; i < cont; ++i)
        {
            FestivalDropDetail item;
            if (!Read(IS, out item))
            {
                return false;
            }

            list.Add(item);
        }

        return true;
    }
}
