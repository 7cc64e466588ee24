/*
 * Serializes two forms of a log record. LingZhenLogProperty nests two PlayerBasePorperty records,
 * PlayerInfo and TargetInfo. LingZhenLogInfo instead carries 64-bit PlayerID and TargetID values
 * and starts with a 32-bit ZhenIndex. Both classes use ordered Append/Read pairs, an int count
 * ahead of list elements, unchecked ViIStream reads, and ViStringIStream reads that stop at the
 * first failure. Each field's position and width are the only things a reader goes by, so the two
 * record forms cannot read each other's data.
 */
using System.Collections.Generic;

public static class LingZhenLogPropertySerializer {
    /// <summary>
    /// The order is Time, ZhenType, LogEvent, PlayerInfo, TargetInfo, Result. The two nested player
    /// records share one serializer, so only their position tells which is which.
    /// </summary>
    public static void Append(ViOStream OS, LingZhenLogProperty value) {
        Int64Serializer.Append(OS, value.Time);
        Int8Serializer.Append(OS, value.ZhenType);
        Int8Serializer.Append(OS, value.LogEvent);
        PlayerBasePorpertySerializer.Append(OS, value.PlayerInfo);
        PlayerBasePorpertySerializer.Append(OS, value.TargetInfo);
        Int8Serializer.Append(OS, value.Result);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<LingZhenLogProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            LingZhenLogProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// Because value is never constructed, this compiles only if all six fields of the struct are
    /// assigned by these out reads. Any misread in a nested player record shifts where Result is
    /// taken from.
    /// </summary>
    public static void Read(ViIStream IS, out LingZhenLogProperty value) {
        Int64Serializer.Read(IS, out value.Time);
        Int8Serializer.Read(IS, out value.ZhenType);
        Int8Serializer.Read(IS, out value.LogEvent);
        PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo);
        PlayerBasePorpertySerializer.Read(IS, out value.TargetInfo);
        Int8Serializer.Read(IS, out value.Result);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<LingZhenLogProperty> list) {
        int Length;
        IS.Read(out Length);
        // Counts below zero or above IS.RemainLength give an empty list and skip the element
        // reads.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<LingZhenLogProperty>();
            return;
        }
        list = new System.Collections.Generic.List<LingZhenLogProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            LingZhenLogProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// The read stops at the first failing field. For example, if PlayerInfo fails, TargetInfo and
    /// Result remain at their defaults while Time, ZhenType and LogEvent keep their read values.
    /// </summary>
    public static bool Read(ViStringIStream IS, out LingZhenLogProperty value) {
        value = new LingZhenLogProperty();
        if (!Int64Serializer.Read(IS, out value.Time)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.ZhenType)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.LogEvent)) {
            return false;
        }
        if (!PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo)) {
            return false;
        }
        if (!PlayerBasePorpertySerializer.Read(IS, out value.TargetInfo)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Result)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<LingZhenLogProperty> list) {
        // null is returned with false when the count is unreadable or negative. A later element
        // failure returns the partial list.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<LingZhenLogProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            LingZhenLogProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}

public static class LingZhenLogInfoSerializer {
    /// <summary>
    /// Although both log forms share Time, ZhenType, LogEvent and Result, ZhenIndex comes first
    /// here and the player fields are plain signed 64-bit IDs. Data written by one class therefore
    /// cannot be read by the other.
    /// </summary>
    public static void Append(ViOStream OS, LingZhenLogInfo value) {
        Int32Serializer.Append(OS, value.ZhenIndex);
        Int64Serializer.Append(OS, value.Time);
        Int8Serializer.Append(OS, value.ZhenType);
        Int8Serializer.Append(OS, value.LogEvent);
        Int64Serializer.Append(OS, value.PlayerID);
        Int64Serializer.Append(OS, value.TargetID);
        Int8Serializer.Append(OS, value.Result);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<LingZhenLogInfo> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            LingZhenLogInfo A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// The seven reads follow the Append order, and PlayerID and TargetID share Int64Serializer.
    /// Keeping this order is the only thing that stops the two IDs from swapping.
    /// </summary>
    public static void Read(ViIStream IS, out LingZhenLogInfo value) {
        Int32Serializer.Read(IS, out value.ZhenIndex);
        Int64Serializer.Read(IS, out value.Time);
        Int8Serializer.Read(IS, out value.ZhenType);
        Int8Serializer.Read(IS, out value.LogEvent);
        Int64Serializer.Read(IS, out value.PlayerID);
        Int64Serializer.Read(IS, out value.TargetID);
        Int8Serializer.Read(IS, out value.Result);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<LingZhenLogInfo> list) {
        int Length;
        IS.Read(out Length);
        // An invalid count returns an empty list. A valid one becomes the initial capacity for
        // exactly that many reads.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<LingZhenLogInfo>();
            return;
        }
        list = new System.Collections.Generic.List<LingZhenLogInfo>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            LingZhenLogInfo A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// If ZhenIndex fails, the result is false with every field at its default. Each later failure
    /// keeps the fields read before it.
    /// </summary>
    public static bool Read(ViStringIStream IS, out LingZhenLogInfo value) {
        value = new LingZhenLogInfo();
        if (!Int32Serializer.Read(IS, out value.ZhenIndex)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.Time)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.ZhenType)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.LogEvent)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.PlayerID)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.TargetID)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.Result)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<LingZhenLogInfo> list) {
        // The null result is reserved for a bad count, while a failed element returns false with
        // the logs read so far.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<LingZhenLogInfo>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            LingZhenLogInfo value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
