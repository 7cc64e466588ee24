/*
 * Encodes CrossCostSelfInfo as Score, SelfRank, a StepList via CrossCostStepInfoSerializer,
 * RewardFlag, and a TopShowList via GlobalPlayerRankSerializer. This fixed order is shared by
 * Append and both readers, and lists of records use an int count prefix. Binary reads are
 * unchecked and cap counts at RemainLength. String-stream reads return false on the first failure.
 */
using System.Collections.Generic;

public static class CrossCostSelfInfoSerializer
{
    public static void Append(ViOStream OS, CrossCostSelfInfo value)
    {
        Int32Serializer.Append(OS, value.Score);
        Int32Serializer.Append(OS, value.SelfRank);
        // StepList sits between SelfRank and RewardFlag, so its nested data comes mid-record. The
        // readers must decode it in the same place or RewardFlag reads the wrong bytes.
        CrossCostStepInfoSerializer.Append(OS, value.StepList);
        Int32Serializer.Append(OS, value.RewardFlag);
        GlobalPlayerRankSerializer.Append(OS, value.TopShowList);
    }

    public static void Append(ViOStream OS, List<CrossCostSelfInfo> list)
    {	
        int count = list.Count;
        OS.Append(count);
        foreach(CrossCostSelfInfo value in list)
        {
            Append(OS, value);
        }
    }
    
    public static void Read(ViIStream IS, out CrossCostSelfInfo value)
    {
        // Direct out reads into the fields work because the type is a struct and every field is
        // covered.
        Int32Serializer.Read(IS, out value.Score);
        Int32Serializer.Read(IS, out value.SelfRank);
        CrossCostStepInfoSerializer.Read(IS, out value.StepList);
        Int32Serializer.Read(IS, out value.RewardFlag);
        GlobalPlayerRankSerializer.Read(IS, out value.TopShowList);
    }

    public static void Read(ViIStream IS, out List<CrossCostSelfInfo> list)
    {
        int count;
        IS.Read(out count);
        // Out-of-range counts, negative or above RemainLength, give an empty list rather than a
        // partial one.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<CrossCostSelfInfo>();
            return;
        }  
        list = new List<CrossCostSelfInfo>(count);
        for(int i=0; i<count; i++)
        {
            CrossCostSelfInfo add;
            Read(IS, out add);
            list.Add(add);
        } 
    }
    
    public static bool Read(ViStringIStream IS, out CrossCostSelfInfo value)
    {
        // Assigned up front so an early false still leaves a defined value.
        value = new CrossCostSelfInfo();
        if (Int32Serializer.Read(IS, out value.Score) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.SelfRank) == false)
            return false;

        if (CrossCostStepInfoSerializer.Read(IS, out value.StepList) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.RewardFlag) == false)
            return false;

        if (GlobalPlayerRankSerializer.Read(IS, out value.TopShowList) == false)
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CrossCostSelfInfo> list)
    {
        // Null is left only when the count fails or is negative. Element failures return false
        // with a partial list.
        list = null;
        int count;
        // This path has no RemainLength check.
        if(IS.Read(out count) == false || count < 0)
           return false;
        list = new List<CrossCostSelfInfo>();
        for (int i = 0; i < count; i++)
        {
            CrossCostSelfInfo temp;
            if(Read(IS, out temp) == false)
                return false;
            list.Add(temp);
        }
        return true;
    }
}
