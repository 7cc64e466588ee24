/*
 * Writes ActivityProperty records to a ViOStream and reads them back from either a ViIStream or a
 * ViStringIStream whose reads report success. A record is ActivityID (16-bit), State (8-bit) and
 * FinishTime (64-bit), and every reader must take them in that order. Lists are an int count
 * followed by that many records.
 */
using System.Collections.Generic;

public static class ActivityPropertySerializer
{
    public static void Append(ViOStream OS, ActivityProperty value)
    {
        Int16Serializer.Append(OS, value.ActivityID);
        Int8Serializer.Append(OS, value.State);
        Int64Serializer.Append(OS, value.FinishTime);
    }
    public static void Append(ViOStream OS, List<ActivityProperty> list)
    {
        // The list must be non-null, since its Count is read first; the count goes ahead of the
        // records so a reader knows how many follow.
        int count = list.Count;
        OS.Append(count);
        foreach (ActivityProperty v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out ActivityProperty value)
    {
        Int16Serializer.Read(IS, out value.ActivityID);
        Int8Serializer.Read(IS, out value.State);
        Int64Serializer.Read(IS, out value.FinishTime);
    }
    public static void Read(ViIStream IS, out List<ActivityProperty> list)
    {
        int count;
        IS.Read(out count);
        // A negative count, or one above RemainLength, returns an empty list instead of presizing
        // from it. For example, count 1000 with RemainLength 12 gives an empty list.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<ActivityProperty>();
            return;
        }
        list = new List<ActivityProperty>(count);
        for (int i = 0; i < count; i++)
        {
            ActivityProperty v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out ActivityProperty value)
    {
        value = default(ActivityProperty);
        if (!Int16Serializer.Read(IS, out value.ActivityID)) return false;
        if (!Int8Serializer.Read(IS, out value.State)) return false;
        if (!Int64Serializer.Read(IS, out value.FinishTime)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<ActivityProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // An unreadable or negative count leaves list null. A failed element returns false and
        // keeps the elements already read.
        if (count < 0) return false;
        list = new List<ActivityProperty>();
        for (int i = 0; i < count; i++)
        {
            ActivityProperty v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
