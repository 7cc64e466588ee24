/*
 * Serializes five friend records. Two are pairs of player IDs, one of them with an added-time
 * field. The others are a per-player record with two 8-bit energy fields, a full friend entry that
 * nests a GlobalPlayerBriefProperty, and a target ID with a process type. Every class follows the
 * same scheme: Append and Read move fields in one fixed order, and list overloads put an int count
 * before the elements. ViIStream reads report nothing, while ViStringIStream reads return false at
 * the first failing field. FriendDoubleFriendProperty starts with the same two ID fields as
 * FriendDoubleProperty, in the same order.
 */
using System;
using System.Collections.Generic;

public static class FriendDoublePropertySerializer {
    /// <summary>
    /// Both IDs go out as unsigned 64-bit values, PlayerID first. Because they share one type, only
    /// this order tells them apart when read back.
    /// </summary>
    public static void Append(ViOStream OS, FriendDoubleProperty value) {
        UInt64Serializer.Append(OS, value.PlayerID);
        UInt64Serializer.Append(OS, value.TargetPlayerID);
    }
    /// <summary>
    /// The count comes from list.Count, so a null list throws before anything is written. Elements
    /// follow in list order.
    /// </summary>
    public static void Append(ViOStream OS, System.Collections.Generic.List<FriendDoubleProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FriendDoubleProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// Like the other unconstructed out reads, this compiles only because FriendDoubleProperty is a
    /// struct and both of its fields are assigned here.
    /// </summary>
    public static void Read(ViIStream IS, out FriendDoubleProperty value) {
        UInt64Serializer.Read(IS, out value.PlayerID);
        UInt64Serializer.Read(IS, out value.TargetPlayerID);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FriendDoubleProperty> list) {
        int Length;
        IS.Read(out Length);
        // For example, a count of -1, or 10 when IS.RemainLength is 4, returns an empty list. The
        // count has been consumed, but no element has.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FriendDoubleProperty>();
            return;
        }
        list = new System.Collections.Generic.List<FriendDoubleProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FriendDoubleProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// value is created before reading, so a false return still hands back a record. If
    /// TargetPlayerID fails, it stays at its default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FriendDoubleProperty value) {
        value = new FriendDoubleProperty();
        if (!UInt64Serializer.Read(IS, out value.PlayerID)) {
            return false;
        }
        if (!UInt64Serializer.Read(IS, out value.TargetPlayerID)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FriendDoubleProperty> list) {
        // A missing or negative count returns false with null. If an element fails midway, false
        // comes back with the elements gathered up to that point.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FriendDoubleProperty>();
        // The loop runs A times with no comparison to the stream's remaining length. The list
        // grows one Add at a time.
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FriendDoubleProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class FriendDoubleFriendPropertySerializer {
    /// <summary>
    /// The same two IDs as FriendDoubleProperty come first, followed by AddFriendTime as a signed
    /// 64-bit value.
    /// </summary>
    public static void Append(ViOStream OS, FriendDoubleFriendProperty value) {
        UInt64Serializer.Append(OS, value.PlayerID);
        UInt64Serializer.Append(OS, value.TargetPlayerID);
        Int64Serializer.Append(OS, value.AddFriendTime);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<FriendDoubleFriendProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FriendDoubleFriendProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// The three reads must stay in the Append order: PlayerID, TargetPlayerID, AddFriendTime.
    /// </summary>
    public static void Read(ViIStream IS, out FriendDoubleFriendProperty value) {
        UInt64Serializer.Read(IS, out value.PlayerID);
        UInt64Serializer.Read(IS, out value.TargetPlayerID);
        Int64Serializer.Read(IS, out value.AddFriendTime);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FriendDoubleFriendProperty> list) {
        int Length;
        IS.Read(out Length);
        // Out-of-range counts, meaning negative or above IS.RemainLength, produce an empty list
        // rather than an error.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FriendDoubleFriendProperty>();
            return;
        }
        list = new System.Collections.Generic.List<FriendDoubleFriendProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FriendDoubleFriendProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// Each step returns false on its first failure. AddFriendTime is left at zero if only the two
    /// IDs could be read.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FriendDoubleFriendProperty value) {
        value = new FriendDoubleFriendProperty();
        if (!UInt64Serializer.Read(IS, out value.PlayerID)) {
            return false;
        }
        if (!UInt64Serializer.Read(IS, out value.TargetPlayerID)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.AddFriendTime)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FriendDoubleFriendProperty> list) {
        // The null and partial-list outcomes on failure match the other string-stream list
        // readers.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FriendDoubleFriendProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FriendDoubleFriendProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class FriendSelfPropertySerializer {
    /// <summary>
    /// PlayerID is followed by two 8-bit values, SelfGetEnergy before SelfSendEnergy. Both use the
    /// same serializer, so nothing in the stream distinguishes them except position.
    /// </summary>
    public static void Append(ViOStream OS, FriendSelfProperty value) {
        UInt64Serializer.Append(OS, value.PlayerID);
        Int8Serializer.Append(OS, value.SelfGetEnergy);
        Int8Serializer.Append(OS, value.SelfSendEnergy);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<FriendSelfProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FriendSelfProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// No result is returned, so a caller cannot tell a short stream from real values here.
    /// </summary>
    public static void Read(ViIStream IS, out FriendSelfProperty value) {
        UInt64Serializer.Read(IS, out value.PlayerID);
        Int8Serializer.Read(IS, out value.SelfGetEnergy);
        Int8Serializer.Read(IS, out value.SelfSendEnergy);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FriendSelfProperty> list) {
        int Length;
        IS.Read(out Length);
        // A negative or oversized count yields an empty list without touching the element data.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FriendSelfProperty>();
            return;
        }
        list = new System.Collections.Generic.List<FriendSelfProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FriendSelfProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// A failure on either energy field returns false, and any fields after it stay at their
    /// defaults.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FriendSelfProperty value) {
        value = new FriendSelfProperty();
        if (!UInt64Serializer.Read(IS, out value.PlayerID)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.SelfGetEnergy)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.SelfSendEnergy)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FriendSelfProperty> list) {
        // The list outcomes on failure are the same as in the other readers: null for a bad count,
        // partial for a bad element.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FriendSelfProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FriendSelfProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class FriendBasePropertySerializer {
    /// <summary>
    /// Info is a nested GlobalPlayerBriefProperty written first, so its whole encoding sits before
    /// GuildID. GuildName is the only string at this level, between GuildID and Index.
    /// </summary>
    public static void Append(ViOStream OS, FriendBaseProperty value) {
        GlobalPlayerBriefPropertySerializer.Append(OS, value.Info);
        Int32Serializer.Append(OS, value.GuildID);
        StringSerializer.Append(OS, value.GuildName);
        Int32Serializer.Append(OS, value.Index);
        Int64Serializer.Append(OS, value.AddFriendTime);
        Int8Serializer.Append(OS, value.OtherSendEnergy);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<FriendBaseProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FriendBaseProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// Nothing is checked here, so if the nested Info read consumes a different amount than Append
    /// wrote, GuildID and every later field are read from the wrong place.
    /// </summary>
    public static void Read(ViIStream IS, out FriendBaseProperty value) {
        GlobalPlayerBriefPropertySerializer.Read(IS, out value.Info);
        Int32Serializer.Read(IS, out value.GuildID);
        StringSerializer.Read(IS, out value.GuildName);
        Int32Serializer.Read(IS, out value.Index);
        Int64Serializer.Read(IS, out value.AddFriendTime);
        Int8Serializer.Read(IS, out value.OtherSendEnergy);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FriendBaseProperty> list) {
        int Length;
        IS.Read(out Length);
        // The guard compares the count against IS.RemainLength before using it as the list
        // capacity, so a huge count cannot force a huge allocation.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FriendBaseProperty>();
            return;
        }
        list = new System.Collections.Generic.List<FriendBaseProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FriendBaseProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// The read fails as soon as the nested Info read fails, before GuildID is touched. value still
    /// exists because it was created first.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FriendBaseProperty value) {
        value = new FriendBaseProperty();
        if (!GlobalPlayerBriefPropertySerializer.Read(IS, out value.Info)) {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.GuildID)) {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.GuildName)) {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.Index)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.AddFriendTime)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.OtherSendEnergy)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FriendBaseProperty> list) {
        // A bad count gives null and false. A bad element gives false with the partial list.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FriendBaseProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FriendBaseProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class FriendProcessPropertySerializer {
    /// <summary>
    /// TargetPlayerID goes out through Int64Serializer, and ProcessType through UInt8Serializer,
    /// the only unsigned 8-bit field among these friend records.
    /// </summary>
    public static void Append(ViOStream OS, FriendProcessProperty value) {
        Int64Serializer.Append(OS, value.TargetPlayerID);
        UInt8Serializer.Append(OS, value.ProcessType);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<FriendProcessProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FriendProcessProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// Both fields are assigned through out arguments, which is all this struct read needs to
    /// compile.
    /// </summary>
    public static void Read(ViIStream IS, out FriendProcessProperty value) {
        Int64Serializer.Read(IS, out value.TargetPlayerID);
        UInt8Serializer.Read(IS, out value.ProcessType);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FriendProcessProperty> list) {
        int Length;
        IS.Read(out Length);
        // An invalid count returns an empty list and leaves the element data unread.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FriendProcessProperty>();
            return;
        }
        list = new System.Collections.Generic.List<FriendProcessProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FriendProcessProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// If ProcessType cannot be read, the method returns false while TargetPlayerID keeps its
    /// value.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FriendProcessProperty value) {
        value = new FriendProcessProperty();
        if (!Int64Serializer.Read(IS, out value.TargetPlayerID)) {
            return false;
        }
        if (!UInt8Serializer.Read(IS, out value.ProcessType)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FriendProcessProperty> list) {
        // The list is null for a bad count and partial for a failed element, and both cases return
        // false.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FriendProcessProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FriendProcessProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
