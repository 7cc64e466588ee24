/*
 * Serializes TeamBaseInfo: a 32-bit Index, a Name string, the ChooseInfo record from
 * ChooseTeamStructSerializer, HeroList through HeroBasePropertySerializer and an 8-bit HasLock.
 * Because ChooseInfo itself nests a TeamTypeStruct, one record spans several serializers here, and
 * each must keep its writer and reader orders aligned. Lists prefix the records with an int count.
 */
using System;
using System.Collections.Generic;

public static class TeamBaseInfoSerializer
{
    public static void Append(ViOStream OS, TeamBaseInfo value)
    {
        Int32Serializer.Append(OS, value.Index);
        StringSerializer.Append(OS, value.Name);
        ChooseTeamStructSerializer.Append(OS, value.ChooseInfo);
        HeroBasePropertySerializer.Append(OS, value.HeroList);
        Int8Serializer.Append(OS, value.HasLock);
    }
    public static void Append(ViOStream OS, List<TeamBaseInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (TeamBaseInfo v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out TeamBaseInfo value)
    {
        Int32Serializer.Read(IS, out value.Index);
        StringSerializer.Read(IS, out value.Name);
        // ChooseInfo is read as TeamType, MinLevel and MaxLevel, matching
        // ChooseTeamStructSerializer.Append.
        ChooseTeamStructSerializer.Read(IS, out value.ChooseInfo);
        HeroBasePropertySerializer.Read(IS, out value.HeroList);
        Int8Serializer.Read(IS, out value.HasLock);
    }
    public static void Read(ViIStream IS, out List<TeamBaseInfo> list)
    {
        int count;
        IS.Read(out count);
        // An impossible count, below zero or above RemainLength, gives an empty list.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<TeamBaseInfo>();
            return;
        }
        list = new List<TeamBaseInfo>(count);
        for (int i = 0; i < count; i++)
        {
            TeamBaseInfo v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out TeamBaseInfo value)
    {
        // Assigning default first keeps the out value complete when a check below returns early;
        // HasLock stays 0 if HeroList fails.
        value = default(TeamBaseInfo);
        if (!Int32Serializer.Read(IS, out value.Index)) return false;
        if (!StringSerializer.Read(IS, out value.Name)) return false;
        if (!ChooseTeamStructSerializer.Read(IS, out value.ChooseInfo)) return false;
        if (!HeroBasePropertySerializer.Read(IS, out value.HeroList)) return false;
        if (!Int8Serializer.Read(IS, out value.HasLock)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<TeamBaseInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        if (count < 0) return false;
        // This list is not presized from count, unlike in the ViIStream reader.
        list = new List<TeamBaseInfo>();
        for (int i = 0; i < count; i++)
        {
            TeamBaseInfo v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
