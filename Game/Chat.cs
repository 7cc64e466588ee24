/*
 * Converts chat messages and notice entries to and from the binary streams and the ViStringIStream
 * text stream. Each record type has an Append and a Read that move its fields in one fixed order.
 * Each also has a list form that puts an int count before the elements. The ViStringIStream
 * overloads return false at the first value they cannot read. Reads take fields back purely by
 * position, so the writer and every reader must keep the same field order.
 */
using System.Collections.Generic;

public static class ChatPropertySerializer {
    /// <summary>
    /// The six fields are written in order, with Sender nested through
    /// GlobalPlayerBriefPropertySerializer between TargetID and Content. A change to that nested
    /// record's layout moves where Content and GuildName land.
    /// </summary>
    public static void Append(ViOStream OS, ChatProperty value) {
        Int64Serializer.Append(OS, value.SendTime);
        Int8Serializer.Append(OS, value.Channel);
        Int64Serializer.Append(OS, value.TargetID);
        GlobalPlayerBriefPropertySerializer.Append(OS, value.Sender);
        StringSerializer.Append(OS, value.Content);
        StringSerializer.Append(OS, value.GuildName);
    }
    /// <summary>
    /// The element count goes out as a plain int ahead of the elements, which is the prefix both
    /// list readers expect. An empty list writes just the count 0, and a null list throws on
    /// list.Count before anything is written.
    /// </summary>
    public static void Append(ViOStream OS, System.Collections.Generic.List<ChatProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            ChatProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// value is never constructed here, so ChatProperty must be a struct, and the compiler accepts
    /// this only if these reads assign each of its fields. Nothing is checked or reported, so
    /// whatever the stream yields is stored.
    /// </summary>
    public static void Read(ViIStream IS, out ChatProperty value) {
        Int64Serializer.Read(IS, out value.SendTime);
        Int8Serializer.Read(IS, out value.Channel);
        Int64Serializer.Read(IS, out value.TargetID);
        GlobalPlayerBriefPropertySerializer.Read(IS, out value.Sender);
        StringSerializer.Read(IS, out value.Content);
        StringSerializer.Read(IS, out value.GuildName);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<ChatProperty> list) {
        int Length;
        IS.Read(out Length);
        // A negative count, or one larger than IS.RemainLength (for example 500 with 120
        // remaining), gives an empty list and returns without reading any element. The count has
        // already been consumed. This check also bounds the capacity passed to the list below.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<ChatProperty>();
            return;
        }
        list = new System.Collections.Generic.List<ChatProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            ChatProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// value is created first so the out parameter is set even on an early false return. Fields
    /// read before a failure keep their values, and later fields stay at their defaults.
    /// </summary>
    public static bool Read(ViStringIStream IS, out ChatProperty value) {
        value = new ChatProperty();
        if (!Int64Serializer.Read(IS, out value.SendTime)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Channel)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.TargetID)) {
            return false;
        }
        if (!GlobalPlayerBriefPropertySerializer.Read(IS, out value.Sender)) {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.Content)) {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.GuildName)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<ChatProperty> list) {
        // The list starts null, so a missing or negative count returns false with null. An element
        // that fails inside the loop instead returns false with a list holding only the elements
        // read so far.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        // The list has no capacity and no check against the stream's remaining length. A count of
        // 0 skips the loop and returns true with an empty list.
        list = new System.Collections.Generic.List<ChatProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            ChatProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class NoticeInfoSerializer {
    /// <summary>
    /// NoticeID goes out as a 32-bit value before Content. The Read overloads below take them back
    /// in that same order.
    /// </summary>
    public static void Append(ViOStream OS, NoticeInfo value) {
        Int32Serializer.Append(OS, value.NoticeID);
        StringSerializer.Append(OS, value.Content);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<NoticeInfo> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            NoticeInfo A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    public static void Read(ViIStream IS, out NoticeInfo value) {
        Int32Serializer.Read(IS, out value.NoticeID);
        StringSerializer.Read(IS, out value.Content);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<NoticeInfo> list) {
        int Length;
        IS.Read(out Length);
        // This is the same guard as the chat list reader: a count outside 0..IS.RemainLength gives
        // an empty list with no elements read.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<NoticeInfo>();
            return;
        }
        list = new System.Collections.Generic.List<NoticeInfo>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            NoticeInfo A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// If NoticeID cannot be read, the method returns false with Content left at its default.
    /// </summary>
    public static bool Read(ViStringIStream IS, out NoticeInfo value) {
        value = new NoticeInfo();
        if (!Int32Serializer.Read(IS, out value.NoticeID)) {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.Content)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<NoticeInfo> list) {
        // The result is null on a bad count and partial on an element failure. Both cases return
        // false.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<NoticeInfo>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            NoticeInfo value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
