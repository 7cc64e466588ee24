/*
 * Encodes GlobalPVPReportProperty records for binary streams and decodes them from binary or text
 * streams, singly or as an int-counted list. A record is four UInt32 fields (PKResult, PKWay,
 * OldRank, NewRank), then a UInt64 Time and the Name string, in this order. The binary and text
 * readers follow the same order, and only the text readers return false on failure.
 */
using System.Collections.Generic;

public static class GlobalPVPReportPropertySerializer
{
    public static void Append(ViOStream OS, GlobalPVPReportProperty value)
    {
        UInt32Serializer.Append(OS, value.PKResult);
        UInt32Serializer.Append(OS, value.PKWay);
        UInt32Serializer.Append(OS, value.OldRank);
        UInt32Serializer.Append(OS, value.NewRank);
        UInt64Serializer.Append(OS, value.Time);
        StringSerializer.Append(OS, value.Name);
    }
    public static void Append(ViOStream OS,List<GlobalPVPReportProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(GlobalPVPReportProperty value in list)
        {
            Append(OS,value);
        }
    }
    /// <summary>
    /// No result is returned, so a short or damaged stream is not reported here. The list reader's
    /// count check is the only guard in this binary path.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalPVPReportProperty value)
    {
        UInt32Serializer.Read(IS,out value.PKResult);
        UInt32Serializer.Read(IS,out value.PKWay);
        UInt32Serializer.Read(IS,out value.OldRank);
        UInt32Serializer.Read(IS,out value.NewRank);
        UInt64Serializer.Read(IS,out value.Time);
        StringSerializer.Read(IS,out value.Name);
    }
    public static void Read (ViIStream IS, out List<GlobalPVPReportProperty> list)
    {
        int len;
        IS.Read(out len);
        // For example, a count of 3 with RemainLength 2 is rejected and returns an empty list. A
        // count of 2 with RemainLength 40 allocates capacity 2 and reads two records.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<GlobalPVPReportProperty>();
            return;
        }
        list = new List<GlobalPVPReportProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            GlobalPVPReportProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out GlobalPVPReportProperty value)
    {
        // Defaulting first assigns the out value before any early return, so on failure the fields
        // not yet read stay zero or null.
        value = default(GlobalPVPReportProperty);
        if(!UInt32Serializer.Read(IS,out value.PKResult))
        {
            return false;
        }
        if(!UInt32Serializer.Read(IS,out value.PKWay))
        {
            return false;
        }
        if(!UInt32Serializer.Read(IS,out value.OldRank))
        {
            return false;
        }
        if(!UInt32Serializer.Read(IS,out value.NewRank))
        {
            return false;
        }
        if(!UInt64Serializer.Read(IS,out value.Time))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.Name))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns false if the count or any element fails, keeping the elements read so far. Unlike
    /// the binary reader, this count is not checked against the remaining input, so it does not
    /// size the list.
    /// </summary>
    public static bool Read (ViStringIStream IS, out List<GlobalPVPReportProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<GlobalPVPReportProperty>();
        for(int i = 0;i<len ;++i )
        {
            GlobalPVPReportProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
