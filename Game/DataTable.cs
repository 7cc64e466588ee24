/*
 * Converts game data records to and from two stream forms: a binary form written to ViOStream and
 * read back from ViIStream, and a text form read from ViStringIStream where every read reports
 * success as a bool. Each record serializer writes its fields in a fixed order. Nested fields go
 * to the serializer of the nested type, so a GlobalPlayerRankList reaches GlobalPlayerRank, then
 * GlobalPlayerInfo, then PlayerBasePorpertySerializer. Lists are framed as an int count followed
 * by that many elements. Nothing in the stream names a field, so each Append must call its field
 * serializers in the same order as the matching Reads.
 */
using System;
using System.Collections.Generic;

#region Data Table

#region Activity Zhengba

/// <summary>
/// Serializes a player summary as its base property block followed by the server name. The
/// serializers below share this six-method shape, so the notes here on list framing and failure
/// handling apply to them too.
/// </summary>
public static class GlobalPlayerInfoSerializer
{
    /// <summary>
    /// Info must go out before ServerName, because both readers below consume them in that order.
    /// </summary>
    public static void Append(ViOStream OS, GlobalPlayerInfo value)
    {
        PlayerBasePorpertySerializer.Append(OS, value.Info);
        StringSerializer.Append(OS, value.ServerName);
    }

    /// <summary>
    /// Writes the count as an int and then each element in list order, so an empty list is just the
    /// count 0. A null list throws at list.Count, since nothing checks for it first.
    /// </summary>
    public static void Append(ViOStream OS, List<GlobalPlayerInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Fills the out parameter one field at a time without constructing it first. The compiler
    /// accepts this only for a value type whose every field is written here, so a field added to
    /// GlobalPlayerInfo needs a read here as well as a write in Append.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalPlayerInfo value)
    {
        PlayerBasePorpertySerializer.Read(IS, out value.Info);
        StringSerializer.Read(IS, out value.ServerName);
    }

    public static void Read(ViIStream IS, out List<GlobalPlayerInfo> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one larger than IS.RemainLength, yields an empty list instead of
        // throwing; for example, a count of 500 with 120 remaining gives an empty list. The guard
        // also bounds the capacity handed to the List constructor below. On this path the stream
        // is left just past the count, and the element data is not consumed.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalPlayerInfo>();
            return;
        }

        list = new List<GlobalPlayerInfo>(count);
        // Elements are read back in the order Append wrote them, so list order survives a round
        // trip.
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Constructs value first so the out parameter is assigned on every early return. On failure
    /// the caller gets false, with the fields read so far set and the rest left at their defaults.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalPlayerInfo value)
    {
        value = new GlobalPlayerInfo();
        if (!PlayerBasePorpertySerializer.Read(IS, out value.Info))
            return false;
        if (!StringSerializer.Read(IS, out value.ServerName))
            return false;
        return true;
    }

    /// <summary>
    /// Returns false with list null if the count cannot be read or is negative. A count of 0 yields
    /// an empty list and true.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<GlobalPlayerInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Unlike the binary reader, this one does no RemainLength check and no preallocation, so a
        // large count just keeps iterating until an element fails to read.
        list = new List<GlobalPlayerInfo>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerInfo value;
            // On a failing element this returns false, but list keeps the elements already added,
            // so callers must go by the bool rather than by the list contents.
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Serializes a battle group as five scalars in the order HeroList, FightPower, Result, Score,
/// SelfChoose. Result goes through Int8Serializer and the others through Int32Serializer.
/// </summary>
public static class SevenBattleGroupSerializer
{
    /// <summary>
    /// Score and SelfChoose use the same serializer, so swapping their order on only one side would
    /// still read without error but would put each value in the other field.
    /// </summary>
    public static void Append(ViOStream OS, SevenBattleGroup value)
    {
        Int32Serializer.Append(OS, value.HeroList);
        Int32Serializer.Append(OS, value.FightPower);
        Int8Serializer.Append(OS, value.Result);
        Int32Serializer.Append(OS, value.Score);
        Int32Serializer.Append(OS, value.SelfChoose);
    }

    public static void Append(ViOStream OS, List<SevenBattleGroup> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Must mirror the order in Append exactly. No field here has a length or tag the reader could
    /// use to notice a mismatch.
    /// </summary>
    public static void Read(ViIStream IS, out SevenBattleGroup value)
    {
        Int32Serializer.Read(IS, out value.HeroList);
        Int32Serializer.Read(IS, out value.FightPower);
        Int8Serializer.Read(IS, out value.Result);
        Int32Serializer.Read(IS, out value.Score);
        Int32Serializer.Read(IS, out value.SelfChoose);
    }

    public static void Read(ViIStream IS, out List<SevenBattleGroup> list)
    {
        int count;
        IS.Read(out count);
        // Same rule as the other binary list readers: an out-of-range count gives an empty list
        // and leaves the element data unread.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<SevenBattleGroup>();
            return;
        }

        list = new List<SevenBattleGroup>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleGroup value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Stops at the first field that fails. Later fields keep the defaults from new
    /// SevenBattleGroup().
    /// </summary>
    public static bool Read(ViStringIStream IS, out SevenBattleGroup value)
    {
        value = new SevenBattleGroup();
        if (!Int32Serializer.Read(IS, out value.HeroList))
            return false;
        if (!Int32Serializer.Read(IS, out value.FightPower))
            return false;
        if (!Int8Serializer.Read(IS, out value.Result))
            return false;
        if (!Int32Serializer.Read(IS, out value.Score))
            return false;
        if (!Int32Serializer.Read(IS, out value.SelfChoose))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SevenBattleGroup> list)
    {
        list = null;
        int count;
        // A negative count is treated as a failure here, whereas the binary reader turns it into
        // an empty list.
        if (!IS.Read(out count) || count < 0)
            return false;

        list = new List<SevenBattleGroup>();
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleGroup value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Composes a full battle record: a GlobalPlayerInfo block, the group data through
/// SevenBattleGroupSerializer, then Int8 flags, two Int64 times and the rank fields.
/// </summary>
public static class SevenBattleDetailSerializer
{
    public static void Append(ViOStream OS, SevenBattleDetail value)
    {
        GlobalPlayerInfoSerializer.Append(OS, value.PlayerInfo);
        // Which SevenBattleGroupSerializer overload runs depends on the declared type of
        // GroupList; a list field gets the count-prefixed form on both write and read.
        SevenBattleGroupSerializer.Append(OS, value.GroupList);
        Int8Serializer.Append(OS, value.UseBeast);
        Int8Serializer.Append(OS, value.Topic);
        // The times are written through Int64Serializer, while SelfRank and SelfRankValue use
        // Int32Serializer, so these fields differ in width on the wire.
        Int64Serializer.Append(OS, value.BeginTime);
        Int64Serializer.Append(OS, value.EndTime);
        Int8Serializer.Append(OS, value.RankType);
        Int32Serializer.Append(OS, value.SelfRank);
        Int32Serializer.Append(OS, value.SelfRankValue);
    }

    public static void Append(ViOStream OS, List<SevenBattleDetail> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Nested readers advance the shared stream, so each field here starts exactly where the
    /// previous nested read stopped.
    /// </summary>
    public static void Read(ViIStream IS, out SevenBattleDetail value)
    {
        GlobalPlayerInfoSerializer.Read(IS, out value.PlayerInfo);
        SevenBattleGroupSerializer.Read(IS, out value.GroupList);
        Int8Serializer.Read(IS, out value.UseBeast);
        Int8Serializer.Read(IS, out value.Topic);
        Int64Serializer.Read(IS, out value.BeginTime);
        Int64Serializer.Read(IS, out value.EndTime);
        Int8Serializer.Read(IS, out value.RankType);
        Int32Serializer.Read(IS, out value.SelfRank);
        Int32Serializer.Read(IS, out value.SelfRankValue);
    }

    public static void Read(ViIStream IS, out List<SevenBattleDetail> list)
    {
        int count;
        IS.Read(out count);
        // Each element here contains nested player and group data, so RemainLength only bounds the
        // count and says nothing about whether the full records fit.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<SevenBattleDetail>();
            return;
        }

        list = new List<SevenBattleDetail>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleDetail value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Propagates false from the nested player and group readers as well as from the scalar reads,
    /// so a failure at any depth ends the whole record with false.
    /// </summary>
    public static bool Read(ViStringIStream IS, out SevenBattleDetail value)
    {
        value = new SevenBattleDetail();
        if (!GlobalPlayerInfoSerializer.Read(IS, out value.PlayerInfo))
            return false;
        if (!SevenBattleGroupSerializer.Read(IS, out value.GroupList))
            return false;
        if (!Int8Serializer.Read(IS, out value.UseBeast))
            return false;
        if (!Int8Serializer.Read(IS, out value.Topic))
            return false;
        if (!Int64Serializer.Read(IS, out value.BeginTime))
            return false;
        if (!Int64Serializer.Read(IS, out value.EndTime))
            return false;
        if (!Int8Serializer.Read(IS, out value.RankType))
            return false;
        if (!Int32Serializer.Read(IS, out value.SelfRank))
            return false;
        if (!Int32Serializer.Read(IS, out value.SelfRankValue))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SevenBattleDetail> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // For a count of 2, this reads two full records, each starting with its GlobalPlayerInfo
        // block. It returns true only if both records read fully.
        list = new List<SevenBattleDetail>();
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleDetail value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes three fields: Result through Int8Serializer, Score through Int32Serializer and ChooseList
/// through StringSerializer.
/// </summary>
public static class SevenBattleBaseSerializer
{
    public static void Append(ViOStream OS, SevenBattleBase value)
    {
        Int8Serializer.Append(OS, value.Result);
        Int32Serializer.Append(OS, value.Score);
        StringSerializer.Append(OS, value.ChooseList);
    }

    public static void Append(ViOStream OS, List<SevenBattleBase> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The binary reader reports no failure, so the caller cannot tell a short stream from valid
    /// data at this level.
    /// </summary>
    public static void Read(ViIStream IS, out SevenBattleBase value)
    {
        Int8Serializer.Read(IS, out value.Result);
        Int32Serializer.Read(IS, out value.Score);
        StringSerializer.Read(IS, out value.ChooseList);
    }

    public static void Read(ViIStream IS, out List<SevenBattleBase> list)
    {
        int count;
        IS.Read(out count);
        // The count is checked against the whole remaining stream, not against the size of a
        // record.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<SevenBattleBase>();
            return;
        }

        list = new List<SevenBattleBase>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleBase value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false as soon as Result, Score or ChooseList fails to read, leaving later fields at
    /// their defaults.
    /// </summary>
    public static bool Read(ViStringIStream IS, out SevenBattleBase value)
    {
        value = new SevenBattleBase();
        if (!Int8Serializer.Read(IS, out value.Result))
            return false;
        if (!Int32Serializer.Read(IS, out value.Score))
            return false;
        if (!StringSerializer.Read(IS, out value.ChooseList))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SevenBattleBase> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // The elements are appended in stream order, so a partial list on failure holds a prefix
        // of the records.
        list = new List<SevenBattleBase>();
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleBase value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes BeginTime and EndTime through Int64Serializer, then Topic through Int8Serializer, then
/// ChoosedTopic through StringSerializer.
/// </summary>
public static class SevenBattleInfoSerializer
{
    public static void Append(ViOStream OS, SevenBattleInfo value)
    {
        // SevenBattleDetail writes Topic before its two times, while this record writes it after
        // them, so the two layouts are not interchangeable even where the field names match.
        Int64Serializer.Append(OS, value.BeginTime);
        Int64Serializer.Append(OS, value.EndTime);
        Int8Serializer.Append(OS, value.Topic);
        StringSerializer.Append(OS, value.ChoosedTopic);
    }

    public static void Append(ViOStream OS, List<SevenBattleInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads in the same order as Append: BeginTime, EndTime, Topic, ChoosedTopic.
    /// </summary>
    public static void Read(ViIStream IS, out SevenBattleInfo value)
    {
        Int64Serializer.Read(IS, out value.BeginTime);
        Int64Serializer.Read(IS, out value.EndTime);
        Int8Serializer.Read(IS, out value.Topic);
        StringSerializer.Read(IS, out value.ChoosedTopic);
    }

    public static void Read(ViIStream IS, out List<SevenBattleInfo> list)
    {
        int count;
        IS.Read(out count);
        // An out-of-range count returns an empty list without reading any elements.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<SevenBattleInfo>();
            return;
        }

        list = new List<SevenBattleInfo>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Each check returns false before the next field is touched, so the stream position on failure
    /// depends on which field failed.
    /// </summary>
    public static bool Read(ViStringIStream IS, out SevenBattleInfo value)
    {
        value = new SevenBattleInfo();
        if (!Int64Serializer.Read(IS, out value.BeginTime))
            return false;
        if (!Int64Serializer.Read(IS, out value.EndTime))
            return false;
        if (!Int8Serializer.Read(IS, out value.Topic))
            return false;
        if (!StringSerializer.Read(IS, out value.ChoosedTopic))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SevenBattleInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // A count of 0 skips the loop and returns an empty list with true.
        list = new List<SevenBattleInfo>();
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleInfo value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes a saved hero with mixed widths: TemplateID through Int32Serializer, Level through
/// Int16Serializer, Star through Int8Serializer, then two fields through StringSerializer.
/// </summary>
public static class GlobalSaveHeroSerializer
{
    public static void Append(ViOStream OS, GlobalSaveHero value)
    {
        Int32Serializer.Append(OS, value.TemplateID);
        // Level here goes through Int16Serializer, while GlobalFormation writes its own Level
        // through Int32Serializer, so the two are not read with the same serializer.
        Int16Serializer.Append(OS, value.Level);
        Int8Serializer.Append(OS, value.Star);
        StringSerializer.Append(OS, value.SkillList);
        StringSerializer.Append(OS, value.AttrList);
    }

    public static void Append(ViOStream OS, List<GlobalSaveHero> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The read order must match Append, with SkillList before AttrList, since both use the same
    /// string reader.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalSaveHero value)
    {
        Int32Serializer.Read(IS, out value.TemplateID);
        Int16Serializer.Read(IS, out value.Level);
        Int8Serializer.Read(IS, out value.Star);
        StringSerializer.Read(IS, out value.SkillList);
        StringSerializer.Read(IS, out value.AttrList);
    }

    public static void Read(ViIStream IS, out List<GlobalSaveHero> list)
    {
        int count;
        IS.Read(out count);
        // The guard here is the only check on the list before capacity is allocated.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalSaveHero>();
            return;
        }

        list = new List<GlobalSaveHero>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalSaveHero value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Fails on the first field that cannot be read; the remaining fields keep the defaults from
    /// new GlobalSaveHero().
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalSaveHero value)
    {
        value = new GlobalSaveHero();
        if (!Int32Serializer.Read(IS, out value.TemplateID))
            return false;
        if (!Int16Serializer.Read(IS, out value.Level))
            return false;
        if (!Int8Serializer.Read(IS, out value.Star))
            return false;
        if (!StringSerializer.Read(IS, out value.SkillList))
            return false;
        if (!StringSerializer.Read(IS, out value.AttrList))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<GlobalSaveHero> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Each element is read in full, including both string fields, before it is added to the
        // list.
        list = new List<GlobalSaveHero>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalSaveHero value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Holds exactly four heroes as separate fields with no count prefix. The binary form is always
/// four GlobalSaveHero records back to back, so changing the number of heroes means changing the
/// type and each value method here.
/// </summary>
public static class GlobalHeroListSerializer
{
    /// <summary>
    /// Element0 to Element3 are written in index order, and both readers expect that order.
    /// </summary>
    public static void Append(ViOStream OS, GlobalHeroList value)
    {
        GlobalSaveHeroSerializer.Append(OS, value.Element0);
        GlobalSaveHeroSerializer.Append(OS, value.Element1);
        GlobalSaveHeroSerializer.Append(OS, value.Element2);
        GlobalSaveHeroSerializer.Append(OS, value.Element3);
    }

    public static void Append(ViOStream OS, List<GlobalHeroList> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads four records unconditionally. With fewer heroes in the stream, the missing ones cannot
    /// be detected here.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalHeroList value)
    {
        GlobalSaveHeroSerializer.Read(IS, out value.Element0);
        GlobalSaveHeroSerializer.Read(IS, out value.Element1);
        GlobalSaveHeroSerializer.Read(IS, out value.Element2);
        GlobalSaveHeroSerializer.Read(IS, out value.Element3);
    }

    public static void Read(ViIStream IS, out List<GlobalHeroList> list)
    {
        int count;
        IS.Read(out count);
        // Each list element is itself four hero records, so the stream holds count times four
        // GlobalSaveHero records after the count.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalHeroList>();
            return;
        }

        list = new List<GlobalHeroList>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalHeroList value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// A failure on any hero returns false; heroes already read stay filled in value.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalHeroList value)
    {
        value = new GlobalHeroList();
        if (!GlobalSaveHeroSerializer.Read(IS, out value.Element0))
            return false;
        if (!GlobalSaveHeroSerializer.Read(IS, out value.Element1))
            return false;
        if (!GlobalSaveHeroSerializer.Read(IS, out value.Element2))
            return false;
        if (!GlobalSaveHeroSerializer.Read(IS, out value.Element3))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<GlobalHeroList> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // For a count of 3, this reads twelve hero records in total, three groups of four.
        list = new List<GlobalHeroList>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalHeroList value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes a formation as Level through Int32Serializer, BeastInfo through StringSerializer, then
/// the hero data through GlobalHeroListSerializer.
/// </summary>
public static class GlobalFormationSerializer
{
    public static void Append(ViOStream OS, GlobalFormation value)
    {
        Int32Serializer.Append(OS, value.Level);
        StringSerializer.Append(OS, value.BeastInfo);
        // SevenBattleGroup also has a field named HeroList but writes it through Int32Serializer,
        // so fields with the same name are encoded differently in different records.
        GlobalHeroListSerializer.Append(OS, value.HeroList);
    }

    public static void Append(ViOStream OS, List<GlobalFormation> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// HeroList is read last, after the string, so it starts right where BeastInfo's data ends.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalFormation value)
    {
        Int32Serializer.Read(IS, out value.Level);
        StringSerializer.Read(IS, out value.BeastInfo);
        GlobalHeroListSerializer.Read(IS, out value.HeroList);
    }

    public static void Read(ViIStream IS, out List<GlobalFormation> list)
    {
        int count;
        IS.Read(out count);
        // The count is compared with RemainLength before any formation is read.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalFormation>();
            return;
        }

        list = new List<GlobalFormation>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalFormation value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false if Level, BeastInfo or any of the nested hero reads fails.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalFormation value)
    {
        value = new GlobalFormation();
        if (!Int32Serializer.Read(IS, out value.Level))
            return false;
        if (!StringSerializer.Read(IS, out value.BeastInfo))
            return false;
        if (!GlobalHeroListSerializer.Read(IS, out value.HeroList))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<GlobalFormation> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Builds the list without preset capacity, growing it as elements are read.
        list = new List<GlobalFormation>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalFormation value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes FightPower first and HeroList second, which is the reverse of the order SevenBattleGroup
/// uses for the same two names.
/// </summary>
public static class SevenBattleRankDetailSerializer
{
    public static void Append(ViOStream OS, SevenBattleRankDetail value)
    {
        Int32Serializer.Append(OS, value.FightPower);
        Int32Serializer.Append(OS, value.HeroList);
    }

    public static void Append(ViOStream OS, List<SevenBattleRankDetail> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The order here must follow this record's own Append, not SevenBattleGroup's order.
    /// </summary>
    public static void Read(ViIStream IS, out SevenBattleRankDetail value)
    {
        Int32Serializer.Read(IS, out value.FightPower);
        Int32Serializer.Read(IS, out value.HeroList);
    }

    public static void Read(ViIStream IS, out List<SevenBattleRankDetail> list)
    {
        int count;
        IS.Read(out count);
        // An out-of-range count returns an empty list, just as in every binary list reader here.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<SevenBattleRankDetail>();
            return;
        }

        list = new List<SevenBattleRankDetail>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleRankDetail value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Both fields use Int32Serializer, so false comes only from the stream failing to supply a
    /// value.
    /// </summary>
    public static bool Read(ViStringIStream IS, out SevenBattleRankDetail value)
    {
        value = new SevenBattleRankDetail();
        if (!Int32Serializer.Read(IS, out value.FightPower))
            return false;
        if (!Int32Serializer.Read(IS, out value.HeroList))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SevenBattleRankDetail> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Stops at the first element that fails, returning false with the earlier elements kept.
        list = new List<SevenBattleRankDetail>();
        for (int i = 0 ; i < count ; ++i)
        {
            SevenBattleRankDetail value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes a ranking entry as the player summary, an Int32 Value, and the field named Append through
/// StringSerializer.
/// </summary>
public static class GlobalPlayerRankSerializer
{
    public static void Append(ViOStream OS, GlobalPlayerRank value)
    {
        GlobalPlayerInfoSerializer.Append(OS, value.Info);
        Int32Serializer.Append(OS, value.Value);
        // value.Append is a field of the record, passed to StringSerializer, and is distinct from
        // this method.
        StringSerializer.Append(OS, value.Append);
    }

    public static void Append(ViOStream OS, List<GlobalPlayerRank> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The GlobalPlayerInfo block comes first, so any error inside the player data shifts where
    /// Value and Append are read from.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalPlayerRank value)
    {
        GlobalPlayerInfoSerializer.Read(IS, out value.Info);
        Int32Serializer.Read(IS, out value.Value);
        StringSerializer.Read(IS, out value.Append);
    }

    public static void Read(ViIStream IS, out List<GlobalPlayerRank> list)
    {
        int count;
        IS.Read(out count);
        // Each entry is a nested player record plus a string, so this check only bounds the count,
        // not the true data size.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalPlayerRank>();
            return;
        }

        list = new List<GlobalPlayerRank>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerRank value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Failure anywhere in the nested player info returns false before Value is read.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalPlayerRank value)
    {
        value = new GlobalPlayerRank();
        if (!GlobalPlayerInfoSerializer.Read(IS, out value.Info))
            return false;
        if (!Int32Serializer.Read(IS, out value.Value))
            return false;
        if (!StringSerializer.Read(IS, out value.Append))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<GlobalPlayerRank> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Entries keep their stream order, so the rank order written by Append is preserved.
        list = new List<GlobalPlayerRank>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerRank value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes a ranking page: RankType through Int8Serializer, AllRank and Begin through
/// Int16Serializer, the entries through GlobalPlayerRankSerializer, then SelfRank through
/// Int16Serializer and SelfValue through Int32Serializer.
/// </summary>
public static class GlobalPlayerRankListSerializer
{
    public static void Append(ViOStream OS, GlobalPlayerRankList value)
    {
        Int8Serializer.Append(OS, value.RankType);
        Int16Serializer.Append(OS, value.AllRank);
        Int16Serializer.Append(OS, value.Begin);
        // If List is declared as a list, a two-entry page writes RankType, AllRank and Begin, the
        // count 2, two full GlobalPlayerRank records, then SelfRank and SelfValue.
        GlobalPlayerRankSerializer.Append(OS, value.List);
        // SelfRank uses Int16Serializer here but Int32Serializer in SevenBattleDetail, so ranks
        // carried by the two records differ in width.
        Int16Serializer.Append(OS, value.SelfRank);
        Int32Serializer.Append(OS, value.SelfValue);
    }

    public static void Append(ViOStream OS, List<GlobalPlayerRankList> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// SelfRank and SelfValue come after the nested entries, so reading them depends on the entry
    /// data being consumed in full.
    /// </summary>
    public static void Read(ViIStream IS, out GlobalPlayerRankList value)
    {
        Int8Serializer.Read(IS, out value.RankType);
        Int16Serializer.Read(IS, out value.AllRank);
        Int16Serializer.Read(IS, out value.Begin);
        GlobalPlayerRankSerializer.Read(IS, out value.List);
        Int16Serializer.Read(IS, out value.SelfRank);
        Int32Serializer.Read(IS, out value.SelfValue);
    }

    public static void Read(ViIStream IS, out List<GlobalPlayerRankList> list)
    {
        int count;
        IS.Read(out count);
        // An out-of-range count gives an empty list of pages, leaving their data unread.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<GlobalPlayerRankList>();
            return;
        }

        list = new List<GlobalPlayerRankList>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerRankList value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Propagates failure from the nested entry reader, so one bad player record fails the whole
    /// page.
    /// </summary>
    public static bool Read(ViStringIStream IS, out GlobalPlayerRankList value)
    {
        value = new GlobalPlayerRankList();
        if (!Int8Serializer.Read(IS, out value.RankType))
            return false;
        if (!Int16Serializer.Read(IS, out value.AllRank))
            return false;
        if (!Int16Serializer.Read(IS, out value.Begin))
            return false;
        if (!GlobalPlayerRankSerializer.Read(IS, out value.List))
            return false;
        if (!Int16Serializer.Read(IS, out value.SelfRank))
            return false;
        if (!Int32Serializer.Read(IS, out value.SelfValue))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<GlobalPlayerRankList> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // Each page is fully read, entries included, before the next one starts.
        list = new List<GlobalPlayerRankList>();
        for (int i = 0 ; i < count ; ++i)
        {
            GlobalPlayerRankList value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes a badge as State through Int8Serializer followed by Progress through Int32Serializer.
/// </summary>
public static class BadgePropertySerializer
{
    public static void Append(ViOStream OS, BadgeProperty value)
    {
        Int8Serializer.Append(OS, value.State);
        Int32Serializer.Append(OS, value.Progress);
    }

    public static void Append(ViOStream OS, List<BadgeProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// Reads State and then Progress, matching Append.
    /// </summary>
    public static void Read(ViIStream IS, out BadgeProperty value)
    {
        Int8Serializer.Read(IS, out value.State);
        Int32Serializer.Read(IS, out value.Progress);
    }

    public static void Read(ViIStream IS, out List<BadgeProperty> list)
    {
        int count;
        IS.Read(out count);
        // Same empty-list result on an out-of-range count as the other binary list readers.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<BadgeProperty>();
            return;
        }

        list = new List<BadgeProperty>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            BadgeProperty value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Returns false if State or Progress cannot be read; value is constructed first so it is
    /// always assigned.
    /// </summary>
    public static bool Read(ViStringIStream IS, out BadgeProperty value)
    {
        value = new BadgeProperty();
        if (!Int8Serializer.Read(IS, out value.State))
            return false;
        if (!Int32Serializer.Read(IS, out value.Progress))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<BadgeProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // A failing element ends the loop with false, and the list keeps the badges read before
        // it.
        list = new List<BadgeProperty>();
        for (int i = 0 ; i < count ; ++i)
        {
            BadgeProperty value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}

/// <summary>
/// Writes element battle settings: two Int8 fields and an Int32, then three reward lists through
/// ZhengBaRankRewardSerializer with RoundReward through RewardPropertySerializer between the second
/// and third, then two trailing Int8 fields.
/// </summary>
public static class ElementBattleDetailSerializer
{
    public static void Append(ViOStream OS, ElementBattleDetail value)
    {
        Int8Serializer.Append(OS, value.Element);
        Int8Serializer.Append(OS, value.LimitNumber);
        Int32Serializer.Append(OS, value.SystemNote);
        ZhengBaRankRewardSerializer.Append(OS, value.RankRewardList);
        ZhengBaRankRewardSerializer.Append(OS, value.HighRewardList);
        // RoundReward sits between HighRewardList and ScoreReweardList, so the reward fields do
        // not all use the same serializer in sequence, and the readers must keep this exact
        // interleaving.
        RewardPropertySerializer.Append(OS, value.RoundReward);
        ZhengBaRankRewardSerializer.Append(OS, value.ScoreReweardList);
        Int8Serializer.Append(OS, value.NextElement);
        Int8Serializer.Append(OS, value.NextNumber);
    }

    public static void Append(ViOStream OS, List<ElementBattleDetail> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (var item in list)
        {
            Append(OS, item);
        }
    }

    /// <summary>
    /// The trailing NextElement and NextNumber are read only after all the nested reward data, so
    /// they depend on those nested reads ending at the right place.
    /// </summary>
    public static void Read(ViIStream IS, out ElementBattleDetail value)
    {
        Int8Serializer.Read(IS, out value.Element);
        Int8Serializer.Read(IS, out value.LimitNumber);
        Int32Serializer.Read(IS, out value.SystemNote);
        ZhengBaRankRewardSerializer.Read(IS, out value.RankRewardList);
        ZhengBaRankRewardSerializer.Read(IS, out value.HighRewardList);
        RewardPropertySerializer.Read(IS, out value.RoundReward);
        ZhengBaRankRewardSerializer.Read(IS, out value.ScoreReweardList);
        Int8Serializer.Read(IS, out value.NextElement);
        Int8Serializer.Read(IS, out value.NextNumber);
    }

    public static void Read(ViIStream IS, out List<ElementBattleDetail> list)
    {
        int count;
        IS.Read(out count);
        // The guard bounds only the count; each element carries several nested reward structures
        // of its own.
        if (count < 0 || count > IS.RemainLength)
        {
			list = new List<ElementBattleDetail>();
            return;
        }

        list = new List<ElementBattleDetail>(count);
        for (int i = 0 ; i < count ; ++i)
        {
            ElementBattleDetail value;
            Read(IS, out value);
            list.Add(value);
        }
    }

    /// <summary>
    /// Checks all nine reads in order and returns false at the first failure, with later fields
    /// left at the defaults from new ElementBattleDetail().
    /// </summary>
    public static bool Read(ViStringIStream IS, out ElementBattleDetail value)
    {
        value = new ElementBattleDetail();
        if (!Int8Serializer.Read(IS, out value.Element))
            return false;
        if (!Int8Serializer.Read(IS, out value.LimitNumber))
            return false;
        if (!Int32Serializer.Read(IS, out value.SystemNote))
            return false;
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.RankRewardList))
            return false;
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.HighRewardList))
            return false;
        if (!RewardPropertySerializer.Read(IS, out value.RoundReward))
            return false;
        if (!ZhengBaRankRewardSerializer.Read(IS, out value.ScoreReweardList))
            return false;
        if (!Int8Serializer.Read(IS, out value.NextElement))
            return false;
        if (!Int8Serializer.Read(IS, out value.NextNumber))
            return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ElementBattleDetail> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count) || count < 0)
            return false;

        // For a count of 0 this returns an empty list and true; otherwise it returns true only
        // after every element reads through its last field, NextNumber.
        list = new List<ElementBattleDetail>();
        for (int i = 0 ; i < count ; ++i)
        {
            ElementBattleDetail value;
            if (!Read(IS, out value))
                return false;

            list.Add(value);
        }
        return true;
    }
}
#endregion
#endregion
