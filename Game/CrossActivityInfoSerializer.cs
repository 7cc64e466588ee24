/*
 * Converts CrossActivityInfo values and lists to and from two stream kinds, ViOStream/ViIStream
 * and ViStringIStream. Append writes Version, Value and Info in that order, and both Read paths
 * must consume the fields in the same order. A list is written as an int count followed by its
 * elements. The ViIStream readers return nothing and bound the count by the remaining length,
 * while the ViStringIStream readers report success as a bool and stop at the first field that
 * fails.
 */
using System;
using System.Collections.Generic;

public static class CrossActivityInfoSerializer
{
    public static void Append(ViOStream OS, CrossActivityInfo value)
    {
        Int32Serializer.Append(OS, value.Version);
        Int32Serializer.Append(OS, value.Value);
        StringSerializer.Append(OS, value.Info);
    }

    public static void Append(ViOStream OS, List<CrossActivityInfo> list)
    {	
        // list.Count is read without a null check, so passing a null list throws here.
        int count = list.Count;
        OS.Append(count);
        foreach(CrossActivityInfo value in list)
        {
            Append(OS, value);
        }
    }
    
    public static void Read(ViIStream IS, out CrossActivityInfo value)
    {
        // Fields of the out parameter are assigned directly, which compiles only because
        // CrossActivityInfo is a struct. Any new field must also be read here, or definite
        // assignment fails.
        Int32Serializer.Read(IS, out value.Version);
        Int32Serializer.Read(IS, out value.Value);
        StringSerializer.Read(IS, out value.Info);
    }

    public static void Read(ViIStream IS, out List<CrossActivityInfo> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above RemainLength (say 40 with 12 left), yields an empty list
        // and reads no elements. This also keeps the capacity passed below bounded.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<CrossActivityInfo>();
            return;
        }  
        list = new List<CrossActivityInfo>(count);
        for(int i=0; i<count; i++)
        {
            CrossActivityInfo add;
            Read(IS, out add);
            list.Add(add);
        } 
    }
    
    public static bool Read(ViStringIStream IS, out CrossActivityInfo value)
    {
        // The value is created first so the out parameter is assigned even when an early field
        // fails. Fields not yet read stay at their defaults.
        value = new CrossActivityInfo();
        if (Int32Serializer.Read(IS, out value.Version) == false)
            return false;

        if (Int32Serializer.Read(IS, out value.Value) == false)
            return false;

        if (StringSerializer.Read(IS, out value.Info) == false)
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CrossActivityInfo> list)
    {
        // list is null only when reading the count fails or the count is negative. An element
        // failure leaves the entries read so far.
        list = null;
        int count;
        if(IS.Read(out count) == false || count < 0)
           return false;
        list = new List<CrossActivityInfo>();
        for (int i = 0; i < count; i++)
        {
            CrossActivityInfo temp;
            if(Read(IS, out temp) == false)
                return false;
            list.Add(temp);
        }
        return true;
    }
}
