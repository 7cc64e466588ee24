/*
 * Encodes SpaceTreasureStruct values, a TreasureID (Int32) then a FinishTime (Int64), and
 * int-counted lists of them for binary streams, and decodes them from binary or text streams.
 * Appends and reads must keep this order, since each reader assigns fields purely by the order in
 * which it reads them.
 */
using System.Collections.Generic;

public static class SpaceTreasureStructSerializer
{
    public static void Append(ViOStream OS, SpaceTreasureStruct value)
    {
        Int32Serializer.Append(OS, value.TreasureID);
        Int64Serializer.Append(OS, value.FinishTime);
    }
    public static void Append(ViOStream OS,List<SpaceTreasureStruct> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(SpaceTreasureStruct value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out SpaceTreasureStruct value)
    {
        // Both fields are assigned through out arguments, which makes the out struct definitely
        // assigned. A new field must therefore also be read here.
        Int32Serializer.Read(IS,out value.TreasureID);
        Int64Serializer.Read(IS,out value.FinishTime);
    }
    public static void Read (ViIStream IS, out List<SpaceTreasureStruct> list)
    {
        int len;
        IS.Read(out len);
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<SpaceTreasureStruct>();
            return;
        }
        list = new List<SpaceTreasureStruct>(len);
        for(int i = 0;i<len ;++i )
        {
            SpaceTreasureStruct value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out SpaceTreasureStruct value)
    {
        value = default(SpaceTreasureStruct);
        if(!Int32Serializer.Read(IS,out value.TreasureID))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.FinishTime))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<SpaceTreasureStruct> list)
    {
        list = null;
        int len;
        // A count that cannot be read, or is negative, fails before any list is created.
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<SpaceTreasureStruct>();
        for(int i = 0;i<len ;++i )
        {
            SpaceTreasureStruct value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
