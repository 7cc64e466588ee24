/*
 * Writes and reads InscriptionAttr values in one fixed order that every Append and Read overload
 * repeats: Color and Type through Int8Serializer, then Value and StaticConstID through
 * Int32Serializer. InscriptionItemPropertySerializer calls these single-value methods four times
 * per item, so a change to this layout also changes that type's encoding. The ViIStream readers
 * return nothing and never fail visibly. The ViStringIStream readers return false at the first
 * field or element they cannot read.
 */
using System.Collections.Generic;
using System;




public static class InscriptionAttrSerializer
{
    public static void Append(ViOStream OS, InscriptionAttr value)
    {
        Int8Serializer.Append(OS, value.Color);
        Int8Serializer.Append(OS, value.Type);
        Int32Serializer.Append(OS, value.Value);
        Int32Serializer.Append(OS, value.StaticConstID);
    }

    public static void Append(ViOStream OS, List<InscriptionAttr> list)
    {
        // The count is written with the stream's own int overload, not Int32Serializer, and the
        // list readers match it with IS.Read(out int).
        int count = list.Count;
        OS.Append(count);
        foreach (InscriptionAttr value in list)
        {
            InscriptionAttrSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out InscriptionAttr value)
    {
        // These reads must follow the Append order exactly; swapping Color and Type here would
        // silently exchange their values.
        Int8Serializer.Read(IS, out value.Color);
        Int8Serializer.Read(IS, out value.Type);
        Int32Serializer.Read(IS, out value.Value);
        Int32Serializer.Read(IS, out value.StaticConstID);
    }

    public static void Read(ViIStream IS, out List<InscriptionAttr> list)
    {
        int count;
        IS.Read(out count);
        // Rejecting counts above RemainLength stops a damaged prefix, such as 2,000,000,000, from
        // preallocating a huge list. The caller sees an empty list rather than an error.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<InscriptionAttr>();
            return;
        }
        list = new List<InscriptionAttr>(count);
        for (int i = 0; i < count; ++i)
        {
            InscriptionAttr value;
            InscriptionAttrSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out InscriptionAttr value)
    {
        // Fields read before a failure keep their values. For example, a failed Value keeps Color
        // and Type and leaves StaticConstID at zero.
        value = default(InscriptionAttr);
        if (!Int8Serializer.Read(IS, out value.Color))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Type))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.Value))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.StaticConstID))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<InscriptionAttr> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        // Only negative counts are refused here. There is no RemainLength bound, and the list
        // grows as elements arrive instead of being preallocated.
        if (count < 0)
        {
            return false;
        }
        list = new List<InscriptionAttr>();
        for (int i = 0; i < count; ++i)
        {
            InscriptionAttr value;
            if (!InscriptionAttrSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
