/*
 * Writes and reads MobilePhoneBindProperty as two strings, FirstName then PhoneNumber, through
 * StringSerializer, followed by RewardState through Int8Serializer. StringSerializer owns the
 * string encoding, so where RewardState sits depends on how both strings were encoded. Lists are
 * an int count followed by that many records. The ViStringIStream overloads report a parse failure
 * through their bool result.
 */
using System.Collections.Generic;




public static class MobilePhoneBindPropertySerializer
{
    public static void Append(ViOStream OS, MobilePhoneBindProperty value)
    {
        // The order is fixed: a reader that took PhoneNumber before FirstName would swap the two
        // strings without any error.
        StringSerializer.Append(OS, value.FirstName);
        StringSerializer.Append(OS, value.PhoneNumber);
        Int8Serializer.Append(OS, value.RewardState);
    }

    public static void Append(ViOStream OS, List<MobilePhoneBindProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (MobilePhoneBindProperty value in list)
        {
            MobilePhoneBindPropertySerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out MobilePhoneBindProperty value)
    {
        StringSerializer.Read(IS, out value.FirstName);
        StringSerializer.Read(IS, out value.PhoneNumber);
        Int8Serializer.Read(IS, out value.RewardState);
    }

    public static void Read(ViIStream IS, out List<MobilePhoneBindProperty> list)
    {
        int count;
        IS.Read(out count);
        // A count that is negative or exceeds RemainLength produces an empty list instead of
        // running the read loop.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<MobilePhoneBindProperty>();
            return;
        }
        list = new List<MobilePhoneBindProperty>(count);
        for (int i = 0; i < count; ++i)
        {
            MobilePhoneBindProperty value;
            MobilePhoneBindPropertySerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out MobilePhoneBindProperty value)
    {
        // Starting from default keeps both strings null and RewardState at zero when a failure
        // happens before they are read.
        value = default(MobilePhoneBindProperty);
        if (!StringSerializer.Read(IS, out value.FirstName))
        {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.PhoneNumber))
        {
            return false;
        }
        if (!Int8Serializer.Read(IS, out value.RewardState))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<MobilePhoneBindProperty> list)
    {
        // list is null when the count is missing or negative. Otherwise the method returns a list
        // holding the records read before any failure.
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        if (count < 0)
        {
            return false;
        }
        list = new List<MobilePhoneBindProperty>();
        for (int i = 0; i < count; ++i)
        {
            MobilePhoneBindProperty value;
            if (!MobilePhoneBindPropertySerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
