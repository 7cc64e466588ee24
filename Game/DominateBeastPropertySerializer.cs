/*
 * Serializes DominateBeastProperty records as five fields in fixed order: 32-bit ID and
 * TemplateID, 16-bit Level, 32-bit Exp and 16-bit StarLevel. The writer and both readers must keep
 * that order and these widths, since each field is found only by what came before it. Lists carry
 * an int count ahead of the records.
 */
using System.Collections.Generic;

public static class DominateBeastPropertySerializer
{
    public static void Append(ViOStream OS, DominateBeastProperty value)
    {
        Int32Serializer.Append(OS, value.ID);
        Int32Serializer.Append(OS, value.TemplateID);
        // Level and StarLevel use 16-bit writes while Exp uses 32-bit. Changing a width here
        // without changing the matching reads shifts every later field.
        Int16Serializer.Append(OS, value.Level);
        Int32Serializer.Append(OS, value.Exp);
        Int16Serializer.Append(OS, value.StarLevel);
    }
    public static void Append(ViOStream OS, List<DominateBeastProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (DominateBeastProperty v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out DominateBeastProperty value)
    {
        Int32Serializer.Read(IS, out value.ID);
        Int32Serializer.Read(IS, out value.TemplateID);
        Int16Serializer.Read(IS, out value.Level);
        Int32Serializer.Read(IS, out value.Exp);
        Int16Serializer.Read(IS, out value.StarLevel);
    }
    public static void Read(ViIStream IS, out List<DominateBeastProperty> list)
    {
        int count;
        IS.Read(out count);
        // Out-of-range counts, whether negative or beyond RemainLength, produce an empty list
        // rather than a presized one.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<DominateBeastProperty>();
            return;
        }
        list = new List<DominateBeastProperty>(count);
        for (int i = 0; i < count; i++)
        {
            DominateBeastProperty v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out DominateBeastProperty value)
    {
        // Defaulting first lets the method return early with the out value still fully assigned; a
        // failure at Exp leaves Exp and StarLevel at zero.
        value = default(DominateBeastProperty);
        if (!Int32Serializer.Read(IS, out value.ID)) return false;
        if (!Int32Serializer.Read(IS, out value.TemplateID)) return false;
        if (!Int16Serializer.Read(IS, out value.Level)) return false;
        if (!Int32Serializer.Read(IS, out value.Exp)) return false;
        if (!Int16Serializer.Read(IS, out value.StarLevel)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<DominateBeastProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        if (count < 0) return false;
        list = new List<DominateBeastProperty>();
        for (int i = 0; i < count; i++)
        {
            DominateBeastProperty v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
