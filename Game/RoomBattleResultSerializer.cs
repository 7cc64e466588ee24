/*
 * Turns RoomBattleResult into a fixed sequence: Index through UInt64Serializer, then TemplateID,
 * CommonAttackNum, SkillNum, AoyiNum, ForceMoveNum and ForceMoveDistance through Int32Serializer.
 * Every member is a scalar; none is a string or a nested record. The list overloads prefix an int
 * count. The ViIStream and ViStringIStream readers take the same fields and differ in whether they
 * report failure.
 */
using System.Collections.Generic;
using System;




public static class RoomBattleResultSerializer
{
    public static void Append(ViOStream OS, RoomBattleResult value)
    {
        // Index comes first and is the only UInt64 field. The six Int32 counters after it must be
        // read in this exact order, because they share one serializer and cannot be told apart on
        // the wire.
        UInt64Serializer.Append(OS, value.Index);
        Int32Serializer.Append(OS, value.TemplateID);
        Int32Serializer.Append(OS, value.CommonAttackNum);
        Int32Serializer.Append(OS, value.SkillNum);
        Int32Serializer.Append(OS, value.AoyiNum);
        Int32Serializer.Append(OS, value.ForceMoveNum);
        Int32Serializer.Append(OS, value.ForceMoveDistance);
    }

    public static void Append(ViOStream OS, List<RoomBattleResult> list)
    {
        // For an empty list, only the count of 0 is written.
        int count = list.Count;
        OS.Append(count);
        foreach (RoomBattleResult value in list)
        {
            RoomBattleResultSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out RoomBattleResult value)
    {
        UInt64Serializer.Read(IS, out value.Index);
        Int32Serializer.Read(IS, out value.TemplateID);
        Int32Serializer.Read(IS, out value.CommonAttackNum);
        Int32Serializer.Read(IS, out value.SkillNum);
        Int32Serializer.Read(IS, out value.AoyiNum);
        Int32Serializer.Read(IS, out value.ForceMoveNum);
        Int32Serializer.Read(IS, out value.ForceMoveDistance);
    }

    public static void Read(ViIStream IS, out List<RoomBattleResult> list)
    {
        int count;
        IS.Read(out count);
        // Example: a count of 4 with RemainLength 300 reads four results in order. A count of -4
        // returns an empty list with no elements read.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<RoomBattleResult>();
            return;
        }
        list = new List<RoomBattleResult>(count);
        for (int i = 0; i < count; ++i)
        {
            RoomBattleResult value;
            RoomBattleResultSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out RoomBattleResult value)
    {
        // Any of the seven reads can fail. For example, a failure on SkillNum returns false with
        // Index, TemplateID and CommonAttackNum filled and the remaining four at zero.
        value = default(RoomBattleResult);
        if (!UInt64Serializer.Read(IS, out value.Index))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.TemplateID))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.CommonAttackNum))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.SkillNum))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.AoyiNum))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.ForceMoveNum))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.ForceMoveDistance))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<RoomBattleResult> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        // A negative count is refused, and list stays null.
        if (count < 0)
        {
            return false;
        }
        list = new List<RoomBattleResult>();
        for (int i = 0; i < count; ++i)
        {
            RoomBattleResult value;
            // Reading stops at the first element that fails to parse, returning false along with
            // the results read before it.
            if (!RoomBattleResultSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
