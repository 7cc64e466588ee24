/*
 * Append and both Read forms must use the same field order: BoxIndex (32-bit), OwnerID, Rank,
 * FinishTime, PlayerList. Lists are prefixed with an int count. The binary reader sanity-checks
 * the count against the remaining bytes. The text reader instead reports each failure through its
 * bool result.
 */
using System.Collections.Generic;

/// <summary>
/// OwnerID and FinishTime are 64-bit and Rank is 8-bit. PlayerList is written as one string at the
/// end.
/// </summary>
public static class FriendBoxPropertySerializer
{
    public static void Append(ViOStream OS, FriendBoxProperty value)
    {
        Int32Serializer.Append(OS, value.BoxIndex);
        Int64Serializer.Append(OS, value.OwnerID);
        Int8Serializer.Append(OS, value.Rank);
        Int64Serializer.Append(OS, value.FinishTime);
        StringSerializer.Append(OS, value.PlayerList);
    }
    public static void Append(ViOStream OS,List<FriendBoxProperty> list)
    {
        int num = list.Count;
        // The count is written directly as an int, matching IS.Read(out len) on the read side.
        OS.Append(num);
        foreach(FriendBoxProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out FriendBoxProperty value)
    {
        Int32Serializer.Read(IS,out value.BoxIndex);
        Int64Serializer.Read(IS,out value.OwnerID);
        Int8Serializer.Read(IS,out value.Rank);
        Int64Serializer.Read(IS,out value.FinishTime);
        StringSerializer.Read(IS,out value.PlayerList);
    }
    /// <summary>
    /// A count larger than the remaining length gives an empty list, so this value does not size
    /// the list.
    /// </summary>
    public static void Read (ViIStream IS, out List<FriendBoxProperty> list)
    {
        int len;
        IS.Read(out len);
        // For example, a count of 5 with 3 bytes left returns an empty list. The stream stays just
        // past the count.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<FriendBoxProperty>();
            return;
        }
        // Because of the check above, the capacity can never exceed the remaining stream length.
        list = new List<FriendBoxProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            FriendBoxProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out FriendBoxProperty value)
    {
        // Setting a default first means the out value is assigned even on an early false. Fields
        // read before the failure keep their values.
        value = default(FriendBoxProperty);
        if(!Int32Serializer.Read(IS,out value.BoxIndex))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.OwnerID))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.Rank))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.FinishTime))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.PlayerList))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// A negative text count returns false with a null list.
    /// </summary>
    public static bool Read (ViStringIStream IS, out List<FriendBoxProperty> list)
    {
        list = null;
        int len;
        // A zero count succeeds with an empty list.
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        // The list exists before the loop, so a failed element returns false with a partly filled
        // list.
        list = new List<FriendBoxProperty>();
        for(int i = 0;i<len ;++i )
        {
            FriendBoxProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
