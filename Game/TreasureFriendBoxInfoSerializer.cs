/*
 * Encodes TreasureFriendBoxInfo records and int-counted lists of them for binary streams, and
 * decodes them from binary or text streams. A record is BoxIndex (Int32), OwnerName (string), Rank
 * (Int8), FinishTime (Int64), PlayerCount (Int32) and SelfGain (Int8). The string sits second, so
 * every field after it is located only once the string has been decoded. The text readers report
 * failure with false, and the binary readers do not.
 */
using System.Collections.Generic;

public static class TreasureFriendBoxInfoSerializer
{
    public static void Append(ViOStream OS, TreasureFriendBoxInfo value)
    {
        Int32Serializer.Append(OS, value.BoxIndex);
        StringSerializer.Append(OS, value.OwnerName);
        Int8Serializer.Append(OS, value.Rank);
        Int64Serializer.Append(OS, value.FinishTime);
        Int32Serializer.Append(OS, value.PlayerCount);
        Int8Serializer.Append(OS, value.SelfGain);
    }
    public static void Append(ViOStream OS,List<TreasureFriendBoxInfo> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(TreasureFriendBoxInfo value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out TreasureFriendBoxInfo value)
    {
        // The encoded length of the string decides where Rank begins, so the order here must stay
        // the same as in Append.
        Int32Serializer.Read(IS,out value.BoxIndex);
        StringSerializer.Read(IS,out value.OwnerName);
        Int8Serializer.Read(IS,out value.Rank);
        Int64Serializer.Read(IS,out value.FinishTime);
        Int32Serializer.Read(IS,out value.PlayerCount);
        Int8Serializer.Read(IS,out value.SelfGain);
    }
    public static void Read (ViIStream IS, out List<TreasureFriendBoxInfo> list)
    {
        int len;
        IS.Read(out len);
        // For example, count 0 passes the check and returns an empty list with capacity 0. Count
        // -1 is rejected and also returns an empty list, so both look the same to the caller.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<TreasureFriendBoxInfo>();
            return;
        }
        list = new List<TreasureFriendBoxInfo>(len);
        for(int i = 0;i<len ;++i )
        {
            TreasureFriendBoxInfo value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TreasureFriendBoxInfo value)
    {
        value = default(TreasureFriendBoxInfo);
        if(!Int32Serializer.Read(IS,out value.BoxIndex))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.OwnerName))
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
        if(!Int32Serializer.Read(IS,out value.PlayerCount))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.SelfGain))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<TreasureFriendBoxInfo> list)
    {
        // null is assigned up front so the out parameter is set before the early return on an
        // unreadable or negative count.
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<TreasureFriendBoxInfo>();
        for(int i = 0;i<len ;++i )
        {
            TreasureFriendBoxInfo value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
