/*
 * Serializes BaseFormation records: Type and FightPower as 32-bit ints, then HeroList through
 * HeroBasePropertySerializer. The ViIStream reader and the ViStringIStream reader both follow that
 * field order. Lists of formations are an int count followed by the records.
 */
using System;
using System.Collections.Generic;

public static class BaseFormationSerializer
{
    public static void Append(ViOStream OS, BaseFormation value)
    {
        Int32Serializer.Append(OS, value.Type);
        Int32Serializer.Append(OS, value.FightPower);
        HeroBasePropertySerializer.Append(OS, value.HeroList);
    }
    public static void Append(ViOStream OS, List<BaseFormation> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (BaseFormation v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out BaseFormation value)
    {
        Int32Serializer.Read(IS, out value.Type);
        Int32Serializer.Read(IS, out value.FightPower);
        HeroBasePropertySerializer.Read(IS, out value.HeroList);
    }
    public static void Read(ViIStream IS, out List<BaseFormation> list)
    {
        int count;
        IS.Read(out count);
        // A count below zero or above RemainLength ends the read with an empty list. For example,
        // count -1 gives an empty list and no formation is read.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<BaseFormation>();
            return;
        }
        list = new List<BaseFormation>(count);
        for (int i = 0; i < count; i++)
        {
            BaseFormation v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out BaseFormation value)
    {
        // Starting from default keeps every field assigned when a later read fails; if FightPower
        // fails, HeroList stays at its default.
        value = default(BaseFormation);
        if (!Int32Serializer.Read(IS, out value.Type)) return false;
        if (!Int32Serializer.Read(IS, out value.FightPower)) return false;
        if (!HeroBasePropertySerializer.Read(IS, out value.HeroList)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<BaseFormation> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        if (count < 0) return false;
        // Unlike the ViIStream reader, no capacity is reserved from the count here.
        list = new List<BaseFormation>();
        for (int i = 0; i < count; i++)
        {
            BaseFormation v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
