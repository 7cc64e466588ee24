/*
 * Encodes HotCardProperty records (an Int32 RoundID followed by an Int64 NextTime) and int-counted
 * lists of them for binary streams, and decodes them from binary or text streams. The text readers
 * return false on the first field or element they cannot read, while the binary readers return
 * nothing.
 */
using System.Collections.Generic;

public static class HotCardPropertySerializer
{
    public static void Append(ViOStream OS, HotCardProperty value)
    {
        Int32Serializer.Append(OS, value.RoundID);
        Int64Serializer.Append(OS, value.NextTime);
    }
    public static void Append(ViOStream OS,List<HotCardProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(HotCardProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out HotCardProperty value)
    {
        Int32Serializer.Read(IS,out value.RoundID);
        Int64Serializer.Read(IS,out value.NextTime);
    }
    public static void Read (ViIStream IS, out List<HotCardProperty> list)
    {
        int len;
        IS.Read(out len);
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<HotCardProperty>();
            return;
        }
        // The count has passed the RemainLength check, so the initial capacity is bounded by the
        // input left.
        list = new List<HotCardProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            HotCardProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out HotCardProperty value)
    {
        value = default(HotCardProperty);
        if(!Int32Serializer.Read(IS,out value.RoundID))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.NextTime))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<HotCardProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        // If the second field of element 2 fails, the method returns false with elements 0 and 1
        // in the list, and the partly read element is dropped.
        list = new List<HotCardProperty>();
        for(int i = 0;i<len ;++i )
        {
            HotCardProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
