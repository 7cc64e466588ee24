/*
 * Serializes ZhuZaiZhengHonourAvatarInfo as ShowID and PlayerLevel through Int32Serializer,
 * PlayerName through StringSerializer, then Power and ShowReward through Int32Serializer. Because
 * the string sits in the middle, where Power and ShowReward start depends on how StringSerializer
 * encoded the name. The list forms write or read an int count and then that many records. The
 * ViStringIStream readers return false at the first failure.
 */
using System.Collections.Generic;




public static class ZhuZaiZhengHonourAvatarInfoSerializer
{
    public static void Append(ViOStream OS, ZhuZaiZhengHonourAvatarInfo value)
    {
        Int32Serializer.Append(OS, value.ShowID);
        Int32Serializer.Append(OS, value.PlayerLevel);
        // PlayerName must stay third in both Append and Read. Moving it in only one place makes
        // the readers treat integer bytes as string data.
        StringSerializer.Append(OS, value.PlayerName);
        Int32Serializer.Append(OS, value.Power);
        Int32Serializer.Append(OS, value.ShowReward);
    }

    public static void Append(ViOStream OS, List<ZhuZaiZhengHonourAvatarInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (ZhuZaiZhengHonourAvatarInfo value in list)
        {
            ZhuZaiZhengHonourAvatarInfoSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out ZhuZaiZhengHonourAvatarInfo value)
    {
        // Because value is an out struct, the compiler requires all five fields to be read, in the
        // Append order.
        Int32Serializer.Read(IS, out value.ShowID);
        Int32Serializer.Read(IS, out value.PlayerLevel);
        StringSerializer.Read(IS, out value.PlayerName);
        Int32Serializer.Read(IS, out value.Power);
        Int32Serializer.Read(IS, out value.ShowReward);
    }

    public static void Read(ViIStream IS, out List<ZhuZaiZhengHonourAvatarInfo> list)
    {
        int count;
        IS.Read(out count);
        // Example: a count of 10 with RemainLength 6 exceeds the remaining length, so an empty
        // list comes back and the ten records are never read.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<ZhuZaiZhengHonourAvatarInfo>();
            return;
        }
        list = new List<ZhuZaiZhengHonourAvatarInfo>(count);
        for (int i = 0; i < count; ++i)
        {
            ZhuZaiZhengHonourAvatarInfo value;
            ZhuZaiZhengHonourAvatarInfoSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out ZhuZaiZhengHonourAvatarInfo value)
    {
        // Default is set first. A failure on PlayerName returns false with ShowID and PlayerLevel
        // set, PlayerName null and the last two fields at zero.
        value = default(ZhuZaiZhengHonourAvatarInfo);
        if (!Int32Serializer.Read(IS, out value.ShowID))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.PlayerLevel))
        {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.PlayerName))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.Power))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.ShowReward))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<ZhuZaiZhengHonourAvatarInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        // A negative count returns false, and list stays null.
        if (count < 0)
        {
            return false;
        }
        list = new List<ZhuZaiZhengHonourAvatarInfo>();
        for (int i = 0; i < count; ++i)
        {
            ZhuZaiZhengHonourAvatarInfo value;
            // An element failure returns false with the records read so far.
            if (!ZhuZaiZhengHonourAvatarInfoSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
