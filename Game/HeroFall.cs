/*
 * Serializes three hero-fall records. HeroFallBriefProperty is a flat record of an ID, a name and
 * numeric fields. HeroFallHeroProperty holds only a list of briefs and encodes it through the
 * brief list overloads. HeroFallMapDataPropety pairs a MapID with two collections handled by
 * UInt32PropertySerializer. Because a list sits inside a record, a list of HeroFallHeroProperty
 * carries one outer count plus an inner count before each record's briefs. Every class still
 * follows the shared scheme of ordered fields, an int-prefixed list form, unchecked ViIStream
 * reads and bool-returning ViStringIStream reads.
 */
using System.Collections.Generic;

public static class HeroFallBriefPropertySerializer {
    /// <summary>
    /// The fields go out as PlayerID, Name, Power, Level, ServantTemplateID and CompleteTime.
    /// PlayerID and CompleteTime are unsigned 64-bit, and the three middle numbers are unsigned
    /// 32-bit.
    /// </summary>
    public static void Append(ViOStream OS, HeroFallBriefProperty value) {
        UInt64Serializer.Append(OS, value.PlayerID);
        StringSerializer.Append(OS, value.Name);
        UInt32Serializer.Append(OS, value.Power);
        UInt32Serializer.Append(OS, value.Level);
        UInt32Serializer.Append(OS, value.ServantTemplateID);
        UInt64Serializer.Append(OS, value.CompleteTime);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<HeroFallBriefProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            HeroFallBriefProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// The reads repeat the Append order exactly. Swapping Power and Level would go unnoticed,
    /// since both use the same serializer.
    /// </summary>
    public static void Read(ViIStream IS, out HeroFallBriefProperty value) {
        UInt64Serializer.Read(IS, out value.PlayerID);
        StringSerializer.Read(IS, out value.Name);
        UInt32Serializer.Read(IS, out value.Power);
        UInt32Serializer.Read(IS, out value.Level);
        UInt32Serializer.Read(IS, out value.ServantTemplateID);
        UInt64Serializer.Read(IS, out value.CompleteTime);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<HeroFallBriefProperty> list) {
        int Length;
        IS.Read(out Length);
        // A negative count, or one above IS.RemainLength, returns an empty list with no briefs
        // read.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<HeroFallBriefProperty>();
            return;
        }
        list = new System.Collections.Generic.List<HeroFallBriefProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            HeroFallBriefProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// A failure on Name, for example, returns false with PlayerID set and the four numeric fields
    /// after it at zero.
    /// </summary>
    public static bool Read(ViStringIStream IS, out HeroFallBriefProperty value) {
        value = new HeroFallBriefProperty();
        if (!UInt64Serializer.Read(IS, out value.PlayerID)) {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.Name)) {
            return false;
        }
        if (!UInt32Serializer.Read(IS, out value.Power)) {
            return false;
        }
        if (!UInt32Serializer.Read(IS, out value.Level)) {
            return false;
        }
        if (!UInt32Serializer.Read(IS, out value.ServantTemplateID)) {
            return false;
        }
        if (!UInt64Serializer.Read(IS, out value.CompleteTime)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<HeroFallBriefProperty> list) {
        // A null list means the count itself failed or was negative. A non-null list with a false
        // result means an element failed partway.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<HeroFallBriefProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            HeroFallBriefProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class HeroFallHeroPropertySerializer {
    public static void Append(ViOStream OS, HeroFallHeroProperty value) {
        // This delegates to the brief list overload, so the record is exactly an int count
        // followed by that many briefs. For example, two briefs give the count 2, then two
        // six-field records. A null ChallengedRankList throws on its Count.
        HeroFallBriefPropertySerializer.Append(OS, value.ChallengedRankList);
    }
    /// <summary>
    /// Each element written here starts its own inner count, so the outer count of 3 is followed by
    /// three separately counted brief lists.
    /// </summary>
    public static void Append(ViOStream OS, System.Collections.Generic.List<HeroFallHeroProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            HeroFallHeroProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    public static void Read(ViIStream IS, out HeroFallHeroProperty value) {
        // Through the ViIStream list reader, a bad inner count leaves ChallengedRankList as an
        // empty list, and this read still finishes normally.
        HeroFallBriefPropertySerializer.Read(IS, out value.ChallengedRankList);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<HeroFallHeroProperty> list) {
        int Length;
        IS.Read(out Length);
        // The outer guard checks only the number of hero records. Each inner brief count is
        // checked again by the brief list reader.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<HeroFallHeroProperty>();
            return;
        }
        list = new System.Collections.Generic.List<HeroFallHeroProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            HeroFallHeroProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    public static bool Read(ViStringIStream IS, out HeroFallHeroProperty value) {
        value = new HeroFallHeroProperty();
        // The inner string-stream list read sets ChallengedRankList to null if its count is
        // missing or negative, or leaves a partial list if a brief fails. Either way, false is
        // returned here.
        if (!HeroFallBriefPropertySerializer.Read(IS, out value.ChallengedRankList)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<HeroFallHeroProperty> list) {
        // A bad outer count gives null. A failed record returns false with the records completed
        // so far.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<HeroFallHeroProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            HeroFallHeroProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class HeroFallMapDataPropetySerializer {
    /// <summary>
    /// MapID comes first, then HeroIDList and HeroPosList in that order. Both are handed to
    /// UInt32PropertySerializer, whose format decides how the two collections appear in the stream.
    /// </summary>
    public static void Append(ViOStream OS, HeroFallMapDataPropety value) {
        UInt32Serializer.Append(OS, value.MapID);
        UInt32PropertySerializer.Append(OS, value.HeroIDList);
        UInt32PropertySerializer.Append(OS, value.HeroPosList);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<HeroFallMapDataPropety> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            HeroFallMapDataPropety A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// Reading must call UInt32PropertySerializer for the two collections in the same order as
    /// Append.
    /// </summary>
    public static void Read(ViIStream IS, out HeroFallMapDataPropety value) {
        UInt32Serializer.Read(IS, out value.MapID);
        UInt32PropertySerializer.Read(IS, out value.HeroIDList);
        UInt32PropertySerializer.Read(IS, out value.HeroPosList);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<HeroFallMapDataPropety> list) {
        int Length;
        IS.Read(out Length);
        // Only the count of map records is checked here. The two collections inside each record
        // are left to UInt32PropertySerializer.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<HeroFallMapDataPropety>();
            return;
        }
        list = new System.Collections.Generic.List<HeroFallMapDataPropety>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            HeroFallMapDataPropety A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// If MapID fails, neither collection is read. If HeroIDList fails, HeroPosList keeps whatever
    /// the default construction gave it.
    /// </summary>
    public static bool Read(ViStringIStream IS, out HeroFallMapDataPropety value) {
        value = new HeroFallMapDataPropety();
        if (!UInt32Serializer.Read(IS, out value.MapID)) {
            return false;
        }
        if (!UInt32PropertySerializer.Read(IS, out value.HeroIDList)) {
            return false;
        }
        if (!UInt32PropertySerializer.Read(IS, out value.HeroPosList)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<HeroFallMapDataPropety> list) {
        // The null and partial results on failure follow the same rule as the other string-stream
        // list readers.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<HeroFallMapDataPropety>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            HeroFallMapDataPropety value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
