/*
 * Serializes CrossCostStepInfo, an 8-bit Index followed by a 32-bit LeftCount, to and from both
 * stream kinds, plus count-prefixed lists of it. The binary reader bounds the count by
 * RemainLength and signals no errors. The string reader returns false at the first failed read.
 */
using System;
using System.Collections.Generic;

public static class CrossCostStepInfoSerializer
{
    public static void Append(ViOStream OS, CrossCostStepInfo value)
    {
        // Index uses the 8-bit serializer and every reader must match that width; otherwise
        // LeftCount is misread.
        Int8Serializer.Append(OS, value.Index);
        Int32Serializer.Append(OS, value.LeftCount);
    }

    public static void Append(ViOStream OS, List<CrossCostStepInfo> list)
    {	
        int count = list.Count;
        OS.Append(count);
        foreach(CrossCostStepInfo value in list)
        {
            Append(OS, value);
        }
    }
    
    public static void Read(ViIStream IS, out CrossCostStepInfo value)
    {
        // Compiles because the struct's two fields are both assigned by these out reads.
        Int8Serializer.Read(IS, out value.Index);
        Int32Serializer.Read(IS, out value.LeftCount);
    }

    public static void Read(ViIStream IS, out List<CrossCostStepInfo> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above RemainLength (e.g. 9 with 4 left), yields an empty list.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<CrossCostStepInfo>();
            return;
        }  
        list = new List<CrossCostStepInfo>(count);
        for(int i=0; i<count; i++)
        {
            CrossCostStepInfo add;
            Read(IS, out add);
            list.Add(add);
        } 
    }
    
    public static bool Read(ViStringIStream IS, out CrossCostStepInfo value)
    {
        value = new CrossCostStepInfo();
        if (Int8Serializer.Read(IS, out value.Index) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.LeftCount) == false)
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CrossCostStepInfo> list)
    {
        // Stays null only on a bad count; element failure gives false with a partial list.
        list = null;
        int count;
        if(IS.Read(out count) == false || count < 0)
           return false;
        list = new List<CrossCostStepInfo>();
        for (int i = 0; i < count; i++)
        {
            CrossCostStepInfo temp;
            if(Read(IS, out temp) == false)
                return false;
            list.Add(temp);
        }
        return true;
    }
}
