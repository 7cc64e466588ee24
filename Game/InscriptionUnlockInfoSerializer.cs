/*
 * Serializes InscriptionUnlockInfo as a pair of values, Type then Slot, each passed through
 * Int8Serializer, in that order for both writing and reading. Single values and lists share one
 * layout: a list adds an int count and then repeats the single-value form. ViIStream reads return
 * silently, while ViStringIStream reads return false as soon as a value cannot be parsed.
 */
using System.Collections.Generic;
using System;




public static class InscriptionUnlockInfoSerializer
{
    public static void Append(ViOStream OS, InscriptionUnlockInfo value)
    {
        Int8Serializer.Append(OS, value.Type);
        Int8Serializer.Append(OS, value.Slot);
    }

    public static void Append(ViOStream OS, List<InscriptionUnlockInfo> list)
    {
        int count = list.Count;
        // The element count goes first so a reader knows how many Type/Slot pairs follow. An empty
        // list writes only the count of 0.
        OS.Append(count);
        foreach (InscriptionUnlockInfo value in list)
        {
            InscriptionUnlockInfoSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out InscriptionUnlockInfo value)
    {
        Int8Serializer.Read(IS, out value.Type);
        Int8Serializer.Read(IS, out value.Slot);
    }

    public static void Read(ViIStream IS, out List<InscriptionUnlockInfo> list)
    {
        int count;
        IS.Read(out count);
        // RemainLength bounds the count. A negative count, or one larger than RemainLength, gives
        // an empty list without reading any pairs.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<InscriptionUnlockInfo>();
            return;
        }
        list = new List<InscriptionUnlockInfo>(count);
        for (int i = 0; i < count; ++i)
        {
            InscriptionUnlockInfo value;
            InscriptionUnlockInfoSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out InscriptionUnlockInfo value)
    {
        // Default is set first so the out parameter is assigned on every return path. A failed
        // Slot read leaves the already-read Type in place and Slot at zero.
        value = default(InscriptionUnlockInfo);
        if (!Int8Serializer.Read(IS, out value.Type))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Slot))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<InscriptionUnlockInfo> list)
    {
        // list stays null when the count itself is missing or negative.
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
        list = new List<InscriptionUnlockInfo>();
        for (int i = 0; i < count; ++i)
        {
            InscriptionUnlockInfo value;
            if (!InscriptionUnlockInfoSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
