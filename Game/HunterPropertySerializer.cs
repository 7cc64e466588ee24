/*
 * Converts HunterProperty values to and from three kinds of stream: ViOStream writers, ViIStream
 * readers, and ViStringIStream readers that report success. Append and the ViIStream Read take
 * HunterID, UseCount and Star in the same order, so the two must change together. The list
 * overloads put an int count before the elements and call the single-value overloads once per
 * element.
 */
using System.Collections.Generic;




public static class HunterPropertySerializer
{
    public static void Append(ViOStream OS, HunterProperty value)
    {
        Int32Serializer.Append(OS, value.HunterID);
        Int8Serializer.Append(OS, value.UseCount);
        Int8Serializer.Append(OS, value.Star);
    }

    public static void Append(ViOStream OS, List<HunterProperty> list)
    {
        // The list must not be null, because list.Count is read before anything is written.
        int count = list.Count;
        OS.Append(count);
        foreach (HunterProperty value in list)
        {
            HunterPropertySerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out HunterProperty value)
    {
        // Because value is an out struct filled field by field, the compiler requires every field
        // to be read here. Nothing in this method reports a short or bad stream.
        Int32Serializer.Read(IS, out value.HunterID);
        Int8Serializer.Read(IS, out value.UseCount);
        Int8Serializer.Read(IS, out value.Star);
    }

    public static void Read(ViIStream IS, out List<HunterProperty> list)
    {
        int count;
        IS.Read(out count);
        // A count outside 0..RemainLength gives back an empty list, for example a count of 5000
        // with 12 left. The count itself stays consumed, and this bound also caps the capacity
        // passed to the list below.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<HunterProperty>();
            return;
        }
        list = new List<HunterProperty>(count);
        for (int i = 0; i < count; ++i)
        {
            HunterProperty value;
            HunterPropertySerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out HunterProperty value)
    {
        // Assigning default first means every early false return still leaves the out value set,
        // with the fields after the failing one left at zero.
        value = default(HunterProperty);
        if (!Int32Serializer.Read(IS, out value.HunterID))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.UseCount))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Star))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<HunterProperty> list)
    {
        // When the count is negative, the method returns false and list is still null. When an
        // element fails partway through, it returns false with the elements read so far.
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
        list = new List<HunterProperty>();
        for (int i = 0; i < count; ++i)
        {
            HunterProperty value;
            if (!HunterPropertySerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
