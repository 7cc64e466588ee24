/*
 * Encodes ActiveShopProperty records and lists of them for binary streams, and decodes them from
 * binary or text streams. Fields go out as RewardID, Gold, EndTime, Title, BuyCount, every reader
 * takes them back in that order, and a list is prefixed with its int count. The binary readers
 * report no errors, while the text readers return false at the first field or element that fails.
 */
using System.Collections.Generic;

public static class ActiveShopPropertySerializer
{
    public static void Append(ViOStream OS, ActiveShopProperty value)
    {
        Int32Serializer.Append(OS, value.RewardID);
        Int32Serializer.Append(OS, value.Gold);
        Int64Serializer.Append(OS, value.EndTime);
        // Where BuyCount begins depends on how StringSerializer encodes Title, since the string is
        // written between the fixed-width fields.
        StringSerializer.Append(OS, value.Title);
        Int8Serializer.Append(OS, value.BuyCount);
    }
    public static void Append(ViOStream OS,List<ActiveShopProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(ActiveShopProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out ActiveShopProperty value)
    {
        // Every field of the out struct is assigned through an out argument, which lets the method
        // return without assigning value as a whole. A new struct field left out here stops
        // compilation.
        Int32Serializer.Read(IS,out value.RewardID);
        Int32Serializer.Read(IS,out value.Gold);
        Int64Serializer.Read(IS,out value.EndTime);
        StringSerializer.Read(IS,out value.Title);
        Int8Serializer.Read(IS,out value.BuyCount);
    }
    public static void Read (ViIStream IS, out List<ActiveShopProperty> list)
    {
        int len;
        IS.Read(out len);
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<ActiveShopProperty>();
            return;
        }
        list = new List<ActiveShopProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            ActiveShopProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out ActiveShopProperty value)
    {
        value = default(ActiveShopProperty);
        if(!Int32Serializer.Read(IS,out value.RewardID))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.Gold))
        {
            return false;
        }
        if(!Int64Serializer.Read(IS,out value.EndTime))
        {
            return false;
        }
        if(!StringSerializer.Read(IS,out value.Title))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.BuyCount))
        {
            return false;
        }
        return true;
    }
    public static bool Read (ViStringIStream IS, out List<ActiveShopProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<ActiveShopProperty>();
        for(int i = 0;i<len ;++i )
        {
            ActiveShopProperty value;
            if(!Read(IS,out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
