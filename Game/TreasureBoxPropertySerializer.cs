/*
 * Encodes TreasureBoxProperty records and int-counted lists of them for binary streams, and
 * decodes them from binary or text streams. A record is NPCIndex and TriggerID as Int32, LevelID
 * as Int8, then PlayerList as a single string. All readers follow that order, and the text readers
 * stop with false at the first failure.
 */
using System.Collections.Generic;

public static class TreasureBoxPropertySerializer
{
    public static void Append(ViOStream OS, TreasureBoxProperty value)
    {
        Int32Serializer.Append(OS, value.NPCIndex);
        Int32Serializer.Append(OS, value.TriggerID);
        Int8Serializer.Append(OS, value.LevelID);
        // PlayerList is written by StringSerializer as a single string, not as a counted list of
        // entries.
        StringSerializer.Append(OS, value.PlayerList);
    }
    public static void Append(ViOStream OS,List<TreasureBoxProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(TreasureBoxProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out TreasureBoxProperty value)
    {
        Int32Serializer.Read(IS,out value.NPCIndex);
        Int32Serializer.Read(IS,out value.TriggerID);
        Int8Serializer.Read(IS,out value.LevelID);
        StringSerializer.Read(IS,out value.PlayerList);
    }
    public static void Read (ViIStream IS, out List<TreasureBoxProperty> list)
    {
        int len;
        IS.Read(out len);
        // A count beyond RemainLength, for example 50 with 20 remaining, returns an empty list and
        // leaves the stream just after the count. Any following read starts where the elements
        // would have begun.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<TreasureBoxProperty>();
            return;
        }
        list = new List<TreasureBoxProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            TreasureBoxProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TreasureBoxProperty value)
    {
        // Starts from default so every field has a value even if a later read fails.
        value = default(TreasureBoxProperty);
        if(!Int32Serializer.Read(IS,out value.NPCIndex))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.TriggerID))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.LevelID))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.PlayerList))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<TreasureBoxProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<TreasureBoxProperty>();
        for(int i = 0;i<len ;++i )
        {
            TreasureBoxProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
