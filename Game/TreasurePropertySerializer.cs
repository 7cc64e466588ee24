/*
 * Encodes TreasureProperty records and int-counted lists of them for binary streams, and decodes
 * them from binary or text streams. A record is TreasureID and TemplateID as Int16, Rank as Int8
 * and TriggerID as Int32, and each reader takes them back in that order. The binary list reader
 * rejects counts outside 0 to RemainLength by returning an empty list, while the text list reader
 * returns false.
 */
using System.Collections.Generic;

public static class TreasurePropertySerializer
{
    public static void Append(ViOStream OS, TreasureProperty value)
    {
        Int16Serializer.Append(OS, value.TreasureID);
        Int16Serializer.Append(OS, value.TemplateID);
        Int8Serializer.Append(OS, value.Rank);
        Int32Serializer.Append(OS, value.TriggerID);
    }
    public static void Append(ViOStream OS,List<TreasureProperty> list)
    {
        int num = list.Count;
        // The count is written with the stream's own Append rather than Int32Serializer, and the
        // binary reader reads it back with IS.Read, so those two calls must stay paired.
        OS.Append(num);
        foreach(TreasureProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out TreasureProperty value)
    {
        Int16Serializer.Read(IS,out value.TreasureID);
        Int16Serializer.Read(IS,out value.TemplateID);
        Int8Serializer.Read(IS,out value.Rank);
        Int32Serializer.Read(IS,out value.TriggerID);
    }
    public static void Read (ViIStream IS, out List<TreasureProperty> list)
    {
        int len;
        IS.Read(out len);
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<TreasureProperty>();
            return;
        }
        list = new List<TreasureProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            TreasureProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TreasureProperty value)
    {
        // Starting from default keeps value assigned on each early return, so the result must be
        // checked before value is used.
        value = default(TreasureProperty);
        if(!Int16Serializer.Read(IS,out value.TreasureID))
        {
            return false;
        }
        if(!Int16Serializer.Read(IS,out value.TemplateID))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.Rank))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.TriggerID))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<TreasureProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<TreasureProperty>();
        for(int i = 0;i<len ;++i )
        {
            TreasureProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
