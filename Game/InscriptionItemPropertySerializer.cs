/*
 * Encodes InscriptionItemProperty as seven scalar fields followed by four embedded InscriptionAttr
 * records, Attr1 through Attr4, each handled by InscriptionAttrSerializer. The writer and both
 * readers walk the fields in the same order. The ViIStream reader depends on each nested call
 * consuming exactly the bytes its Append produced. RollDetailSerializer embeds one of these per
 * RollDetail through the single-value overloads, and the list overloads add an int element count
 * ahead of the items.
 */
using System.Collections.Generic;




public static class InscriptionItemPropertySerializer
{
    public static void Append(ViOStream OS, InscriptionItemProperty value)
    {
        // Field order here is the wire order: InscriptionID, StrengthNum, StrengthID, TemplateID,
        // PutOnType, PutOnSlot, StaticConstType, then the four attributes. Reordering any line
        // without changing the matching Read lines misaligns every later field.
        Int32Serializer.Append(OS, value.InscriptionID);
        Int8Serializer.Append(OS, value.StrengthNum);
        Int32Serializer.Append(OS, value.StrengthID);
        Int32Serializer.Append(OS, value.TemplateID);
        Int8Serializer.Append(OS, value.PutOnType);
        Int8Serializer.Append(OS, value.PutOnSlot);
        Int8Serializer.Append(OS, value.StaticConstType);
        InscriptionAttrSerializer.Append(OS, value.Attr1);
        InscriptionAttrSerializer.Append(OS, value.Attr2);
        InscriptionAttrSerializer.Append(OS, value.Attr3);
        InscriptionAttrSerializer.Append(OS, value.Attr4);
    }

    public static void Append(ViOStream OS, List<InscriptionItemProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (InscriptionItemProperty value in list)
        {
            InscriptionItemPropertySerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out InscriptionItemProperty value)
    {
        // No result is returned, so a read cut short by the stream is not visible here. Because
        // value is an out struct, the compiler requires every field to be listed.
        Int32Serializer.Read(IS, out value.InscriptionID);
        Int8Serializer.Read(IS, out value.StrengthNum);
        Int32Serializer.Read(IS, out value.StrengthID);
        Int32Serializer.Read(IS, out value.TemplateID);
        Int8Serializer.Read(IS, out value.PutOnType);
        Int8Serializer.Read(IS, out value.PutOnSlot);
        Int8Serializer.Read(IS, out value.StaticConstType);
        // Each attribute takes up the whole InscriptionAttr layout in turn, so Attr2 starts right
        // after Attr1's StaticConstID.
        InscriptionAttrSerializer.Read(IS, out value.Attr1);
        InscriptionAttrSerializer.Read(IS, out value.Attr2);
        InscriptionAttrSerializer.Read(IS, out value.Attr3);
        InscriptionAttrSerializer.Read(IS, out value.Attr4);
    }

    public static void Read(ViIStream IS, out List<InscriptionItemProperty> list)
    {
        int count;
        IS.Read(out count);
        // Example: a count of 3 with RemainLength 40 passes, and three items are read. A count of
        // -1 or 41 gives an empty list and leaves the stream just past the count.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<InscriptionItemProperty>();
            return;
        }
        list = new List<InscriptionItemProperty>(count);
        for (int i = 0; i < count; ++i)
        {
            InscriptionItemProperty value;
            InscriptionItemPropertySerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out InscriptionItemProperty value)
    {
        // Because default is set first, a false result still leaves a fully assigned value. For
        // instance, a failure on PutOnSlot keeps the four values read before it and leaves the
        // rest at zero, including all four attributes.
        value = default(InscriptionItemProperty);
        if (!Int32Serializer.Read(IS, out value.InscriptionID))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.StrengthNum))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.StrengthID))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.TemplateID))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.PutOnType))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.PutOnSlot))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.StaticConstType))
        {
            return false;
        }
        // A false from a nested read is returned straight away, so a partly read attribute ends
        // the whole item.
        if (!InscriptionAttrSerializer.Read(IS, out value.Attr1))
        {
            return false;
        }
        if (!InscriptionAttrSerializer.Read(IS, out value.Attr2))
        {
            return false;
        }
        if (!InscriptionAttrSerializer.Read(IS, out value.Attr3))
        {
            return false;
        }
        if (!InscriptionAttrSerializer.Read(IS, out value.Attr4))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<InscriptionItemProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        if (count < 0)
        {
            return false;
        }
        // A false from an element leaves list non-null, holding the items completed before it.
        list = new List<InscriptionItemProperty>();
        for (int i = 0; i < count; ++i)
        {
            InscriptionItemProperty value;
            if (!InscriptionItemPropertySerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
