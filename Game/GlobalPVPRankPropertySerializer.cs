/*
 * Encodes GlobalPVPRankProperty pairs of PlayerID and PvpRank, and lists of them, for binary
 * streams, and decodes them from binary or text streams. A list is an int count followed by its
 * elements, each a UInt64 then a UInt32 in that order.
 */
using System.Collections.Generic;

public static class GlobalPVPRankPropertySerializer
{
    public static void Append(ViOStream OS, GlobalPVPRankProperty value)
    {
        UInt64Serializer.Append(OS, value.PlayerID);
        UInt32Serializer.Append(OS, value.PvpRank);
    }
    public static void Append(ViOStream OS,List<GlobalPVPRankProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(GlobalPVPRankProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out GlobalPVPRankProperty value)
    {
        UInt64Serializer.Read(IS,out value.PlayerID);
        UInt32Serializer.Read(IS,out value.PvpRank);
    }
    public static void Read (ViIStream IS, out List<GlobalPVPRankProperty> list)
    {
        int len;
        IS.Read(out len);
        // A rejected count gives an empty list rather than an error, so a caller cannot tell a bad
        // count from a real empty list. The stream is left just past the count.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<GlobalPVPRankProperty>();
            return;
        }
        list = new List<GlobalPVPRankProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            GlobalPVPRankProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out GlobalPVPRankProperty value)
    {
        value = default(GlobalPVPRankProperty);
        if(!UInt64Serializer.Read(IS,out value.PlayerID))
        {
            return false;
        }
        if(!UInt32Serializer.Read(IS,out value.PvpRank))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<GlobalPVPRankProperty> list)
    {
        // Setting list to null first means a missing or negative count returns false with null. An
        // element failure returns false with the elements read so far.
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<GlobalPVPRankProperty>();
        for(int i = 0;i<len ;++i )
        {
            GlobalPVPRankProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
