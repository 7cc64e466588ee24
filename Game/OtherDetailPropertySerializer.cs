/*
 * Serializes OtherDetailProperty, a twelve-field record that mixes fixed-width integers, strings
 * and nested records. It writes to a ViOStream and reads back from a ViIStream or a
 * ViStringIStream. Each field goes to its own serializer in one fixed order; HeroInfo is delegated
 * to BattleHeroInfoSerializer and FormationList to BaseFormationSerializer, so FormationList's
 * bytes sit between EquipedBadget and RankList. Readers recover fields purely by position, so the
 * writer and both readers for one record must stay in lockstep. Lists are an int count and then
 * the records.
 */
using System.Collections.Generic;

public static class OtherDetailPropertySerializer
{
    public static void Append(ViOStream OS, OtherDetailProperty value)
    {
        // A field inserted anywhere in this sequence must be mirrored at the same position in both
        // single-record Read overloads, or every later field is misread.
        Int64Serializer.Append(OS, value.PlayerID);
        StringSerializer.Append(OS, value.Name);
        Int32Serializer.Append(OS, value.Level);
        Int16Serializer.Append(OS, value.VipLevel);
        StringSerializer.Append(OS, value.GuildName);
        StringSerializer.Append(OS, value.PlayerDesc);
        Int32Serializer.Append(OS, value.Avartar);
        Int8Serializer.Append(OS, value.EquipUpgradeLevel);
        Int8Serializer.Append(OS, value.EquipedBadget);
        BattleHeroInfoSerializer.Append(OS, value.HeroInfo);
        BaseFormationSerializer.Append(OS, value.FormationList);
        Int32Serializer.Append(OS, value.RankList);
    }
    public static void Append(ViOStream OS, List<OtherDetailProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (OtherDetailProperty v in list)
            Append(OS, v);
    }

    public static void Read(ViIStream IS, out OtherDetailProperty value)
    {
        Int64Serializer.Read(IS, out value.PlayerID);
        StringSerializer.Read(IS, out value.Name);
        Int32Serializer.Read(IS, out value.Level);
        Int16Serializer.Read(IS, out value.VipLevel);
        StringSerializer.Read(IS, out value.GuildName);
        StringSerializer.Read(IS, out value.PlayerDesc);
        Int32Serializer.Read(IS, out value.Avartar);
        Int8Serializer.Read(IS, out value.EquipUpgradeLevel);
        Int8Serializer.Read(IS, out value.EquipedBadget);
        BattleHeroInfoSerializer.Read(IS, out value.HeroInfo);
        BaseFormationSerializer.Read(IS, out value.FormationList);
        Int32Serializer.Read(IS, out value.RankList);
    }
    public static void Read(ViIStream IS, out List<OtherDetailProperty> list)
    {
        int count;
        IS.Read(out count);
        // Negative counts and counts above RemainLength give an empty list, and nothing after the
        // count is read.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<OtherDetailProperty>();
            return;
        }
        list = new List<OtherDetailProperty>(count);
        for (int i = 0; i < count; i++)
        {
            OtherDetailProperty v;
            Read(IS, out v);
            list.Add(v);
        }
    }

    public static bool Read(ViStringIStream IS, out OtherDetailProperty value)
    {
        // Each check returns at the first failing field. For example, a failure in the nested
        // FormationList read leaves RankList at 0 and returns false.
        value = default(OtherDetailProperty);
        if (!Int64Serializer.Read(IS, out value.PlayerID)) return false;
        if (!StringSerializer.Read(IS, out value.Name)) return false;
        if (!Int32Serializer.Read(IS, out value.Level)) return false;
        if (!Int16Serializer.Read(IS, out value.VipLevel)) return false;
        if (!StringSerializer.Read(IS, out value.GuildName)) return false;
        if (!StringSerializer.Read(IS, out value.PlayerDesc)) return false;
        if (!Int32Serializer.Read(IS, out value.Avartar)) return false;
        if (!Int8Serializer.Read(IS, out value.EquipUpgradeLevel)) return false;
        if (!Int8Serializer.Read(IS, out value.EquipedBadget)) return false;
        if (!BattleHeroInfoSerializer.Read(IS, out value.HeroInfo)) return false;
        if (!BaseFormationSerializer.Read(IS, out value.FormationList)) return false;
        if (!Int32Serializer.Read(IS, out value.RankList)) return false;
        return true;
    }
    public static bool Read(ViStringIStream IS, out List<OtherDetailProperty> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count)) return false;
        // An unreadable or negative count returns false with list null; a bad record returns false
        // with the earlier records kept.
        if (count < 0) return false;
        list = new List<OtherDetailProperty>();
        for (int i = 0; i < count; i++)
        {
            OtherDetailProperty v;
            if (!Read(IS, out v)) return false;
            list.Add(v);
        }
        return true;
    }
}
