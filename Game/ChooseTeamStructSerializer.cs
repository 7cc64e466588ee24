/*
 * Serializes ChooseTeamStruct: a TeamType written by TeamTypeStructSerializer, then 16-bit
 * MinLevel and MaxLevel. The ViOStream writer, the ViIStream reader and the ViStringIStream reader
 * share this order. TeamBaseInfoSerializer and TeamDetailInfoSerializer embed this record inside
 * their own.
 */
using System.Collections.Generic;

public static class ChooseTeamStructSerializer
{
    public static void Append(ViOStream OS, ChooseTeamStruct value)
    {
        TeamTypeStructSerializer.Append(OS, value.TeamType);
        Int16Serializer.Append(OS, value.MinLevel);
        Int16Serializer.Append(OS, value.MaxLevel);
    }
    public static void Append(ViOStream OS, List<ChooseTeamStruct> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (ChooseTeamStruct v in list)
            Append(OS, v);
    }

    /// <summary>
    /// Because value is an out struct, each field must be assigned here. A field added to the type
    /// needs a matching read and append at the same position.
    /// </summary>
    public static void Read(ViIStream IS, out ChooseTeamStruct value)
    {
        TeamTypeStructSerializer.Read(IS, out value.TeamType);
        Int16Serializer.Read(IS, out value.MinLevel);
        Int16Serializer.Read(IS, out value.MaxLevel);
    }
    public static void Read(ViIStream IS, out List<ChooseTeamStruct> list)
    {
        int count;
        IS.Read(out count);
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<ChooseTeamStruct>();
            return;
        }
        list = new List<ChooseTeamStruct>(count);
        for (int i = 0; i < count; i++)
        {
            ChooseTeamStruct v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out ChooseTeamStruct value)
    {
        value = default(ChooseTeamStruct);
        // A failure inside the nested TeamType read stops before MinLevel, leaving both levels at
        // 0.
        if (!TeamTypeStructSerializer.Read(IS, out value.TeamType)) return false;
        if (!Int16Serializer.Read(IS, out value.MinLevel)) return false;
        if (!Int16Serializer.Read(IS, out value.MaxLevel)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<ChooseTeamStruct> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // A negative count fails with list null; a count of zero gives an empty list and true.
        if (count < 0) return false;
        list = new List<ChooseTeamStruct>();
        for (int i = 0; i < count; i++)
        {
            ChooseTeamStruct v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
