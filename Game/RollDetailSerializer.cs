/*
 * Encodes RollDetail by combining other serializers in this order: the InscriptionItemProperty in
 * Info, the RebuyProperty in RebuyInfo, an Int8 State, the List member through
 * RollPlayerSerializer, and an Int8 CriticalRatio. The bytes are the nested formats joined end to
 * end. A layout change in any nested serializer therefore changes RollDetail's encoding too. The
 * ViStringIStream reader returns false as soon as any nested reader does.
 */
using System.Collections.Generic;




public static class RollDetailSerializer
{
    public static void Append(ViOStream OS, RollDetail value)
    {
        InscriptionItemPropertySerializer.Append(OS, value.Info);
        RebuyPropertySerializer.Append(OS, value.RebuyInfo);
        Int8Serializer.Append(OS, value.State);
        // RollPlayerSerializer receives value.List through whichever of its overloads matches that
        // member's type.
        RollPlayerSerializer.Append(OS, value.List);
        // CriticalRatio is written last, after the List data, so its position depends on
        // everything written before it.
        Int8Serializer.Append(OS, value.CriticalRatio);
    }

    public static void Append(ViOStream OS, List<RollDetail> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (RollDetail value in list)
        {
            RollDetailSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out RollDetail value)
    {
        // Reads follow Append exactly. Because value is an out struct, the compiler forces every
        // field to be assigned here.
        InscriptionItemPropertySerializer.Read(IS, out value.Info);
        RebuyPropertySerializer.Read(IS, out value.RebuyInfo);
        Int8Serializer.Read(IS, out value.State);
        RollPlayerSerializer.Read(IS, out value.List);
        Int8Serializer.Read(IS, out value.CriticalRatio);
    }

    public static void Read(ViIStream IS, out List<RollDetail> list)
    {
        int count;
        IS.Read(out count);
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<RollDetail>();
            return;
        }
        list = new List<RollDetail>(count);
        for (int i = 0; i < count; ++i)
        {
            RollDetail value;
            RollDetailSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out RollDetail value)
    {
        // Default is set first, so a false from a nested reader leaves the later members at their
        // defaults. For example, List and CriticalRatio stay at default when RebuyInfo fails.
        value = default(RollDetail);
        if (!InscriptionItemPropertySerializer.Read(IS, out value.Info))
        {
            return false;
        }
        if (!RebuyPropertySerializer.Read(IS, out value.RebuyInfo))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.State))
        {
            return false;
        }
        if (!RollPlayerSerializer.Read(IS, out value.List))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.CriticalRatio))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<RollDetail> list)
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
        // There is no capacity hint here, unlike in the ViIStream overload.
        list = new List<RollDetail>();
        for (int i = 0; i < count; ++i)
        {
            RollDetail value;
            if (!RollDetailSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
