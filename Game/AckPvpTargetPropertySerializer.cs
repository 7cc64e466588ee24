/*
 * Writes and reads AckPvpTargetProperty values and lists in two forms: a binary stream pair
 * (ViOStream/ViIStream) and a text stream reader that reports failure. A value is the nested Info
 * record followed by PvpRank and PvpPower. A list is an int count followed by that many values, so
 * Append and every Read must keep this field order for the data to line up.
 */
using System.Collections.Generic;

public static class AckPvpTargetPropertySerializer
{
    public static void Append(ViOStream OS, AckPvpTargetProperty value)
    {
        // Info is encoded by its own serializer first, and both Read overloads expect it before
        // the rank.
        PlayerBasePorpertySerializer.Append(OS, value.Info);
        UInt32Serializer.Append(OS, value.PvpRank);
        Int32Serializer.Append(OS, value.PvpPower);
    }
    public static void Append(ViOStream OS,List<AckPvpTargetProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(AckPvpTargetProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out AckPvpTargetProperty value)
    {
        PlayerBasePorpertySerializer.Read(IS,out value.Info);
        UInt32Serializer.Read(IS,out value.PvpRank);
        Int32Serializer.Read(IS,out value.PvpPower);
    }
    public static void Read (ViIStream IS, out List<AckPvpTargetProperty> list)
    {
        int len;
        IS.Read(out len);
        // A negative count, or one larger than RemainLength, yields an empty list and reads no
        // elements. So a count such as 1000 with 12 left cannot force a large allocation.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<AckPvpTargetProperty>();
            return;
        }
        list = new List<AckPvpTargetProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            AckPvpTargetProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out AckPvpTargetProperty value)
    {
        value = default(AckPvpTargetProperty);
        if(!PlayerBasePorpertySerializer.Read(IS,out value.Info))
        {
            return false;
        }
        if(!UInt32Serializer.Read(IS,out value.PvpRank))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.PvpPower))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<AckPvpTargetProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<AckPvpTargetProperty>();
        for(int i = 0;i<len ;++i )
        {
            AckPvpTargetProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
