/*
 * Serializes JoinTeamStruct: a 32-bit Index, a nested TeamType written by
 * TeamTypeStructSerializer, a PassWord string and an 8-bit IsAgree. Every reader must follow the
 * writer's order exactly, since fields are recovered only by position. Lists are an int count
 * followed by the records.
 */
using System;
using System.Collections.Generic;

public static class JoinTeamStructSerializer
{
    public static void Append(ViOStream OS, JoinTeamStruct value)
    {
        Int32Serializer.Append(OS, value.Index);
        TeamTypeStructSerializer.Append(OS, value.TeamType);
        StringSerializer.Append(OS, value.PassWord);
        Int8Serializer.Append(OS, value.IsAgree);
    }
    public static void Append(ViOStream OS, List<JoinTeamStruct> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (JoinTeamStruct v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out JoinTeamStruct value)
    {
        Int32Serializer.Read(IS, out value.Index);
        TeamTypeStructSerializer.Read(IS, out value.TeamType);
        StringSerializer.Read(IS, out value.PassWord);
        Int8Serializer.Read(IS, out value.IsAgree);
    }
    public static void Read(ViIStream IS, out List<JoinTeamStruct> list)
    {
        int count;
        IS.Read(out count);
        // A count that is negative or exceeds RemainLength returns an empty list; otherwise the
        // list is sized to count before reading.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<JoinTeamStruct>();
            return;
        }
        list = new List<JoinTeamStruct>(count);
        for (int i = 0; i < count; i++)
        {
            JoinTeamStruct v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out JoinTeamStruct value)
    {
        value = default(JoinTeamStruct);
        if (!Int32Serializer.Read(IS, out value.Index)) return false;
        if (!TeamTypeStructSerializer.Read(IS, out value.TeamType)) return false;
        // A failed PassWord read returns false with IsAgree still at its default.
        if (!StringSerializer.Read(IS, out value.PassWord)) return false;
        if (!Int8Serializer.Read(IS, out value.IsAgree)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<JoinTeamStruct> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // Returns false with list null when the count is unreadable or negative. Any element read
        // that fails ends the loop with false.
        if (count < 0) return false;
        list = new List<JoinTeamStruct>();
        for (int i = 0; i < count; i++)
        {
            JoinTeamStruct v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
