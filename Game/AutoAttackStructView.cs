/*
 * Configures automatic attacks: preferred and maximum distance, one base spell with its
 * probability, and up to ten special spells of the same shape.
 */
using System;
public class AutoAttackStructView : ViSealedData
{
    public class SpellUse
    {
        public ViForeignKey32<SpellStruct3> BaseSpell;
        public int BasePrbability;
    }

    /// <summary>
    /// Sets the SpecialSpells length to ten.
    /// </summary>
    private static readonly UInt32 MAX_SPELL_COUNT = 10;

    public int MaxDistance;
    public int BestDistance;
    public int Reserve1;
    public int Reserve2;
    public int Reserve3;
    public int Reserve4;
    public int Reserve5;
    public SpellUse BaseSpell = new SpellUse();
    public ViStaticArray<SpellUse> SpecialSpells = new ViStaticArray<SpellUse>(MAX_SPELL_COUNT);
}
