/*
 * Serializes RebuyProperty as an Int32 Cost followed by an Info record handled by
 * ConsumeItemsSerializer. RollDetailSerializer embeds one RebuyProperty per RollDetail, so this
 * layout is also part of that encoding. Lists carry an int count before the records, and only the
 * ViStringIStream readers report failure.
 */
using System.Collections.Generic;




public static class RebuyPropertySerializer
{
    public static void Append(ViOStream OS, RebuyProperty value)
    {
        Int32Serializer.Append(OS, value.Cost);
        // Cost must stay ahead of Info, because the reads take them in that order.
        ConsumeItemsSerializer.Append(OS, value.Info);
    }

    public static void Append(ViOStream OS, List<RebuyProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (RebuyProperty value in list)
        {
            RebuyPropertySerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out RebuyProperty value)
    {
        Int32Serializer.Read(IS, out value.Cost);
        ConsumeItemsSerializer.Read(IS, out value.Info);
    }

    public static void Read(ViIStream IS, out List<RebuyProperty> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one larger than RemainLength, gives an empty list. A valid count
        // preallocates exactly that capacity.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<RebuyProperty>();
            return;
        }
        list = new List<RebuyProperty>(count);
        for (int i = 0; i < count; ++i)
        {
            RebuyProperty value;
            RebuyPropertySerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out RebuyProperty value)
    {
        // A ConsumeItems failure returns false with Cost already set and Info at its default.
        value = default(RebuyProperty);
        if (!Int32Serializer.Read(IS, out value.Cost))
        {
            return false;
        }
        if (!ConsumeItemsSerializer.Read(IS, out value.Info))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<RebuyProperty> list)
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
        // Elements read before a failure remain in the returned list.
        list = new List<RebuyProperty>();
        for (int i = 0; i < count; ++i)
        {
            RebuyProperty value;
            if (!RebuyPropertySerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
