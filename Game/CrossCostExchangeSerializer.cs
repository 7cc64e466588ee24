/*
 * Reads and writes CrossCostExchange records: an 8-bit Index, three 32-bit fields (MaxNum,
 * MinScore, Cost) and a Reward encoded by RewardPropertySerializer. Lists are an int count
 * followed by that many records. The ViIStream overloads return nothing and cap the count against
 * RemainLength. The ViStringIStream overloads check every step and return false as soon as one
 * fails.
 */
using System;
using System.Collections.Generic;

public static class CrossCostExchangeSerializer
{
    public static void Append(ViOStream OS, CrossCostExchange value)
    {
        // Index is written with the 8-bit serializer, so both readers must use Int8Serializer too.
        // A different width would misalign MaxNum and every field after it.
        Int8Serializer.Append(OS, value.Index);
        Int32Serializer.Append(OS, value.MaxNum);
        Int32Serializer.Append(OS, value.MinScore);
        Int32Serializer.Append(OS, value.Cost);
        RewardPropertySerializer.Append(OS, value.Reward);
    }

    public static void Append(ViOStream OS, List<CrossCostExchange> list)
    {	
        int count = list.Count;
        OS.Append(count);
        foreach(CrossCostExchange value in list)
        {
            Append(OS, value);
        }
    }
    
    public static void Read(ViIStream IS, out CrossCostExchange value)
    {
        // value is never constructed here: as a struct, it is fully assigned by the five out
        // reads. A new field needs a matching read.
        Int8Serializer.Read(IS, out value.Index);
        Int32Serializer.Read(IS, out value.MaxNum);
        Int32Serializer.Read(IS, out value.MinScore);
        Int32Serializer.Read(IS, out value.Cost);
        RewardPropertySerializer.Read(IS, out value.Reward);
    }

    public static void Read(ViIStream IS, out List<CrossCostExchange> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above RemainLength (e.g. 100 with 20 left), returns an empty
        // list without consuming elements.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<CrossCostExchange>();
            return;
        }  
        list = new List<CrossCostExchange>(count);
        for(int i=0; i<count; i++)
        {
            CrossCostExchange add;
            Read(IS, out add);
            list.Add(add);
        } 
    }
    
    public static bool Read(ViStringIStream IS, out CrossCostExchange value)
    {
        // Fields up to the failing one hold read values; the rest stay default.
        value = new CrossCostExchange();
        if (Int8Serializer.Read(IS, out value.Index) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.MaxNum) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.MinScore) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.Cost) == false)
            return false;

        if (RewardPropertySerializer.Read(IS, out value.Reward) == false)
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CrossCostExchange> list)
    {
        // Null is returned only when the count itself fails to parse or is negative. A later
        // element failure leaves a partial list together with false.
        list = null;
        int count;
        // A count of 0 returns an empty list with true. No upper bound is checked on this path.
        if(IS.Read(out count) == false || count < 0)
           return false;
        list = new List<CrossCostExchange>();
        for (int i = 0; i < count; i++)
        {
            CrossCostExchange temp;
            if(Read(IS, out temp) == false)
                return false;
            list.Add(temp);
        }
        return true;
    }
}
