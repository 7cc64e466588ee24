/*
 * Converts TreasureEliteInfo records to and from a binary stream (ViOStream/ViIStream) and a text
 * stream (ViStringIStream). Each list is written as an int count followed by that many records,
 * and the readers use that count to size their loop. Binary reads report no failure, while text
 * reads return false at the first field that cannot be parsed.
 */
using System.Collections.Generic;

/// <summary>
/// Seven fields in fixed order, with Level 16-bit and OwnerID and FinishTime 64-bit. This is the
/// same layout as TreasureEliteProperty without OwnerName and RewardVal, so the two do not mix.
/// </summary>
public static class TreasureEliteInfoSerializer
{
    public static void Append(ViOStream OS, TreasureEliteInfo value)
    {
        Int32Serializer.Append(OS, value.NPCIndex);
        Int32Serializer.Append(OS, value.MonsterID);
        Int16Serializer.Append(OS, value.Level);
        Int64Serializer.Append(OS, value.OwnerID);
        Int64Serializer.Append(OS, value.FinishTime);
        Int32Serializer.Append(OS, value.WinCount);
        Int32Serializer.Append(OS, value.TriggerID);
    }
    public static void Append(ViOStream OS,List<TreasureEliteInfo> list)
    {
        int num = list.Count;
        // The count is written as a plain int. It must match IS.Read(out len) at the start of both
        // list readers.
        OS.Append(num);
        foreach(TreasureEliteInfo value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out TreasureEliteInfo value)
    {
        Int32Serializer.Read(IS,out value.NPCIndex);
        Int32Serializer.Read(IS,out value.MonsterID);
        Int16Serializer.Read(IS,out value.Level);
        Int64Serializer.Read(IS,out value.OwnerID);
        Int64Serializer.Read(IS,out value.FinishTime);
        Int32Serializer.Read(IS,out value.WinCount);
        Int32Serializer.Read(IS,out value.TriggerID);
    }
    /// <summary>
    /// A count larger than the remaining length gives an empty list and stops reading.
    /// </summary>
    public static void Read (ViIStream IS, out List<TreasureEliteInfo> list)
    {
        int len;
        IS.Read(out len);
        // This check also keeps a negative count from reaching the capacity constructor below,
        // which would throw. For example, a count of 50 with 40 bytes left gives an empty list.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<TreasureEliteInfo>();
            return;
        }
        list = new List<TreasureEliteInfo>(len);
        for(int i = 0;i<len ;++i )
        {
            TreasureEliteInfo value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TreasureEliteInfo value)
    {
        // Assigning the default first leaves every field set on the early returns, as an out
        // parameter requires.
        value = default(TreasureEliteInfo);
        if(!Int32Serializer.Read(IS,out value.NPCIndex))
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
        if(!Int64Serializer.Read(IS,out value.FinishTime))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.WinCount))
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
    /// Stops at the first record that fails, returning false with a partial list.
    /// </summary>
    public static bool Read (ViStringIStream IS, out List<TreasureEliteInfo> list)
    {
        // A null list tells the caller the count itself failed, unlike an empty list read from a
        // count of zero.
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        // Unlike the binary path, the text count is only checked for sign, so no capacity is
        // reserved from it.
        list = new List<TreasureEliteInfo>();
        for(int i = 0;i<len ;++i )
        {
            TreasureEliteInfo value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
