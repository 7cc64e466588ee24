/*
 * Converts a set of record types to and from streams, with one static class per record type and
 * the same six methods in each. Append writes a record's fields in a fixed order into a ViOStream,
 * and writes a list as an int count followed by each element. Two readers mirror that order: the
 * ViIStream reader returns nothing, and the ViStringIStream reader returns false at the first
 * field that fails. Records nest by calling the class for the field's type, so
 * EightDayInfoPropertyList reaches EightDayInfoProperty, which reaches the sell, page and task
 * serializers. Field order in Append and in both Reads must stay identical in every class.
 */
using System.Collections.Generic;

/// <summary>
/// Handles GVEMemberInfo as PlayerInfo, BattleInfo and Token, in that order. Each field is passed
/// to the serializer for its type, so the layout is just those serializers' outputs placed one
/// after another.
/// </summary>
public static class GVEMemberInfoSerializer
{
    /// <summary>
    /// Writes the fields back to back with no tags or lengths between them, so a reader can only
    /// find where one field ends by reading them in this same order.
    /// </summary>
    public static void Append(ViOStream OS, GVEMemberInfo value)
    {
        PlayerBasePorpertySerializer.Append(OS, value.PlayerInfo);
        BattleHeroInfoSerializer.Append(OS, value.BattleInfo);
        Int32Serializer.Append(OS, value.Token);
    }
    /// <summary>
    /// Writes the element count through OS.Append, then each element through the single-value
    /// overload. An empty list writes only the count 0. Count is read before anything else, so the
    /// list must not be null.
    /// </summary>
    public static void Append(ViOStream OS, List<GVEMemberInfo> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (GVEMemberInfo value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads in the order Append wrote and has no result, so it cannot tell its caller that the
    /// stream ran short. Every field is filled through out, which is what definitely assigns value
    /// here.
    /// </summary>
    public static void Read(ViIStream IS, out GVEMemberInfo value)
    {
        PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo);
        BattleHeroInfoSerializer.Read(IS, out value.BattleInfo);
        Int32Serializer.Read(IS, out value.Token);
    }
    /// <summary>
    /// Reads the count written by the list Append, then that many elements through the single-value
    /// Read above.
    /// </summary>
    public static void Read(ViIStream IS, out List<GVEMemberInfo> list)
    {
        int N;
        IS.Read(out N);
        // Rejects a negative count, on which new List<T>(N) would throw, and a count above
        // IS.RemainLength, which would preallocate more than the stream could hold. For example, N
        // = 1000 with RemainLength 40 gives an empty list. The count has already been consumed
        // when this happens.
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<GVEMemberInfo>();
            return;
        }
        // Preallocates N slots. N = 0 passes the guard, gives an empty list, and skips the loop.
        list = new List<GVEMemberInfo>(N);
        for (int i = 0; i < N; i++)
        {
            GVEMemberInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Stops at the first field that fails and returns false. Fields read before the failure keep
    /// their values, and fields after it stay at default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GVEMemberInfo value)
    {
        // An out parameter must be assigned on every return path, including the early false
        // returns below, and starting from default covers all of them.
        value = default(GVEMemberInfo);
        if (!PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo)) { return false; }
        if (!BattleHeroInfoSerializer.Read(IS, out value.BattleInfo)) { return false; }
        if (!Int32Serializer.Read(IS, out value.Token)) { return false; }
        return true;
    }
    /// <summary>
    /// list starts null, so a failed count read returns false with null. Once the count is read, a
    /// failure on the k-th element returns false with a non-null list holding the k-1 elements
    /// already added.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<GVEMemberInfo> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        // The list grows as elements are added rather than being preallocated from N, and the loop
        // runs until N elements are read or one read fails.
        list = new List<GVEMemberInfo>();
        for (int i = 0; i < N; i++)
        {
            GVEMemberInfo value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles MemberStateInfo as PlayerID through Int64Serializer, then State through Int8Serializer.
/// The widths those two serializers use must be the same on the writing side and both reading
/// sides.
/// </summary>
public static class MemberStateInfoSerializer
{
    public static void Append(ViOStream OS, MemberStateInfo value)
    {
        Int64Serializer.Append(OS, value.PlayerID);
        Int8Serializer.Append(OS, value.State);
    }
    /// <summary>
    /// For a list of two members the stream holds the count 2, then the first member's PlayerID and
    /// State, then the second's.
    /// </summary>
    public static void Append(ViOStream OS, List<MemberStateInfo> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (MemberStateInfo value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out MemberStateInfo value)
    {
        Int64Serializer.Read(IS, out value.PlayerID);
        Int8Serializer.Read(IS, out value.State);
    }
    public static void Read(ViIStream IS, out List<MemberStateInfo> list)
    {
        int N;
        IS.Read(out N);
        // The same guard as the other binary list readers: a count of -1, or a count above
        // RemainLength, returns an empty list without reading any element.
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<MemberStateInfo>();
            return;
        }
        list = new List<MemberStateInfo>(N);
        for (int i = 0; i < N; i++)
        {
            MemberStateInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// If PlayerID fails, the method returns before State is read, so State keeps the default set
    /// on the next line.
    /// </summary>
    public static bool Read(ViStringIStream IS, out MemberStateInfo value)
    {
        value = default(MemberStateInfo);
        if (!Int64Serializer.Read(IS, out value.PlayerID)) { return false; }
        if (!Int8Serializer.Read(IS, out value.State)) { return false; }
        return true;
    }
    /// <summary>
    /// Each element goes through the bool overload above. A failure in either field of any member
    /// ends the whole list read with false.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<MemberStateInfo> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<MemberStateInfo>();
        for (int i = 0; i < N; i++)
        {
            MemberStateInfo value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles PlayerStateInfo with the same shape as MemberStateInfo, except that the first field,
/// Info, is written by PlayerBasePorpertySerializer rather than Int64Serializer. State follows as
/// an Int8.
/// </summary>
public static class PlayerStateInfoSerializer
{
    public static void Append(ViOStream OS, PlayerStateInfo value)
    {
        PlayerBasePorpertySerializer.Append(OS, value.Info);
        Int8Serializer.Append(OS, value.State);
    }
    public static void Append(ViOStream OS, List<PlayerStateInfo> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (PlayerStateInfo value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out PlayerStateInfo value)
    {
        // Info is read first because Append writes it first. With the two lines swapped, State
        // would be read from the start of Info's data.
        PlayerBasePorpertySerializer.Read(IS, out value.Info);
        Int8Serializer.Read(IS, out value.State);
    }
    public static void Read(ViIStream IS, out List<PlayerStateInfo> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<PlayerStateInfo>();
            return;
        }
        list = new List<PlayerStateInfo>(N);
        for (int i = 0; i < N; i++)
        {
            PlayerStateInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false if Info fails, without trying State, and returns true only after both fields
    /// succeed.
    /// </summary>
    public static bool Read(ViStringIStream IS, out PlayerStateInfo value)
    {
        value = default(PlayerStateInfo);
        if (!PlayerBasePorpertySerializer.Read(IS, out value.Info)) { return false; }
        if (!Int8Serializer.Read(IS, out value.State)) { return false; }
        return true;
    }
    /// <summary>
    /// Count failure gives false with null. An element failure gives false with the elements read
    /// so far.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<PlayerStateInfo> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<PlayerStateInfo>();
        for (int i = 0; i < N; i++)
        {
            PlayerStateInfo value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles GroupDetailInfo as GroupType through Int8Serializer, then PlayerList through whichever
/// PlayerBasePorpertySerializer overload matches PlayerList's type.
/// </summary>
public static class GroupDetailInfoSerializer
{
    public static void Append(ViOStream OS, GroupDetailInfo value)
    {
        Int8Serializer.Append(OS, value.GroupType);
        // PlayerList is written last, so anything it contains, including any count of its own,
        // comes after the Int8 GroupType.
        PlayerBasePorpertySerializer.Append(OS, value.PlayerList);
    }
    public static void Append(ViOStream OS, List<GroupDetailInfo> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (GroupDetailInfo value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out GroupDetailInfo value)
    {
        // Mirrors Append: the one Int8 first, then PlayerList.
        Int8Serializer.Read(IS, out value.GroupType);
        PlayerBasePorpertySerializer.Read(IS, out value.PlayerList);
    }
    public static void Read(ViIStream IS, out List<GroupDetailInfo> list)
    {
        int N;
        IS.Read(out N);
        // The outer count of GroupDetailInfo entries is checked here. Any checks on PlayerList's
        // contents happen inside PlayerBasePorpertySerializer.
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<GroupDetailInfo>();
            return;
        }
        list = new List<GroupDetailInfo>(N);
        for (int i = 0; i < N; i++)
        {
            GroupDetailInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// GroupType is checked first. A failure there leaves PlayerList at default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GroupDetailInfo value)
    {
        value = default(GroupDetailInfo);
        if (!Int8Serializer.Read(IS, out value.GroupType)) { return false; }
        if (!PlayerBasePorpertySerializer.Read(IS, out value.PlayerList)) { return false; }
        return true;
    }
    /// <summary>
    /// An element fails if either GroupType or any part of its PlayerList fails to read.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<GroupDetailInfo> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<GroupDetailInfo>();
        for (int i = 0; i < N; i++)
        {
            GroupDetailInfo value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles RoomMemberClient as six fields: PlayerID (Int64), ServerID (Int32), ServerName and
/// PlayerName (strings), State (Int8) and HeroInfo through HeroPropertySerializer.
/// </summary>
public static class RoomMemberClientSerializer
{
    public static void Append(ViOStream OS, RoomMemberClient value)
    {
        Int64Serializer.Append(OS, value.PlayerID);
        Int32Serializer.Append(OS, value.ServerID);
        // ServerName and PlayerName are both strings. If their order were swapped in only one
        // method, the two names would be exchanged with no read failure to show it.
        StringSerializer.Append(OS, value.ServerName);
        StringSerializer.Append(OS, value.PlayerName);
        Int8Serializer.Append(OS, value.State);
        HeroPropertySerializer.Append(OS, value.HeroInfo);
    }
    public static void Append(ViOStream OS, List<RoomMemberClient> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (RoomMemberClient value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads the six fields in exactly the Append order. HeroInfo is last, so its contents follow
    /// the Int8 State.
    /// </summary>
    public static void Read(ViIStream IS, out RoomMemberClient value)
    {
        Int64Serializer.Read(IS, out value.PlayerID);
        Int32Serializer.Read(IS, out value.ServerID);
        StringSerializer.Read(IS, out value.ServerName);
        StringSerializer.Read(IS, out value.PlayerName);
        Int8Serializer.Read(IS, out value.State);
        HeroPropertySerializer.Read(IS, out value.HeroInfo);
    }
    public static void Read(ViIStream IS, out List<RoomMemberClient> list)
    {
        int N;
        // Guards the count of room members like the other binary list readers. This is the
        // overload RoomDetailInfoSerializer reaches when its List field is a
        // List<RoomMemberClient>.
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<RoomMemberClient>();
            return;
        }
        list = new List<RoomMemberClient>(N);
        for (int i = 0; i < N; i++)
        {
            RoomMemberClient value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Six checks in write order. For example, a stream that ends after PlayerName returns false at
    /// State, leaving HeroInfo at default and the IDs and names as read.
    /// </summary>
    public static bool Read(ViStringIStream IS, out RoomMemberClient value)
    {
        value = default(RoomMemberClient);
        if (!Int64Serializer.Read(IS, out value.PlayerID)) { return false; }
        if (!Int32Serializer.Read(IS, out value.ServerID)) { return false; }
        if (!StringSerializer.Read(IS, out value.ServerName)) { return false; }
        if (!StringSerializer.Read(IS, out value.PlayerName)) { return false; }
        if (!Int8Serializer.Read(IS, out value.State)) { return false; }
        if (!HeroPropertySerializer.Read(IS, out value.HeroInfo)) { return false; }
        return true;
    }
    /// <summary>
    /// Each member needs all six fields to succeed. The first failure ends the list read with
    /// false.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<RoomMemberClient> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<RoomMemberClient>();
        for (int i = 0; i < N; i++)
        {
            RoomMemberClient value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles RoomDetailInfo as GroupType (Int8), BossID (Int32), then List through
/// RoomMemberClientSerializer, whose matching overload decides List's layout. If List is a
/// List&lt;RoomMemberClient&gt;, it carries its own count prefix.
/// </summary>
public static class RoomDetailInfoSerializer
{
    public static void Append(ViOStream OS, RoomDetailInfo value)
    {
        Int8Serializer.Append(OS, value.GroupType);
        Int32Serializer.Append(OS, value.BossID);
        // The overload is chosen at compile time from List's declared type, so changing that type
        // changes the layout without any change to this line.
        RoomMemberClientSerializer.Append(OS, value.List);
    }
    public static void Append(ViOStream OS, List<RoomDetailInfo> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (RoomDetailInfo value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads GroupType and BossID before List, matching Append. Any count guard inside List's
    /// reader therefore compares against the RemainLength left after those two fields.
    /// </summary>
    public static void Read(ViIStream IS, out RoomDetailInfo value)
    {
        Int8Serializer.Read(IS, out value.GroupType);
        Int32Serializer.Read(IS, out value.BossID);
        RoomMemberClientSerializer.Read(IS, out value.List);
    }
    public static void Read(ViIStream IS, out List<RoomDetailInfo> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<RoomDetailInfo>();
            return;
        }
        list = new List<RoomDetailInfo>(N);
        for (int i = 0; i < N; i++)
        {
            RoomDetailInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out RoomDetailInfo value)
    {
        value = default(RoomDetailInfo);
        if (!Int8Serializer.Read(IS, out value.GroupType)) { return false; }
        if (!Int32Serializer.Read(IS, out value.BossID)) { return false; }
        // A failure anywhere inside the member data, including inside a member's HeroInfo, comes
        // back here as false.
        if (!RoomMemberClientSerializer.Read(IS, out value.List)) { return false; }
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<RoomDetailInfo> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<RoomDetailInfo>();
        for (int i = 0; i < N; i++)
        {
            RoomDetailInfo value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles RollPlayer as three fields of different serializers: PlayerID through Int64Serializer,
/// RollPoint through Int16Serializer, and Result through Int8Serializer.
/// </summary>
public static class RollPlayerSerializer
{
    public static void Append(ViOStream OS, RollPlayer value)
    {
        Int64Serializer.Append(OS, value.PlayerID);
        // RollPoint uses Int16Serializer on every path in this class. Changing it on only one side
        // would misplace Result and every record after it in a list.
        Int16Serializer.Append(OS, value.RollPoint);
        Int8Serializer.Append(OS, value.Result);
    }
    public static void Append(ViOStream OS, List<RollPlayer> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (RollPlayer value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Mirrors Append field for field. No value is checked here, so whatever Int16 the stream holds
    /// becomes RollPoint.
    /// </summary>
    public static void Read(ViIStream IS, out RollPlayer value)
    {
        Int64Serializer.Read(IS, out value.PlayerID);
        Int16Serializer.Read(IS, out value.RollPoint);
        Int8Serializer.Read(IS, out value.Result);
    }
    public static void Read(ViIStream IS, out List<RollPlayer> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<RollPlayer>();
            return;
        }
        list = new List<RollPlayer>(N);
        for (int i = 0; i < N; i++)
        {
            RollPlayer value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false at the first of the three reads that fails. Later fields stay at their
    /// default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out RollPlayer value)
    {
        value = default(RollPlayer);
        if (!Int64Serializer.Read(IS, out value.PlayerID)) { return false; }
        if (!Int16Serializer.Read(IS, out value.RollPoint)) { return false; }
        if (!Int8Serializer.Read(IS, out value.Result)) { return false; }
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<RollPlayer> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<RollPlayer>();
        for (int i = 0; i < N; i++)
        {
            RollPlayer value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDayDetailBaseProperty as thirteen fields in this order: PageType and Day (Int8), ID
/// (Int32), Type (string), UITextID (Int32), RewardList, Number (Int16), Param1 and Param2 (Int32),
/// then the strings Uitext1, Uitext2, Progress and ClientType.
/// </summary>
public static class EightDayDetailBasePropertySerializer
{
    public static void Append(ViOStream OS, EightDayDetailBaseProperty value)
    {
        Int8Serializer.Append(OS, value.PageType);
        Int8Serializer.Append(OS, value.Day);
        Int32Serializer.Append(OS, value.ID);
        StringSerializer.Append(OS, value.Type);
        Int32Serializer.Append(OS, value.UITextID);
        // RewardList goes to ConsumeItemsSerializer with nothing around it, so Number can only be
        // found after it if that serializer's output marks its own end.
        ConsumeItemsSerializer.Append(OS, value.RewardList);
        Int16Serializer.Append(OS, value.Number);
        // Param1 and Param2 have the same type, and so do the last four strings. Reordering any of
        // them in one method would move values between fields with no read failure.
        Int32Serializer.Append(OS, value.Param1);
        Int32Serializer.Append(OS, value.Param2);
        StringSerializer.Append(OS, value.Uitext1);
        StringSerializer.Append(OS, value.Uitext2);
        StringSerializer.Append(OS, value.Progress);
        StringSerializer.Append(OS, value.ClientType);
    }
    public static void Append(ViOStream OS, List<EightDayDetailBaseProperty> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDayDetailBaseProperty value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads the thirteen fields in the same order as Append. RewardList is read in the middle, so
    /// a reader that consumed a different amount for it would misalign Number and everything after.
    /// </summary>
    public static void Read(ViIStream IS, out EightDayDetailBaseProperty value)
    {
        Int8Serializer.Read(IS, out value.PageType);
        Int8Serializer.Read(IS, out value.Day);
        Int32Serializer.Read(IS, out value.ID);
        StringSerializer.Read(IS, out value.Type);
        Int32Serializer.Read(IS, out value.UITextID);
        ConsumeItemsSerializer.Read(IS, out value.RewardList);
        Int16Serializer.Read(IS, out value.Number);
        Int32Serializer.Read(IS, out value.Param1);
        Int32Serializer.Read(IS, out value.Param2);
        StringSerializer.Read(IS, out value.Uitext1);
        StringSerializer.Read(IS, out value.Uitext2);
        StringSerializer.Read(IS, out value.Progress);
        StringSerializer.Read(IS, out value.ClientType);
    }
    public static void Read(ViIStream IS, out List<EightDayDetailBaseProperty> list)
    {
        int N;
        IS.Read(out N);
        // Guards the count of detail entries. Each entry then reads RewardList through
        // ConsumeItemsSerializer, whose own checks are separate from this one.
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDayDetailBaseProperty>();
            return;
        }
        list = new List<EightDayDetailBaseProperty>(N);
        for (int i = 0; i < N; i++)
        {
            EightDayDetailBaseProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Thirteen sequential checks. A failure in RewardList returns before Number is read, so
    /// Number, Param1, Param2 and the four later strings stay at default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayDetailBaseProperty value)
    {
        value = default(EightDayDetailBaseProperty);
        if (!Int8Serializer.Read(IS, out value.PageType)) { return false; }
        if (!Int8Serializer.Read(IS, out value.Day)) { return false; }
        if (!Int32Serializer.Read(IS, out value.ID)) { return false; }
        if (!StringSerializer.Read(IS, out value.Type)) { return false; }
        if (!Int32Serializer.Read(IS, out value.UITextID)) { return false; }
        if (!ConsumeItemsSerializer.Read(IS, out value.RewardList)) { return false; }
        if (!Int16Serializer.Read(IS, out value.Number)) { return false; }
        if (!Int32Serializer.Read(IS, out value.Param1)) { return false; }
        if (!Int32Serializer.Read(IS, out value.Param2)) { return false; }
        if (!StringSerializer.Read(IS, out value.Uitext1)) { return false; }
        if (!StringSerializer.Read(IS, out value.Uitext2)) { return false; }
        if (!StringSerializer.Read(IS, out value.Progress)) { return false; }
        if (!StringSerializer.Read(IS, out value.ClientType)) { return false; }
        return true;
    }
    /// <summary>
    /// A list of entries fails as a whole if any one entry's thirteen fields, including its
    /// RewardList, fails.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<EightDayDetailBaseProperty> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDayDetailBaseProperty>();
        for (int i = 0; i < N; i++)
        {
            EightDayDetailBaseProperty value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDayPageDetailProperty as PageType (Int8) followed by the strings PageName and Task.
/// </summary>
public static class EightDayPageDetailPropertySerializer
{
    public static void Append(ViOStream OS, EightDayPageDetailProperty value)
    {
        Int8Serializer.Append(OS, value.PageType);
        StringSerializer.Append(OS, value.PageName);
        // Task is written after PageName. Both are strings, so their order must be kept by hand in
        // every method.
        StringSerializer.Append(OS, value.Task);
    }
    public static void Append(ViOStream OS, List<EightDayPageDetailProperty> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDayPageDetailProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out EightDayPageDetailProperty value)
    {
        Int8Serializer.Read(IS, out value.PageType);
        StringSerializer.Read(IS, out value.PageName);
        StringSerializer.Read(IS, out value.Task);
    }
    /// <summary>
    /// Guards the page count the same way as the other binary list readers.
    /// EightDayInfoPropertySerializer calls this through PageDetailList when that field's type is
    /// the list.
    /// </summary>
    public static void Read(ViIStream IS, out List<EightDayPageDetailProperty> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDayPageDetailProperty>();
            return;
        }
        list = new List<EightDayPageDetailProperty>(N);
        for (int i = 0; i < N; i++)
        {
            EightDayPageDetailProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false at the first failed read of PageType, PageName or Task.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayPageDetailProperty value)
    {
        value = default(EightDayPageDetailProperty);
        if (!Int8Serializer.Read(IS, out value.PageType)) { return false; }
        if (!StringSerializer.Read(IS, out value.PageName)) { return false; }
        if (!StringSerializer.Read(IS, out value.Task)) { return false; }
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<EightDayPageDetailProperty> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDayPageDetailProperty>();
        for (int i = 0; i < N; i++)
        {
            EightDayPageDetailProperty value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDayChestDataInfoProperty as Idx (Int8), ChestPro (Int16) and ChestReweard (Int32).
/// The width grows field by field in write order.
/// </summary>
public static class EightDayChestDataInfoPropertySerializer
{
    public static void Append(ViOStream OS, EightDayChestDataInfoProperty value)
    {
        Int8Serializer.Append(OS, value.Idx);
        Int16Serializer.Append(OS, value.ChestPro);
        Int32Serializer.Append(OS, value.ChestReweard);
    }
    public static void Append(ViOStream OS, List<EightDayChestDataInfoProperty> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDayChestDataInfoProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out EightDayChestDataInfoProperty value)
    {
        // Reads in the same order as Append. Reading ChestPro with any serializer other than
        // Int16Serializer would misplace ChestReweard.
        Int8Serializer.Read(IS, out value.Idx);
        Int16Serializer.Read(IS, out value.ChestPro);
        Int32Serializer.Read(IS, out value.ChestReweard);
    }
    /// <summary>
    /// EightDayInfoPropertyListSerializer reaches this reader through ChestList when that field is
    /// a list.
    /// </summary>
    public static void Read(ViIStream IS, out List<EightDayChestDataInfoProperty> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDayChestDataInfoProperty>();
            return;
        }
        list = new List<EightDayChestDataInfoProperty>(N);
        for (int i = 0; i < N; i++)
        {
            EightDayChestDataInfoProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Three checks. A failure at ChestPro leaves ChestReweard at default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayChestDataInfoProperty value)
    {
        value = default(EightDayChestDataInfoProperty);
        if (!Int8Serializer.Read(IS, out value.Idx)) { return false; }
        if (!Int16Serializer.Read(IS, out value.ChestPro)) { return false; }
        if (!Int32Serializer.Read(IS, out value.ChestReweard)) { return false; }
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<EightDayChestDataInfoProperty> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDayChestDataInfoProperty>();
        for (int i = 0; i < N; i++)
        {
            EightDayChestDataInfoProperty value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDaySellProperty as four Int16 fields, ShowNum, MinNum, ShowPrice and Price,
/// followed by SellList through ConsumeItemsSerializer.
/// </summary>
public static class EightDaySellPropertySerializer
{
    public static void Append(ViOStream OS, EightDaySellProperty value)
    {
        Int16Serializer.Append(OS, value.ShowNum);
        Int16Serializer.Append(OS, value.MinNum);
        // ShowPrice and Price are adjacent Int16 fields, so swapping them in one method would
        // exchange the two prices rather than fail.
        Int16Serializer.Append(OS, value.ShowPrice);
        Int16Serializer.Append(OS, value.Price);
        ConsumeItemsSerializer.Append(OS, value.SellList);
    }
    public static void Append(ViOStream OS, List<EightDaySellProperty> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDaySellProperty value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads the four Int16 fields and then SellList, in the same order as Append.
    /// </summary>
    public static void Read(ViIStream IS, out EightDaySellProperty value)
    {
        Int16Serializer.Read(IS, out value.ShowNum);
        Int16Serializer.Read(IS, out value.MinNum);
        Int16Serializer.Read(IS, out value.ShowPrice);
        Int16Serializer.Read(IS, out value.Price);
        ConsumeItemsSerializer.Read(IS, out value.SellList);
    }
    public static void Read(ViIStream IS, out List<EightDaySellProperty> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDaySellProperty>();
            return;
        }
        list = new List<EightDaySellProperty>(N);
        for (int i = 0; i < N; i++)
        {
            EightDaySellProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// A failure at any Int16 stops the read before SellList is attempted.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDaySellProperty value)
    {
        value = default(EightDaySellProperty);
        if (!Int16Serializer.Read(IS, out value.ShowNum)) { return false; }
        if (!Int16Serializer.Read(IS, out value.MinNum)) { return false; }
        if (!Int16Serializer.Read(IS, out value.ShowPrice)) { return false; }
        if (!Int16Serializer.Read(IS, out value.Price)) { return false; }
        if (!ConsumeItemsSerializer.Read(IS, out value.SellList)) { return false; }
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<EightDaySellProperty> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDaySellProperty>();
        for (int i = 0; i < N; i++)
        {
            EightDaySellProperty value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDayInfoProperty as Day (Int8), then SellItems, PageDetailList and DayTaskDetailList
/// through the three serializers above. Each field uses whichever overload of its serializer
/// matches the field's type, so a list field gets a count prefix.
/// </summary>
public static class EightDayInfoPropertySerializer
{
    public static void Append(ViOStream OS, EightDayInfoProperty value)
    {
        Int8Serializer.Append(OS, value.Day);
        EightDaySellPropertySerializer.Append(OS, value.SellItems);
        EightDayPageDetailPropertySerializer.Append(OS, value.PageDetailList);
        // DayTaskDetailList comes last. Its thirteen-field entries follow all of the sell and page
        // data for the same day.
        EightDayDetailBasePropertySerializer.Append(OS, value.DayTaskDetailList);
    }
    public static void Append(ViOStream OS, List<EightDayInfoProperty> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDayInfoProperty value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Each nested list read here goes through that serializer's guarded list overload. A rejected
    /// inner count gives an empty list for that field.
    /// </summary>
    public static void Read(ViIStream IS, out EightDayInfoProperty value)
    {
        Int8Serializer.Read(IS, out value.Day);
        EightDaySellPropertySerializer.Read(IS, out value.SellItems);
        EightDayPageDetailPropertySerializer.Read(IS, out value.PageDetailList);
        EightDayDetailBasePropertySerializer.Read(IS, out value.DayTaskDetailList);
    }
    public static void Read(ViIStream IS, out List<EightDayInfoProperty> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDayInfoProperty>();
            return;
        }
        list = new List<EightDayInfoProperty>(N);
        for (int i = 0; i < N; i++)
        {
            EightDayInfoProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// A false from any nested serializer, however deep, is returned here, and the fields after it
    /// stay at default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayInfoProperty value)
    {
        value = default(EightDayInfoProperty);
        if (!Int8Serializer.Read(IS, out value.Day)) { return false; }
        if (!EightDaySellPropertySerializer.Read(IS, out value.SellItems)) { return false; }
        if (!EightDayPageDetailPropertySerializer.Read(IS, out value.PageDetailList)) { return false; }
        if (!EightDayDetailBasePropertySerializer.Read(IS, out value.DayTaskDetailList)) { return false; }
        return true;
    }
    /// <summary>
    /// Each element is a whole day's record, so a single failed string in a task entry fails the
    /// entire list read.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<EightDayInfoProperty> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDayInfoProperty>();
        for (int i = 0; i < N; i++)
        {
            EightDayInfoProperty value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Handles EightDayInfoPropertyList as EightDayDataList through EightDayInfoPropertySerializer,
/// then ChestList through EightDayChestDataInfoPropertySerializer. This is the outermost of the
/// nested eight-day serializers.
/// </summary>
public static class EightDayInfoPropertyListSerializer
{
    public static void Append(ViOStream OS, EightDayInfoPropertyList value)
    {
        // Writing EightDayDataList runs every eight-day serializer shown above except the chest
        // one, which runs afterwards for ChestList.
        EightDayInfoPropertySerializer.Append(OS, value.EightDayDataList);
        EightDayChestDataInfoPropertySerializer.Append(OS, value.ChestList);
    }
    public static void Append(ViOStream OS, List<EightDayInfoPropertyList> list)
    {
        int N = list.Count;
        OS.Append(N);
        foreach (EightDayInfoPropertyList value in list)
        {
            Append(OS, value);
        }
    }

    /// <summary>
    /// Reads all of EightDayDataList, including its nested sell, page and task data, before
    /// ChestList starts.
    /// </summary>
    public static void Read(ViIStream IS, out EightDayInfoPropertyList value)
    {
        EightDayInfoPropertySerializer.Read(IS, out value.EightDayDataList);
        EightDayChestDataInfoPropertySerializer.Read(IS, out value.ChestList);
    }
    /// <summary>
    /// The outer count is guarded like the others. Each element then applies the count guards of
    /// its own nested lists.
    /// </summary>
    public static void Read(ViIStream IS, out List<EightDayInfoPropertyList> list)
    {
        int N;
        IS.Read(out N);
        if (N < 0 || N > IS.RemainLength)
        {
            list = new List<EightDayInfoPropertyList>();
            return;
        }
        list = new List<EightDayInfoPropertyList>(N);
        for (int i = 0; i < N; i++)
        {
            EightDayInfoPropertyList value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false if any part of EightDayDataList fails, without trying ChestList.
    /// </summary>
    public static bool Read(ViStringIStream IS, out EightDayInfoPropertyList value)
    {
        value = default(EightDayInfoPropertyList);
        if (!EightDayInfoPropertySerializer.Read(IS, out value.EightDayDataList)) { return false; }
        if (!EightDayChestDataInfoPropertySerializer.Read(IS, out value.ChestList)) { return false; }
        return true;
    }
    /// <summary>
    /// A failure at any depth below this call ends the read with false, returning the partly filled
    /// outer list.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<EightDayInfoPropertyList> list)
    {
        list = null;
        int N;
        if (!IS.Read(out N)) { return false; }
        list = new List<EightDayInfoPropertyList>();
        for (int i = 0; i < N; i++)
        {
            EightDayInfoPropertyList value;
            if (!Read(IS, out value)) { return false; }
            list.Add(value);
        }
        return true;
    }
}
