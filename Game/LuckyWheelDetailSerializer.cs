/*
 * Moves LuckyWheelDetail through the stream as four leading members and then four more handed to
 * other serializers. The leading members are OnceScore, the CostItem record via
 * ConsumeItemsSerializer, CostValue and EliteMinScore. The last four go to
 * RewardPropertySerializer and ZhengBaRankRewardSerializer. Each nested call uses whichever
 * overload matches the member's type, so the bytes here are those serializers' formats laid end to
 * end. The ViIStream path returns nothing, while the ViStringIStream path stops at the first
 * member whose reader returns false.
 */
using System.Collections.Generic;




public static class LuckyWheelDetailSerializer
{
    public static void Append(ViOStream OS, LuckyWheelDetail value)
    {
        Int8Serializer.Append(OS, value.OnceScore);
        ConsumeItemsSerializer.Append(OS, value.CostItem);
        Int8Serializer.Append(OS, value.CostValue);
        Int32Serializer.Append(OS, value.EliteMinScore);
        // The three ZhengBaRankReward members share one serializer, so only their position tells
        // NormalRankList, EliteRankList and ScoreRewardList apart on the wire. Swapping two of
        // these lines without swapping the reads silently swaps their data.
        RewardPropertySerializer.Append(OS, value.LuckyWheelList);
        ZhengBaRankRewardSerializer.Append(OS, value.NormalRankList);
        ZhengBaRankRewardSerializer.Append(OS, value.EliteRankList);
        ZhengBaRankRewardSerializer.Append(OS, value.ScoreRewardList);
    }

    public static void Append(ViOStream OS, List<LuckyWheelDetail> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (LuckyWheelDetail value in list)
        {
            LuckyWheelDetailSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out LuckyWheelDetail value)
    {
        // Every member is read in the Append order. Because value is an out struct, the compiler
        // forces each field to appear here.
        Int8Serializer.Read(IS, out value.OnceScore);
        ConsumeItemsSerializer.Read(IS, out value.CostItem);
        Int8Serializer.Read(IS, out value.CostValue);
        Int32Serializer.Read(IS, out value.EliteMinScore);
        RewardPropertySerializer.Read(IS, out value.LuckyWheelList);
        ZhengBaRankRewardSerializer.Read(IS, out value.NormalRankList);
        ZhengBaRankRewardSerializer.Read(IS, out value.EliteRankList);
        ZhengBaRankRewardSerializer.Read(IS, out value.ScoreRewardList);
    }

    public static void Read(ViIStream IS, out List<LuckyWheelDetail> list)
    {
        int count;
        IS.Read(out count);
        // Example: a count of 2 with RemainLength 100 reads two details. A count of 101 returns an
        // empty list with the count already consumed.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<LuckyWheelDetail>();
            return;
        }
        list = new List<LuckyWheelDetail>(count);
        for (int i = 0; i < count; ++i)
        {
            LuckyWheelDetail value;
            LuckyWheelDetailSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out LuckyWheelDetail value)
    {
        // default gives every member its zero or null value. A failure after CostValue therefore
        // leaves EliteMinScore and the four later members at those defaults.
        value = default(LuckyWheelDetail);
        if (!Int8Serializer.Read(IS, out value.OnceScore))
        {
            return false;
        }
        if (!ConsumeItemsSerializer.Read(IS, out value.CostItem))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.CostValue))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.EliteMinScore))
        {
            return false;
        }
        if (!RewardPropertySerializer.Read(IS, out value.LuckyWheelList))
        {
            return false;
        }
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.NormalRankList))
        {
            return false;
        }
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.EliteRankList))
        {
            return false;
        }
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.ScoreRewardList))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<LuckyWheelDetail> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        if (count < 0)
        {
            return false;
        }
        // The list is created only after a valid count. An element failure returns false and keeps
        // the earlier details.
        list = new List<LuckyWheelDetail>();
        for (int i = 0; i < count; ++i)
        {
            LuckyWheelDetail value;
            if (!LuckyWheelDetailSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
