/*
 * Encodes ShopItemProperty records and int-counted lists of them for binary streams, and decodes
 * them from binary or text streams. Each record is ShopType and Slot as Int8, ItemIndex as Int32,
 * then IsSold as Int8, and every reader takes the fields back in that order.
 */
using System.Collections.Generic;

public static class ShopItemPropertySerializer
{
    public static void Append(ViOStream OS, ShopItemProperty value)
    {
        Int8Serializer.Append(OS, value.ShopType);
        Int8Serializer.Append(OS, value.Slot);
        Int32Serializer.Append(OS, value.ItemIndex);
        Int8Serializer.Append(OS, value.IsSold);
    }
    public static void Append(ViOStream OS,List<ShopItemProperty> list)
    {
        int num = list.Count;
        OS.Append(num);
        foreach(ShopItemProperty value in list)
        {
            Append(OS,value);
        }
    }
    public static void Read(ViIStream IS, out ShopItemProperty value)
    {
        Int8Serializer.Read(IS,out value.ShopType);
        Int8Serializer.Read(IS,out value.Slot);
        Int32Serializer.Read(IS,out value.ItemIndex);
        Int8Serializer.Read(IS,out value.IsSold);
    }
    public static void Read (ViIStream IS, out List<ShopItemProperty> list)
    {
        int len;
        IS.Read(out len);
        // The binary list reader checks the count against RemainLength before sizing the list,
        // whereas the text reader below only rejects negatives.
        if(len < 0 || len > IS.RemainLength)
        {
            list = new List<ShopItemProperty>();
            return;
        }
        list = new List<ShopItemProperty>(len);
        for(int i = 0;i<len ;++i )
        {
            ShopItemProperty value;
            Read(IS,out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out ShopItemProperty value)
    {
        // value is reset to default first so that it is assigned on every return path. After a
        // failed read, the remaining fields hold their defaults.
        value = default(ShopItemProperty);
        if(!Int8Serializer.Read(IS,out value.ShopType))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.Slot))
        {
            return false;
        }
        if(!Int32Serializer.Read(IS,out value.ItemIndex))
        {
            return false;
        }
        if(!Int8Serializer.Read(IS,out value.IsSold))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// A negative text count returns false with a null list.
    /// </summary>
    public static bool Read (ViStringIStream IS, out List<ShopItemProperty> list)
    {
        list = null;
        int len;
        if(!IS.Read(out len) || len < 0)
        {
            return false;
        }
        list = new List<ShopItemProperty>();
        for(int i = 0;i<len ;++i )
        {
            ShopItemProperty value;
            if(!Read(IS,out value))
            {
                // An element failure after the count was accepted returns false with a non-null
                // list that holds only the elements read before it.
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
