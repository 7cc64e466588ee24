/*
 * Serializes TeamDetailInfo: an 8-bit State, a 32-bit Index, the ChooseInfo record, MemberList
 * through TeamMemberInfoSerializer and an 8-bit HasLock. This layout depends on the field orders
 * of ChooseTeamStructSerializer, TeamTypeStructSerializer and TeamMemberInfoSerializer, so a
 * change in any of them moves the bytes of this record. Lists are an int count followed by the
 * records.
 */
using System;
using System.Collections.Generic;

public static class TeamDetailInfoSerializer
{
    public static void Append(ViOStream OS, TeamDetailInfo value)
    {
        // State comes first here, unlike TeamBaseInfo, which opens with Index, so the two layouts
        // are not interchangeable.
        Int8Serializer.Append(OS, value.State);
        Int32Serializer.Append(OS, value.Index);
        ChooseTeamStructSerializer.Append(OS, value.ChooseInfo);
        TeamMemberInfoSerializer.Append(OS, value.MemberList);
        Int8Serializer.Append(OS, value.HasLock);
    }
    public static void Append(ViOStream OS, List<TeamDetailInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (TeamDetailInfo v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out TeamDetailInfo value)
    {
        Int8Serializer.Read(IS, out value.State);
        Int32Serializer.Read(IS, out value.Index);
        ChooseTeamStructSerializer.Read(IS, out value.ChooseInfo);
        TeamMemberInfoSerializer.Read(IS, out value.MemberList);
        Int8Serializer.Read(IS, out value.HasLock);
    }
    public static void Read(ViIStream IS, out List<TeamDetailInfo> list)
    {
        int count;
        IS.Read(out count);
        // Negative counts and counts above RemainLength produce an empty list without reading
        // further.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<TeamDetailInfo>();
            return;
        }
        list = new List<TeamDetailInfo>(count);
        for (int i = 0; i < count; i++)
        {
            TeamDetailInfo v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out TeamDetailInfo value)
    {
        value = default(TeamDetailInfo);
        if (!Int8Serializer.Read(IS, out value.State)) return false;
        if (!Int32Serializer.Read(IS, out value.Index)) return false;
        if (!ChooseTeamStructSerializer.Read(IS, out value.ChooseInfo)) return false;
        // A MemberList failure ends the read with HasLock at its default and false returned.
        if (!TeamMemberInfoSerializer.Read(IS, out value.MemberList)) return false;
        if (!Int8Serializer.Read(IS, out value.HasLock)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<TeamDetailInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // A count read that fails, or a negative count, leaves list null.
        if (count < 0) return false;
        list = new List<TeamDetailInfo>();
        for (int i = 0; i < count; i++)
        {
            TeamDetailInfo v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
