/*
 * Serializes TeamTypeStruct as three 8-bit values, Type, SubType and Hard, singly or as an
 * int-counted list. ChooseTeamStructSerializer and JoinTeamStructSerializer embed it, so these
 * three values appear inside their records in this same order.
 */
using System;
using System.Collections.Generic;

public static class TeamTypeStructSerializer
{
    public static void Append(ViOStream OS, TeamTypeStruct value)
    {
        // Both single-record Read overloads expect Type, SubType and Hard in exactly this order.
        Int8Serializer.Append(OS, value.Type);
        Int8Serializer.Append(OS, value.SubType);
        Int8Serializer.Append(OS, value.Hard);
    }
    public static void Append(ViOStream OS, List<TeamTypeStruct> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (TeamTypeStruct v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out TeamTypeStruct value)
    {
        Int8Serializer.Read(IS, out value.Type);
        Int8Serializer.Read(IS, out value.SubType);
        Int8Serializer.Read(IS, out value.Hard);
    }
    public static void Read(ViIStream IS, out List<TeamTypeStruct> list)
    {
        int count;
        IS.Read(out count);
        // The count is checked against RemainLength before presizing; count 10 with RemainLength 4
        // gives an empty list.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<TeamTypeStruct>();
            return;
        }
        list = new List<TeamTypeStruct>(count);
        for (int i = 0; i < count; i++)
        {
            TeamTypeStruct v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out TeamTypeStruct value)
    {
        value = default(TeamTypeStruct);
        // Returns false at the first 8-bit field that cannot be read, leaving the remaining fields
        // at 0.
        if (!Int8Serializer.Read(IS, out value.Type)) return false;
        if (!Int8Serializer.Read(IS, out value.SubType)) return false;
        if (!Int8Serializer.Read(IS, out value.Hard)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<TeamTypeStruct> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // An unreadable or negative count returns false and a null list.
        if (count < 0) return false;
        list = new List<TeamTypeStruct>();
        for (int i = 0; i < count; i++)
        {
            TeamTypeStruct v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
