/*
 * Encodes TreasureEliteProperty records and int-counted lists of them for binary streams, and
 * decodes them from binary or text streams. A record has nine fields in a fixed order: Index,
 * MonsterID, Level (Int16), OwnerID (Int64), OwnerName, FinishTime (Int64), WinCount, RewardVal
 * and TriggerID, with the unmarked numeric ones as Int32. The binary readers return nothing, and
 * the text readers return false at the first field or element that cannot be read.
 */
using System;
using System.Collections.Generic;

public static class TreasureElitePropertySerializer
{
    public static void Append(ViOStream OS, TreasureEliteProperty value)
    {
        Int32Serializer.Append(OS, value.Index);
        Int32Serializer.Append(OS, value.MonsterID);
        // Level is the one Int16 field, so changing its serializer changes where every following
        // field, and every following record in a list, starts.
        Int16Serializer.Append(OS, value.Level);
        Int64Serializer.Append(OS, value.OwnerID);
        StringSerializer.Append(OS, value.OwnerName);
        Int64Serializer.Append(OS, value.FinishTime);
        Int32Serializer.Append(OS, value.WinCount);
        Int32Serializer.Append(OS, value.RewardVal);
        Int32Serializer.Append(OS, value.TriggerID);
    }
    public static void Append(ViOStream OS,List<TreasureEliteProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(TreasureEliteProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out TreasureEliteProperty value)
    {
        // Each of the nine fields is assigned through an out argument, which is what lets the out
        // struct count as assigned. A field added to the struct but not read here stops
        // compilation.
        Int32Serializer.Read(IS,out value.Index);
        Int32Serializer.Read(IS,out value.MonsterID);
        Int16Serializer.Read(IS,out value.Level);
        Int64Serializer.Read(IS,out value.OwnerID);
        StringSerializer.Read(IS,out value.OwnerName);
        Int64Serializer.Read(IS,out value.FinishTime);
        Int32Serializer.Read(IS,out value.WinCount);
        Int32Serializer.Read(IS,out value.RewardVal);
        Int32Serializer.Read(IS,out value.TriggerID);
    }
    public static void Read (ViIStream IS, out List<TreasureEliteProperty> list)
    {
        int len;
        IS.Read(out len);
        // The count check bounds the capacity passed to the list constructor by the input left. A
        // rejected count returns an empty list, not null.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<TreasureEliteProperty>();
            return;
        }
        list = new List<TreasureEliteProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            TreasureEliteProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TreasureEliteProperty value)
    {
        // If OwnerName fails, Index through OwnerID keep the values read, the later four fields
        // stay at their defaults, and false is returned.
        value = default(TreasureEliteProperty);
        if(!Int32Serializer.Read(IS,out value.Index))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.MonsterID))
        {
            return false;
        }
        if(!Int16Serializer.Read(IS,out value.Level))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.OwnerID))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.OwnerName))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.FinishTime))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.WinCount))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.RewardVal))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.TriggerID))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// A negative text count returns false with a null list.
    /// </summary>
    public static bool Read (ViStringIStream IS, out List<TreasureEliteProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<TreasureEliteProperty>();
        for(int i = 0;i<len ;++i )
        {
            TreasureEliteProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
