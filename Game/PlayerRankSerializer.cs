/*
 * Serializes PlayerRank as an Info record, handled by PlayerBasePorpertySerializer, followed by a
 * 32-bit Value, singly or as an int-counted list. The ViIStream reader reports nothing about
 * success, whereas the ViStringIStream reader returns false at the first field it cannot read.
 */
using System.Collections.Generic;

public static class PlayerRankSerializer
{
    public static void Append(ViOStream OS, PlayerRank value)
    {
        PlayerBasePorpertySerializer.Append(OS, value.Info);
        Int32Serializer.Append(OS, value.Value);
    }
    public static void Append(ViOStream OS, List<PlayerRank> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (PlayerRank v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out PlayerRank value)
    {
        PlayerBasePorpertySerializer.Read(IS, out value.Info);
        Int32Serializer.Read(IS, out value.Value);
    }
    public static void Read(ViIStream IS, out List<PlayerRank> list)
    {
        int count;
        IS.Read(out count);
        // These count checks keep the presized capacity within RemainLength; a count of -3, or a
        // count past RemainLength, gives an empty list.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<PlayerRank>();
            return;
        }
        list = new List<PlayerRank>(count);
        for (int i = 0; i < count; i++)
        {
            PlayerRank v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out PlayerRank value)
    {
        value = default(PlayerRank);
        // If Info fails, Value stays 0 from the default assignment and the read reports false.
        if (!PlayerBasePorpertySerializer.Read(IS, out value.Info)) return false;
        if (!Int32Serializer.Read(IS, out value.Value)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<PlayerRank> list)
    {
        // list starts null, so a false return from the count read hands back no list.
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        if (count < 0) return false;
        list = new List<PlayerRank>();
        for (int i = 0; i < count; i++)
        {
            PlayerRank v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
