using System.Collections.Generic;

/// <summary>
/// Read-only view of the local player's blessing level and of the GodBlessing table rows.
/// </summary>
public class UIGodBlessData
{
    public int Level
    {
        get{
            return Player.LocalPlayer.Property.HeroBlessLevel.Value;
        }
    }

    public bool IsMax
    {
        get{
            // True when the table has no row for the next level (rows are keyed one above the level);
            // the value is read live from the player property on every access.
            return !ViSealedXMLHashDB<GodBlessingData, GodBlessingDataCollect>.HasData(Level + 1 + 1);
        }
    }

    public int FightNum{
        get {
            //up to now,it is a constant number
            return 1000;
        }
    }

    public Dictionary<PropertyIndex, int> GetTotalAttributeNum(int level)
    {
        // Table rows are keyed one above the level, so level 0 reads row 1. A missing row yields
        // all five keys with value 0, so callers never need to check for absent keys.
        level += 1;
        GodBlessingData data = null;
        Dictionary<PropertyIndex, int> dict = new Dictionary<PropertyIndex, int>();
        if (ViSealedXMLHashDB<GodBlessingData, GodBlessingDataCollect>.HasData(level))
        {
            data = ViSealedXMLHashDB<GodBlessingData, GodBlessingDataCollect>.GetData(level);
            dict.Add(PropertyIndex.MaxHP, data.Life);
            dict.Add(PropertyIndex.PhyAttack, data.PhysicAttack);
            dict.Add(PropertyIndex.MagAttack, data.MagicAttack);
            dict.Add(PropertyIndex.PhyDefence, data.PhysicDef);
            dict.Add(PropertyIndex.MagDefence, data.MagicDef);
        }
        else
        {
            dict.Add(PropertyIndex.MaxHP, 0);
            dict.Add(PropertyIndex.PhyAttack, 0);
            dict.Add(PropertyIndex.MagAttack, 0);
            dict.Add(PropertyIndex.PhyDefence, 0);
            dict.Add(PropertyIndex.MagDefence, 0);
        }
        return dict;
    }

    public GodBlessingData GetGodBlessData(int level)
    {
        // Uses the same +1 key shift as GetTotalAttributeNum; returns null when no row exists.
        level += 1;
        if (ViSealedXMLHashDB<GodBlessingData, GodBlessingDataCollect>.HasData(level))
        {
            return ViSealedXMLHashDB<GodBlessingData, GodBlessingDataCollect>.GetData(level);
        }
        return null;
    }
}
