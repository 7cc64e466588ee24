/*
 * Serializes MailProperty records of nine fields, two of them strings (Context and RewardStr), to
 * a ViOStream. It reads them back from a ViIStream, or from a ViStringIStream with a success check
 * after each field. Lists are an int count followed by each mail in turn. The strings sit between
 * numeric fields, so Append and both Read paths must keep one field order.
 */
using System.Collections.Generic;
using System.Xml;

public static class MailPropertySerializer
{
    public static void Append(ViOStream OS, MailProperty value)
    {
        Int64Serializer.Append(OS, value.MailIndex);
        Int8Serializer.Append(OS, value.MailID);
        UInt64Serializer.Append(OS, value.DeliverID);
        UInt8Serializer.Append(OS, value.ReadState);
        UInt64Serializer.Append(OS, value.SendTime);
        // Context is the sixth field and RewardStr the ninth. Reads take them at exactly these
        // positions.
        StringSerializer.Append(OS, value.Context);
        Int16Serializer.Append(OS, value.ActionType);
        Int32Serializer.Append(OS, value.ActionParam);
        StringSerializer.Append(OS, value.RewardStr);
    }
    
    public static void Append(ViOStream OS, List<MailProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    public static void Read(ViIStream IS, out MailProperty value)
    {
        Int64Serializer.Read(IS, out  value.MailIndex);
        Int8Serializer.Read(IS, out  value.MailID);
        UInt64Serializer.Read(IS, out  value.DeliverID);
        UInt8Serializer.Read(IS, out  value.ReadState);
        UInt64Serializer.Read(IS, out  value.SendTime);
        StringSerializer.Read(IS, out  value.Context);
        Int16Serializer.Read(IS, out  value.ActionType);
        Int32Serializer.Read(IS, out  value.ActionParam);
        StringSerializer.Read(IS, out  value.RewardStr);
    }
    
    public static void Read(ViIStream IS, out List<MailProperty> list)
    {
        int count;
        IS.Read(out count);
        // For example, a corrupt count of -5, or 1000 with RemainLength 64, returns an empty list
        // and leaves the mails after the count unread.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<MailProperty>();
            return;
        }
        list = new List<MailProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            MailProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out MailProperty value)
    {
        // MailProperty is a struct, because its fields are assigned through out arguments. Its
        // default leaves Context and RewardStr null, not empty, if a read fails before them.
        value = default(MailProperty);
        if(false == Int64Serializer.Read(IS, out value.MailIndex)) return false;
        if(false == Int8Serializer.Read(IS, out value.MailID)) return false;
        if(false == UInt64Serializer.Read(IS, out value.DeliverID)) return false;
        if(false == UInt8Serializer.Read(IS, out value.ReadState)) return false;
        if(false == UInt64Serializer.Read(IS, out value.SendTime)) return false;
        if(false == StringSerializer.Read(IS, out value.Context)) return false;
        if(false == Int16Serializer.Read(IS, out value.ActionType)) return false;
        if(false == Int32Serializer.Read(IS, out value.ActionParam)) return false;
        if(false == StringSerializer.Read(IS, out value.RewardStr)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<MailProperty> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // A negative count fails with list still null. Otherwise each mail must read fully, or
        // false is returned with the mails read so far.
        if(count < 0) return false;
        list = new List<MailProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            MailProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
