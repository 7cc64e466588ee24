/*
 * Serializes TrumpRandomProperty as four TrumpRandomPropertyInfo entries, Element0 to Element3,
 * written in a row with no count. Lists of such groups get an int count prefix. Because the number
 * of entries is fixed, readers always take exactly four. TrumpItemPropertySerializer embeds one
 * group as its TrumpProperty field.
 */
using System.Collections.Generic;

public static class TrumpRandomPropertySerializer
{
    public static void Append(ViOStream OS, TrumpRandomProperty value)
    {
        // Entries go out from 0 to 3, the order that both single-value readers expect.
        TrumpRandomPropertyInfoSerializer.Append(OS, value.Element0);
        TrumpRandomPropertyInfoSerializer.Append(OS, value.Element1);
        TrumpRandomPropertyInfoSerializer.Append(OS, value.Element2);
        TrumpRandomPropertyInfoSerializer.Append(OS, value.Element3);
    }
    public static void Append(ViOStream OS, List<TrumpRandomProperty> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (TrumpRandomProperty v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out TrumpRandomProperty value)
    {
        // Every element is set through an out call, so the out struct is fully assigned when the
        // method returns.
        TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element0);
        TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element1);
        TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element2);
        TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element3);
    }
    public static void Read(ViIStream IS, out List<TrumpRandomProperty> list)
    {
        int length;
        IS.Read(out length);
        // A negative count, or one larger than IS.RemainLength, gives an empty list. For example,
        // a count of 8 with 3 remaining is rejected.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<TrumpRandomProperty>();
            return;
        }
        list = new List<TrumpRandomProperty>(length);

        for (int i = 0; i < length; i++)
        {
            TrumpRandomProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TrumpRandomProperty value)
    {
        // If entry k fails, entries before k hold parsed values, entry k and all later entries
        // stay default, and the method returns false.
        value = default(TrumpRandomProperty);
        if (!TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element0))
            return false;
        if (!TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element1))
            return false;
        if (!TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element2))
            return false;
        if (!TrumpRandomPropertyInfoSerializer.Read(IS, out value.Element3))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<TrumpRandomProperty> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // No capacity is set from the count because it is only checked for being negative. A
        // failed group returns false with the groups already read.
        list = new List<TrumpRandomProperty>();

        for (int i = 0; i < length; i++)
        {
            TrumpRandomProperty value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
