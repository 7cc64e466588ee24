/*
 * Converts game property values, and lists of them, to and from streams. Writing goes through
 * ViOStream, and reading goes through either a ViIStream or a ViStringIStream. Every static class
 * has the same shape. Append writes the fields in a fixed order. The matching ViIStream Read pulls
 * them back in that order and reports nothing. The ViStringIStream Read returns a bool and stops
 * at the first field that fails. Lists are an int count followed by the elements, while the two
 * fixed-list types have no count at all. Writer and reader therefore have to agree exactly on
 * field order and on the serializer used for each field.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// Encodes a UInt8Property as its Value field alone, through UInt8Serializer. The next seven
/// classes follow this same single-field layout with a different element serializer.
/// </summary>
public static class UInt8PropertySerializer
{
    public static void Append(ViOStream OS, UInt8Property value)
    {
        UInt8Serializer.Append(OS, value.Value);
    }

    /// <summary>
    /// Puts the element count first as an int through OS.Append, because every list Read overload
    /// takes the count before any element. For example, three items become the count 3 followed by
    /// three UInt8 values. A null list throws at list.Count.
    /// </summary>
    public static void Append(ViOStream OS, List<UInt8Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    /// <summary>
    /// The field itself is passed as the out argument, so the element serializer fills it in place
    /// with no separate construction step. Nothing here tells the caller whether the read found
    /// enough data.
    /// </summary>
    public static void Read(ViIStream IS, out UInt8Property value)
    {
        UInt8Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<UInt8Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // A count below zero or above IS.RemainLength gives an empty list with no error signal.
        // The stream stays just past the count. For example, a RemainLength of 10 and a count of
        // 50 return an empty list, and the next read starts where the element data would have
        // begun.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<UInt8Property>();
            return;
        }
        // The check above keeps the capacity handed to the List constructor no larger than
        // IS.RemainLength.
        list = new List<UInt8Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            UInt8Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out UInt8Property value)
    {
        // Assigned before any field read so that the out parameter is set even when the method
        // returns false early.
        value = new UInt8Property();
        if (!UInt8Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<UInt8Property> list)
    {
        // Starts as null so that a false return from the count read, or from a negative count,
        // leaves no list behind. Unlike the ViIStream overload, there is no RemainLength bound
        // here.
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        // Created without a preset capacity, so a large count grows the list one element at a
        // time. A count of 0 skips the loop and returns true with an empty list.
        list = new List<UInt8Property>();
        for (int i = 0; i < listLen; ++i)
        {
            UInt8Property ele;
            // An element failure returns false at once and leaves list non-null, holding the
            // elements read so far. Callers must test the bool rather than the list.
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Same layout as the UInt8 case, with each value going through Int16Serializer. The list count
/// stays an int whatever the element width.
/// </summary>
public static class Int16PropertySerializer
{
    public static void Append(ViOStream OS, Int16Property value)
    {
        Int16Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<Int16Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out Int16Property value)
    {
        Int16Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<Int16Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // Here too, an out-of-range count gives an empty list. A caller cannot tell it apart from
        // a stream that really held zero elements.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<Int16Property>();
            return;
        }
        list = new List<Int16Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            Int16Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out Int16Property value)
    {
        value = new Int16Property();
        if (!Int16Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    /// <summary>
    /// Returns false for a missing or negative count with list still null. After the allocation, a
    /// later false leaves a partly filled list.
    /// </summary>
    public static bool Read(ViStringIStream IS, out List<Int16Property> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<Int16Property>();
        for (int i = 0; i < listLen; ++i)
        {
            Int16Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is only its Value, written through UInt16Serializer. SpellProperty below writes its
/// single Level field through the same serializer.
/// </summary>
public static class UInt16PropertySerializer
{
    public static void Append(ViOStream OS, UInt16Property value)
    {
        UInt16Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<UInt16Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out UInt16Property value)
    {
        UInt16Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<UInt16Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // A count equal to IS.RemainLength still passes, so the list is allocated with that
        // capacity before any element is read.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<UInt16Property>();
            return;
        }
        list = new List<UInt16Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            UInt16Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out UInt16Property value)
    {
        value = new UInt16Property();
        if (!UInt16Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<UInt16Property> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        // Elements are added in stream order, so index i in the list matches the i-th value after
        // the count.
        list = new List<UInt16Property>();
        for (int i = 0; i < listLen; ++i)
        {
            UInt16Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is one Int32Serializer value. ItemProperty below is two of these back to back.
/// </summary>
public static class Int32PropertySerializer
{
    public static void Append(ViOStream OS, Int32Property value)
    {
        Int32Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<Int32Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out Int32Property value)
    {
        Int32Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<Int32Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // Only the count itself is checked here. Reads of the individual elements inside the loop
        // report nothing.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<Int32Property>();
            return;
        }
        list = new List<Int32Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            Int32Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out Int32Property value)
    {
        value = new Int32Property();
        if (!Int32Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<Int32Property> list)
    {
        list = null;
        int listLen;
        // Reading the count goes through IS.Read directly rather than Int32Serializer, matching
        // Append, which writes it with OS.Append.
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<Int32Property>();
        for (int i = 0; i < listLen; ++i)
        {
            Int32Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is a single UInt32Serializer value. ChapterProperty's TemplateID uses the same
/// serializer.
/// </summary>
public static class UInt32PropertySerializer
{
    public static void Append(ViOStream OS, UInt32Property value)
    {
        UInt32Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<UInt32Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out UInt32Property value)
    {
        UInt32Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<UInt32Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // An out-of-range count does not consume any element data. The caller gets an empty list
        // and the stream sits right after the count.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<UInt32Property>();
            return;
        }
        list = new List<UInt32Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            UInt32Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out UInt32Property value)
    {
        value = new UInt32Property();
        if (!UInt32Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<UInt32Property> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        // A negative count was already rejected above, so only counts of zero or more reach the
        // allocation.
        list = new List<UInt32Property>();
        for (int i = 0; i < listLen; ++i)
        {
            UInt32Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is a single Int64Serializer value. The list count before the elements is still
/// written as an int.
/// </summary>
public static class Int64PropertySerializer
{
    public static void Append(ViOStream OS, Int64Property value)
    {
        Int64Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<Int64Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out Int64Property value)
    {
        Int64Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<Int64Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // Out-of-range counts return an empty list rather than throwing, as in every binary list
        // reader here.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<Int64Property>();
            return;
        }
        list = new List<Int64Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            Int64Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out Int64Property value)
    {
        value = new Int64Property();
        if (!Int64Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<Int64Property> list)
    {
        list = null;
        int listLen;
        // If the count cannot be read, false comes back before any allocation, so list is null on
        // that path.
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<Int64Property>();
        for (int i = 0; i < listLen; ++i)
        {
            Int64Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is a single UInt64Serializer value. The layout mirrors the Int64 class with only
/// the serializer changed.
/// </summary>
public static class UInt64PropertySerializer
{
    public static void Append(ViOStream OS, UInt64Property value)
    {
        UInt64Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<UInt64Property> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out UInt64Property value)
    {
        UInt64Serializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<UInt64Property> list)
    {
        int listLen;
        IS.Read(out listLen);
        // IS.RemainLength is compared with the element count, not with a byte total, so the check
        // bounds the count only.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<UInt64Property>();
            return;
        }
        list = new List<UInt64Property>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            UInt64Property ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out UInt64Property value)
    {
        value = new UInt64Property();
        if (!UInt64Serializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<UInt64Property> list)
    {
        list = null;
        int listLen;
        // A count of 0 returns true with an empty, non-null list. That differs from the null left
        // by a failed count read.
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<UInt64Property>();
        for (int i = 0; i < listLen; ++i)
        {
            UInt64Property ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is one FloatSerializer value. Append and Read use that serializer in the same
/// single step.
/// </summary>
public static class FloatPropertySerializer
{
    public static void Append(ViOStream OS, FloatProperty value)
    {
        FloatSerializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<FloatProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out FloatProperty value)
    {
        FloatSerializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<FloatProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        // The same count guard as in the integer lists applies. Failure gives an empty list, not
        // an exception.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<FloatProperty>();
            return;
        }
        list = new List<FloatProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            FloatProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out FloatProperty value)
    {
        value = new FloatProperty();
        if (!FloatSerializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<FloatProperty> list)
    {
        list = null;
        int listLen;
        // A failing count read leaves list null and returns false. The caller cannot go on to read
        // elements from an unknown position.
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<FloatProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            FloatProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Each element is its Value written through StringSerializer. How each string is framed is left to
/// that serializer, apart from the list count written here.
/// </summary>
public static class StringPropertySerializer
{
    public static void Append(ViOStream OS, StringProperty value)
    {
        StringSerializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, List<StringProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out StringProperty value)
    {
        StringSerializer.Read(IS, out (value.Value));
    }

    public static void Read(ViIStream IS, out List<StringProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        // The RemainLength check covers only the element count. The lengths of the strings
        // themselves are handled, if at all, inside StringSerializer.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<StringProperty>();
            return;
        }
        list = new List<StringProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            StringProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out StringProperty value)
    {
        // A new StringProperty is assigned first. On a false return, Value holds whatever the
        // failed StringSerializer read left in it.
        value = new StringProperty();
        if (!StringSerializer.Read(IS, out (value.Value))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<StringProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<StringProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            StringProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Three fields in a fixed order: Name as a string, then Occupation and Other as Int32. Append and
/// both Read overloads must keep this order, or every later field shifts.
/// </summary>
public static class CreateRolePropertySerializer
{
    public static void Append(ViOStream OS, CreateRoleProperty value)
    {
        StringSerializer.Append(OS, value.Name);
        Int32Serializer.Append(OS, value.Occupation);
        Int32Serializer.Append(OS, value.Other);
    }

    public static void Append(ViOStream OS, List<CreateRoleProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out CreateRoleProperty value)
    {
        // Fields are read in exactly the order Append wrote them. A short stream is not reported
        // by this overload.
        StringSerializer.Read(IS, out (value.Name));
        Int32Serializer.Read(IS, out (value.Occupation));
        Int32Serializer.Read(IS, out (value.Other));
    }

    public static void Read(ViIStream IS, out List<CreateRoleProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<CreateRoleProperty>();
            return;
        }
        list = new List<CreateRoleProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            CreateRoleProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out CreateRoleProperty value)
    {
        // Stops at the first failed field. For example, if Occupation fails, Name is already set,
        // Other keeps its value from the new CreateRoleProperty, and false is returned.
        value = new CreateRoleProperty();
        if (!StringSerializer.Read(IS, out (value.Name))) return false;
        if (!Int32Serializer.Read(IS, out (value.Occupation))) return false;
        if (!Int32Serializer.Read(IS, out (value.Other))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<CreateRoleProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<CreateRoleProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            CreateRoleProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// TemplateID as UInt32 followed by GainReward as Int8. Swapping the two lines on only one side
/// would misread every later field.
/// </summary>
public static class ChapterPropertySerializer
{
    public static void Append(ViOStream OS, ChapterProperty value)
    {
        UInt32Serializer.Append(OS, value.TemplateID);
        Int8Serializer.Append(OS, value.GainReward);
    }

    public static void Append(ViOStream OS, List<ChapterProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out ChapterProperty value)
    {
        UInt32Serializer.Read(IS, out (value.TemplateID));
        // GainReward is read after TemplateID because Append wrote it second.
        Int8Serializer.Read(IS, out (value.GainReward));
    }

    public static void Read(ViIStream IS, out List<ChapterProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<ChapterProperty>();
            return;
        }
        list = new List<ChapterProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            ChapterProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out ChapterProperty value)
    {
        value = new ChapterProperty();
        if (!UInt32Serializer.Read(IS, out (value.TemplateID))) return false;
        // A false from GainReward still leaves TemplateID filled in on the returned value.
        if (!Int8Serializer.Read(IS, out (value.GainReward))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ChapterProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<ChapterProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            ChapterProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Star, Count and BuyCount are each an Int8, written and read in that order.
/// </summary>
public static class MissionPropertySerializer
{
    public static void Append(ViOStream OS, MissionProperty value)
    {
        Int8Serializer.Append(OS, value.Star);
        Int8Serializer.Append(OS, value.Count);
        Int8Serializer.Append(OS, value.BuyCount);
    }

    public static void Append(ViOStream OS, List<MissionProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out MissionProperty value)
    {
        // The three Int8 reads have no separator between them, so the order here alone decides
        // which value lands in which field.
        Int8Serializer.Read(IS, out (value.Star));
        Int8Serializer.Read(IS, out (value.Count));
        Int8Serializer.Read(IS, out (value.BuyCount));
    }

    public static void Read(ViIStream IS, out List<MissionProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<MissionProperty>();
            return;
        }
        list = new List<MissionProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            MissionProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out MissionProperty value)
    {
        value = new MissionProperty();
        // Each field read is checked in turn. The first failure returns false and leaves the
        // fields after it as the new MissionProperty set them.
        if (!Int8Serializer.Read(IS, out (value.Star))) return false;
        if (!Int8Serializer.Read(IS, out (value.Count))) return false;
        if (!Int8Serializer.Read(IS, out (value.BuyCount))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<MissionProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<MissionProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            MissionProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Template then StackCount, both Int32. An element is two Int32Serializer values with no count of
/// its own.
/// </summary>
public static class ItemPropertySerializer
{
    public static void Append(ViOStream OS, ItemProperty value)
    {
        Int32Serializer.Append(OS, value.Template);
        Int32Serializer.Append(OS, value.StackCount);
    }

    public static void Append(ViOStream OS, List<ItemProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out ItemProperty value)
    {
        // StackCount is read second, matching its position in Append.
        Int32Serializer.Read(IS, out (value.Template));
        Int32Serializer.Read(IS, out (value.StackCount));
    }

    public static void Read(ViIStream IS, out List<ItemProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<ItemProperty>();
            return;
        }
        list = new List<ItemProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            ItemProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out ItemProperty value)
    {
        value = new ItemProperty();
        if (!Int32Serializer.Read(IS, out (value.Template))) return false;
        // Reaching StackCount means Template already succeeded. A failure here returns false with
        // only StackCount in doubt.
        if (!Int32Serializer.Read(IS, out (value.StackCount))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ItemProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<ItemProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            ItemProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Only Level is written, as a UInt16. The element has the same layout as a UInt16Property element.
/// </summary>
public static class SpellPropertySerializer
{
    public static void Append(ViOStream OS, SpellProperty value)
    {
        UInt16Serializer.Append(OS, value.Level);
    }

    public static void Append(ViOStream OS, List<SpellProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out SpellProperty value)
    {
        UInt16Serializer.Read(IS, out (value.Level));
    }

    public static void Read(ViIStream IS, out List<SpellProperty> list)
    {
        int listLen;
        // The count guard is the same as elsewhere. An out-of-range count gives an empty list of
        // SpellProperty.
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<SpellProperty>();
            return;
        }
        list = new List<SpellProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            SpellProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out SpellProperty value)
    {
        value = new SpellProperty();
        if (!UInt16Serializer.Read(IS, out (value.Level))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SpellProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<SpellProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            SpellProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Eight UInt16 fields, Element0 to Element7, are written in index order with no count before them,
/// so a reader always takes exactly eight values. Adding or removing a slot changes the layout for
/// both writer and reader.
/// </summary>
public static class SpellPropertyFixedListSerializer
{
    public static void Append(ViOStream OS, SpellPropertyFixedList value)
    {
        UInt16Serializer.Append(OS, value.Element0);
        UInt16Serializer.Append(OS, value.Element1);
        UInt16Serializer.Append(OS, value.Element2);
        UInt16Serializer.Append(OS, value.Element3);
        UInt16Serializer.Append(OS, value.Element4);
        UInt16Serializer.Append(OS, value.Element5);
        UInt16Serializer.Append(OS, value.Element6);
        UInt16Serializer.Append(OS, value.Element7);
    }

    public static void Append(ViOStream OS, List<SpellPropertyFixedList> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out SpellPropertyFixedList value)
    {
        // Reads the eight slots back in the same index order that Append wrote them.
        UInt16Serializer.Read(IS, out (value.Element0));
        UInt16Serializer.Read(IS, out (value.Element1));
        UInt16Serializer.Read(IS, out (value.Element2));
        UInt16Serializer.Read(IS, out (value.Element3));
        UInt16Serializer.Read(IS, out (value.Element4));
        UInt16Serializer.Read(IS, out (value.Element5));
        UInt16Serializer.Read(IS, out (value.Element6));
        UInt16Serializer.Read(IS, out (value.Element7));
    }

    public static void Read(ViIStream IS, out List<SpellPropertyFixedList> list)
    {
        int listLen;
        IS.Read(out listLen);
        // Each list element is a block of eight values, yet the count is checked against
        // IS.RemainLength only as a raw number.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<SpellPropertyFixedList>();
            return;
        }
        list = new List<SpellPropertyFixedList>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            SpellPropertyFixedList ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out SpellPropertyFixedList value)
    {
        value = new SpellPropertyFixedList();
        // Returns false at the first slot that fails. The slots after it keep the values from the
        // new SpellPropertyFixedList.
        if (!UInt16Serializer.Read(IS, out (value.Element0))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element1))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element2))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element3))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element4))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element5))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element6))) return false;
        if (!UInt16Serializer.Read(IS, out (value.Element7))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<SpellPropertyFixedList> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<SpellPropertyFixedList>();
        for (int i = 0; i < listLen; ++i)
        {
            SpellPropertyFixedList ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

/// <summary>
/// Level as Int8 then Exp as Int16. EnchantFixedList below embeds this layout four times, so
/// changing it changes that type's layout too.
/// </summary>
public static class EnchantPropertySerializer
{
    public static void Append(ViOStream OS, EnchantProperty value)
    {
        Int8Serializer.Append(OS, value.Level);
        Int16Serializer.Append(OS, value.Exp);
    }

    public static void Append(ViOStream OS, List<EnchantProperty> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out EnchantProperty value)
    {
        // Level comes before Exp here, as in Append.
        Int8Serializer.Read(IS, out (value.Level));
        Int16Serializer.Read(IS, out (value.Exp));
    }

    public static void Read(ViIStream IS, out List<EnchantProperty> list)
    {
        int listLen;
        IS.Read(out listLen);
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<EnchantProperty>();
            return;
        }
        list = new List<EnchantProperty>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            EnchantProperty ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out EnchantProperty value)
    {
        value = new EnchantProperty();
        // If Level fails, false returns before Exp is touched, so Exp keeps its value from the new
        // EnchantProperty.
        if (!Int8Serializer.Read(IS, out (value.Level))) return false;
        if (!Int16Serializer.Read(IS, out (value.Exp))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<EnchantProperty> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<EnchantProperty>();
        for (int i = 0; i < listLen; ++i)
        {
            EnchantProperty ele;
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};

public static class EnchantFixedListSerializer
{
    /// <summary>
    /// Composes four EnchantProperty slots by delegating to EnchantPropertySerializer. The whole
    /// value is four Level/Exp pairs, Element0 through Element3, with no count in front.
    /// </summary>
    public static void Append(ViOStream OS, EnchantFixedList value)
    {
        EnchantPropertySerializer.Append(OS, value.Element0);
        EnchantPropertySerializer.Append(OS, value.Element1);
        EnchantPropertySerializer.Append(OS, value.Element2);
        EnchantPropertySerializer.Append(OS, value.Element3);
    }

    public static void Append(ViOStream OS, List<EnchantFixedList> list)
    {
        int listLen = list.Count;
        OS.Append(listLen);
        for (int i = 0; i < listLen; ++i)
        {
            Append(OS, list[i]);
        }
    }

    public static void Read(ViIStream IS, out EnchantFixedList value)
    {
        // Slot order must match Append, from Element0 through Element3. Each nested read takes its
        // own Level then Exp.
        EnchantPropertySerializer.Read(IS, out (value.Element0));
        EnchantPropertySerializer.Read(IS, out (value.Element1));
        EnchantPropertySerializer.Read(IS, out (value.Element2));
        EnchantPropertySerializer.Read(IS, out (value.Element3));
    }

    public static void Read(ViIStream IS, out List<EnchantFixedList> list)
    {
        int listLen;
        IS.Read(out listLen);
        // A list element here is four nested pairs. The guard still compares only the element
        // count with IS.RemainLength.
        if(listLen < 0 || listLen > IS.RemainLength)
        {
            list = new List<EnchantFixedList>();
            return;
        }
        list = new List<EnchantFixedList>(listLen);
        for(int i = 0; i < listLen; ++i)
        {
            EnchantFixedList ele;
            Read(IS, out ele);
            list.Add(ele);
        }
    }

    public static bool Read(ViStringIStream IS, out EnchantFixedList value)
    {
        value = new EnchantFixedList();
        // Each nested read writes straight into its slot through out. If one slot fails partway,
        // that slot can have Level set but not Exp, and false comes back with the later slots as
        // the new EnchantFixedList set them.
        if (!EnchantPropertySerializer.Read(IS, out (value.Element0))) return false;
        if (!EnchantPropertySerializer.Read(IS, out (value.Element1))) return false;
        if (!EnchantPropertySerializer.Read(IS, out (value.Element2))) return false;
        if (!EnchantPropertySerializer.Read(IS, out (value.Element3))) return false;
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<EnchantFixedList> list)
    {
        list = null;
        int listLen;
        if (!IS.Read(out listLen)) return false;
        if (listLen < 0) return false;
        list = new List<EnchantFixedList>();
        for (int i = 0; i < listLen; ++i)
        {
            EnchantFixedList ele;
            // A failure inside any of the four nested reads surfaces here as a single false. The
            // list keeps the complete elements added before it.
            if (!Read(IS, out ele)) return false;
            list.Add(ele);
        }
        return true;
    }
};
