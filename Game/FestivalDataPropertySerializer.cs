/*
 * Serializes FestivalDataProperty, a flat record of eight numeric fields, in the layout shared by
 * the other property serializers. That layout has a fixed field order, an int-prefixed list form,
 * an unchecked ViIStream read, and a ViStringIStream read that returns a bool. The fields use
 * different widths, picked by the serializer named for each one (unsigned 32-bit, signed 64-, 32-,
 * 16- and 8-bit). Reordering a field or changing its serializer therefore shifts where every later
 * field is read.
 */
using System.Collections.Generic;

public static class FestivalDataPropertySerializer {
    /// <summary>
    /// This order is the layout, from LoginDay first to FoundationRecord last. All three Read
    /// overloads repeat it exactly.
    /// </summary>
    public static void Append(ViOStream OS, FestivalDataProperty value) {
        UInt32Serializer.Append(OS, value.LoginDay);
        Int8Serializer.Append(OS, value.SecondDayRewardState);
        Int64Serializer.Append(OS, value.EightDayEndTime);
        Int32Serializer.Append(OS, value.ChestProgress);
        Int16Serializer.Append(OS, value.ChestReweardRecord);
        Int8Serializer.Append(OS, value.DayDataRecrod);
        Int16Serializer.Append(OS, value.DaySellItem);
        Int8Serializer.Append(OS, value.FoundationRecord);
    }
    public static void Append(ViOStream OS, System.Collections.Generic.List<FestivalDataProperty> list) {
        int Length = list.Count;
        OS.Append(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < list.Count; tmp0_IternalVariable++) {
            FestivalDataProperty A = list[tmp0_IternalVariable];
            Append(OS, A);
        }
    }
    /// <summary>
    /// All eight fields are assigned through out arguments. The compiler requires this for a struct
    /// passed out without being constructed first.
    /// </summary>
    public static void Read(ViIStream IS, out FestivalDataProperty value) {
        UInt32Serializer.Read(IS, out value.LoginDay);
        Int8Serializer.Read(IS, out value.SecondDayRewardState);
        Int64Serializer.Read(IS, out value.EightDayEndTime);
        Int32Serializer.Read(IS, out value.ChestProgress);
        Int16Serializer.Read(IS, out value.ChestReweardRecord);
        Int8Serializer.Read(IS, out value.DayDataRecrod);
        Int16Serializer.Read(IS, out value.DaySellItem);
        Int8Serializer.Read(IS, out value.FoundationRecord);
    }
    public static void Read(ViIStream IS, out System.Collections.Generic.List<FestivalDataProperty> list) {
        int Length;
        IS.Read(out Length);
        // A count below zero or above IS.RemainLength returns an empty list and reads no elements.
        if (Length < 0 || Length > IS.RemainLength) {
            list = new System.Collections.Generic.List<FestivalDataProperty>();
            return;
        }
        // Once the count is accepted, it serves as the initial capacity, and the loop runs exactly
        // that many element reads.
        list = new System.Collections.Generic.List<FestivalDataProperty>(Length);
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < Length; tmp0_IternalVariable++) {
            FestivalDataProperty A;
            Read(IS, out A);
            list.Add(A);
        }
    }
    /// <summary>
    /// The read returns false at the first field the string stream cannot supply. For example, if
    /// EightDayEndTime fails, LoginDay and SecondDayRewardState keep their read values and the
    /// remaining five stay at their defaults.
    /// </summary>
    public static bool Read(ViStringIStream IS, out FestivalDataProperty value) {
        value = new FestivalDataProperty();
        if (!UInt32Serializer.Read(IS, out value.LoginDay)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.SecondDayRewardState)) {
            return false;
        }
        if (!Int64Serializer.Read(IS, out value.EightDayEndTime)) {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.ChestProgress)) {
            return false;
        }
        if (!Int16Serializer.Read(IS, out value.ChestReweardRecord)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.DayDataRecrod)) {
            return false;
        }
        if (!Int16Serializer.Read(IS, out value.DaySellItem)) {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.FoundationRecord)) {
            return false;
        }
        return true;
    }
    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<FestivalDataProperty> list) {
        // null is left when the count is missing or negative, while a failed element returns false
        // with the partial list.
        list = null;
        int A;
        if (!IS.Read(out A) || A < 0) {
            return false;
        }
        list = new System.Collections.Generic.List<FestivalDataProperty>();
        for (int tmp0_IternalVariable = 0; tmp0_IternalVariable < A; tmp0_IternalVariable++) {
            FestivalDataProperty value;
            if (!Read(IS, out value)) {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
