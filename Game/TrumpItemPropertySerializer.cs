/*
 * Serializes TrumpItemProperty, singly or in count-prefixed lists. The fields go in this order:
 * Int32 TrumpID and TemplateID, Int8 Level and PutOnSlot, a TrumpProperty block, an Int8 SuitID,
 * and one TrumpRandomPropertyInfo as HideSkill. The block and HideSkill use
 * TrumpRandomPropertySerializer and TrumpRandomPropertyInfoSerializer. With the layouts shown in
 * those serializers, the record ends in five ID/value pairs, with SuitID between the fourth and
 * the fifth.
 */
using System.Collections.Generic;

public static class TrumpItemPropertySerializer
{
    public static void Append(ViOStream OS, TrumpItemProperty value)
    {
        Int32Serializer.Append(OS, value.TrumpID);
        Int32Serializer.Append(OS, value.TemplateID);
        Int8Serializer.Append(OS, value.Level);
        Int8Serializer.Append(OS, value.PutOnSlot);
        // The property block is four entries long, so a reader must take all four correctly to
        // land on SuitID.
        TrumpRandomPropertySerializer.Append(OS, value.TrumpProperty);
        Int8Serializer.Append(OS, value.SuitID);
        TrumpRandomPropertyInfoSerializer.Append(OS, value.HideSkill);
    }
    public static void Append(ViOStream OS, List<TrumpItemProperty> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (TrumpItemProperty v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out TrumpItemProperty value)
    {
        Int32Serializer.Read(IS, out value.TrumpID);
        Int32Serializer.Read(IS, out value.TemplateID);
        Int8Serializer.Read(IS, out value.Level);
        Int8Serializer.Read(IS, out value.PutOnSlot);
        TrumpRandomPropertySerializer.Read(IS, out value.TrumpProperty);
        Int8Serializer.Read(IS, out value.SuitID);
        TrumpRandomPropertyInfoSerializer.Read(IS, out value.HideSkill);
    }
    public static void Read(ViIStream IS, out List<TrumpItemProperty> list)
    {
        int length;
        IS.Read(out length);
        // A count outside zero to IS.RemainLength yields an empty list and no items are read.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<TrumpItemProperty>();
            return;
        }
        list = new List<TrumpItemProperty>(length);

        for (int i = 0; i < length; i++)
        {
            TrumpItemProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TrumpItemProperty value)
    {
        // The value starts as default for the early returns. For example, a failure in the third
        // entry of TrumpProperty returns false with SuitID and HideSkill still default.
        value = default(TrumpItemProperty);
        if (!Int32Serializer.Read(IS, out value.TrumpID))
            return false;
        if (!Int32Serializer.Read(IS, out value.TemplateID))
            return false;
        if (!Int8Serializer.Read(IS, out value.Level))
            return false;
        if (!Int8Serializer.Read(IS, out value.PutOnSlot))
            return false;
        if (!TrumpRandomPropertySerializer.Read(IS, out value.TrumpProperty))
            return false;
        if (!Int8Serializer.Read(IS, out value.SuitID))
            return false;
        if (!TrumpRandomPropertyInfoSerializer.Read(IS, out value.HideSkill))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<TrumpItemProperty> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // The list is null only if the count is bad. A later element failure returns false with a
        // partial list.
        list = new List<TrumpItemProperty>();

        for (int i = 0; i < length; i++)
        {
            TrumpItemProperty value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
