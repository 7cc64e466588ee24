/*
 * Serializes TeamMemberInfo: Info via PlayerBasePorpertySerializer, an 8-bit Status, Hero via
 * HeroBasePropertySerializer, a ServerName string and an 8-bit Count. TeamDetailInfoSerializer
 * writes and reads these records for its MemberList, so a change in this order also changes that
 * record's layout. Lists are an int count followed by the records.
 */
using System;
using System.Collections.Generic;

public static class TeamMemberInfoSerializer
{
    public static void Append(ViOStream OS, TeamMemberInfo value)
    {
        PlayerBasePorpertySerializer.Append(OS, value.Info);
        Int8Serializer.Append(OS, value.Status);
        HeroBasePropertySerializer.Append(OS, value.Hero);
        StringSerializer.Append(OS, value.ServerName);
        // This Count is a field of the record itself, written after ServerName. It is separate
        // from the int that prefixes a list.
        Int8Serializer.Append(OS, value.Count);
    }
    public static void Append(ViOStream OS, List<TeamMemberInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (TeamMemberInfo v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out TeamMemberInfo value)
    {
        PlayerBasePorpertySerializer.Read(IS, out value.Info);
        Int8Serializer.Read(IS, out value.Status);
        HeroBasePropertySerializer.Read(IS, out value.Hero);
        StringSerializer.Read(IS, out value.ServerName);
        Int8Serializer.Read(IS, out value.Count);
    }
    public static void Read(ViIStream IS, out List<TeamMemberInfo> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above RemainLength, yields an empty list and no element reads.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<TeamMemberInfo>();
            return;
        }
        list = new List<TeamMemberInfo>(count);
        for (int i = 0; i < count; i++)
        {
            TeamMemberInfo v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out TeamMemberInfo value)
    {
        // Fields after the first failed read keep their default values; a failed Hero read leaves
        // ServerName null.
        value = default(TeamMemberInfo);
        if (!PlayerBasePorpertySerializer.Read(IS, out value.Info)) return false;
        if (!Int8Serializer.Read(IS, out value.Status)) return false;
        if (!HeroBasePropertySerializer.Read(IS, out value.Hero)) return false;
        if (!StringSerializer.Read(IS, out value.ServerName)) return false;
        if (!Int8Serializer.Read(IS, out value.Count)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<TeamMemberInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // A zero count returns an empty list and true.
        if (count < 0) return false;
        list = new List<TeamMemberInfo>();
        for (int i = 0; i < count; i++)
        {
            TeamMemberInfo v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
