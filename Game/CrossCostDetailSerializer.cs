/*
 * Serializes CrossCostDetail as a 64-bit RewardTime, two 32-bit fields, and then values handled by
 * ConditionInfoSerializer, CrossCostExchangeSerializer and ZhengBaRankRewardSerializer, so one
 * record nests those serializers' formats. The write order in Append is the read order for both
 * readers. The ViIStream reads return nothing and bound a list count by RemainLength. The
 * ViStringIStream reads return false at the first field or element that fails.
 */
using System.Collections.Generic;

public static class CrossCostDetailSerializer
{
    public static void Append(ViOStream OS, CrossCostDetail value)
    {
        Int64Serializer.Append(OS, value.RewardTime);
        Int32Serializer.Append(OS, value.ScoreRate);
        Int32Serializer.Append(OS, value.RankScore);
        // The nested values follow the three scalar fields; moving any of them shifts every later
        // field for both readers.
        ConditionInfoSerializer.Append(OS, value.Condition);
        CrossCostExchangeSerializer.Append(OS, value.ExchangeList);
        ZhengBaRankRewardSerializer.Append(OS, value.RankList);
    }

    public static void Append(ViOStream OS, List<CrossCostDetail> list)
    {	
        int count = list.Count;
        OS.Append(count);
        foreach(CrossCostDetail value in list)
        {
            Append(OS, value);
        }
    }
    
    public static void Read(ViIStream IS, out CrossCostDetail value)
    {
        // This compiles only because CrossCostDetail is a struct whose every field gets an out
        // read. A field added to the type without a read here is a compile error.
        Int64Serializer.Read(IS, out value.RewardTime);
        Int32Serializer.Read(IS, out value.ScoreRate);
        Int32Serializer.Read(IS, out value.RankScore);
        ConditionInfoSerializer.Read(IS, out value.Condition);
        CrossCostExchangeSerializer.Read(IS, out value.ExchangeList);
        ZhengBaRankRewardSerializer.Read(IS, out value.RankList);
    }

    public static void Read(ViIStream IS, out List<CrossCostDetail> list)
    {
        int count;
        IS.Read(out count);
        // Count 0 passes the check and produces an empty list through the normal path. A negative
        // count, or one larger than RemainLength (e.g. 30 with 8 left), returns an empty list and
        // consumes nothing after the count.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<CrossCostDetail>();
            return;
        }  
        list = new List<CrossCostDetail>(count);
        for(int i=0; i<count; i++)
        {
            CrossCostDetail add;
            Read(IS, out add);
            list.Add(add);
        } 
    }
    
    public static bool Read(ViStringIStream IS, out CrossCostDetail value)
    {
        // Creating the value first keeps the out parameter assigned on an early return. Fields
        // after the failing one keep default values.
        value = new CrossCostDetail();
        if (Int64Serializer.Read(IS, out value.RewardTime) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.ScoreRate) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.RankScore) == false)
            return false;

        if (ConditionInfoSerializer.Read(IS, out value.Condition) == false)
            return false;

        if (CrossCostExchangeSerializer.Read(IS, out value.ExchangeList) == false)
            return false;

        if (ZhengBaRankRewardSerializer.Read(IS, out value.RankList) == false)
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CrossCostDetail> list)
    {
        // Null stays only if the count cannot be read or is negative. An element failure returns
        // false with the entries read so far.
        list = null;
        int count;
        // Unlike the ViIStream path there is no RemainLength bound here, and the list grows
        // without a preset capacity.
        if(IS.Read(out count) == false || count < 0)
           return false;
        list = new List<CrossCostDetail>();
        for (int i = 0; i < count; i++)
        {
            CrossCostDetail temp;
            if(Read(IS, out temp) == false)
                return false;
            list.Add(temp);
        }
        return true;
    }
}
