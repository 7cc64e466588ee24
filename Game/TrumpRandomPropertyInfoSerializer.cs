/*
 * Serializes TrumpRandomPropertyInfo, an Int16 PropertyID followed by an Int32 PropertyValue,
 * alone or in count-prefixed lists. It writes to binary output, reads binary input without failure
 * checks, and reads text input with failure reporting.
 */
using System.Collections.Generic;

public static class TrumpRandomPropertyInfoSerializer
{
    public static void Append(ViOStream OS, TrumpRandomPropertyInfo value)
    {
        // This pair is the layout that TrumpRandomPropertySerializer repeats four times and that
        // TrumpItemPropertySerializer uses for HideSkill, so changing it changes both.
        Int16Serializer.Append(OS, value.PropertyID);
        Int32Serializer.Append(OS, value.PropertyValue);
    }
    public static void Append(ViOStream OS, List<TrumpRandomPropertyInfo> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (TrumpRandomPropertyInfo v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out TrumpRandomPropertyInfo value)
    {
        Int16Serializer.Read(IS, out value.PropertyID);
        Int32Serializer.Read(IS, out value.PropertyValue);
    }
    public static void Read(ViIStream IS, out List<TrumpRandomPropertyInfo> list)
    {
        int length;
        IS.Read(out length);
        // The count is checked against IS.RemainLength before it becomes the list capacity. For
        // example, 50 with only 6 remaining gives an empty list.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<TrumpRandomPropertyInfo>();
            return;
        }
        list = new List<TrumpRandomPropertyInfo>(length);

        for (int i = 0; i < length; i++)
        {
            TrumpRandomPropertyInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out TrumpRandomPropertyInfo value)
    {
        // Starting from default keeps the out parameter assigned. If PropertyValue fails,
        // PropertyID keeps its parsed value and false is returned.
        value = default(TrumpRandomPropertyInfo);
        if (!Int16Serializer.Read(IS, out value.PropertyID))
            return false;
        if (!Int32Serializer.Read(IS, out value.PropertyValue))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<TrumpRandomPropertyInfo> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // A failed element leaves the earlier pairs in the list and returns false.
        list = new List<TrumpRandomPropertyInfo>();

        for (int i = 0; i < length; i++)
        {
            TrumpRandomPropertyInfo value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
