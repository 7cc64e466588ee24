/*
 * Describes an occupation: its type, weapon resource, player config, star-up piece counts, three
 * artifact values and a ten-slot spell list in which each spell has a level requirement.
 * StarUpRequirements supplies the eight per-star counts.
 */
using System;
// 专项职业.
public class OccupationStruct : ViSealedData
{
    public const UInt32 MAX_SPELL_NUM = 10;
    public ViEnum32<OccupationType> m_occupationType;
    public ViForeignKey32<ResourceStruct> m_weapon = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ItemStruct> LevelUpReqSegments;  //天命升级

    public StarUpRequirements ReqSegmentsQuatity = new StarUpRequirements();//升星所需求的碎片数

    public ViForeignKey32<PlayerConfigStruct> m_PlayerConfig = new ViForeignKey32<PlayerConfigStruct>();
    public int m_iReserve2;
    public int m_iReserve3;
    public string m_Reserve1;
    /// <summary>
    /// Three artifact values, held as plain ints rather than keys.
    /// </summary>
    public ViStaticArray<int> ArtiFact = new ViStaticArray<int>(3);

    public class SpellItemNode
    {
        public ViForeignKey32<SpellStruct3> SpellId;
        public int NeedLevel;
    }

    public class Spells
    {
        public ViStaticArray<SpellItemNode> SpellItemNodes = new ViStaticArray<SpellItemNode>(MAX_SPELL_NUM);            //魔法列表，1~10级
    }

    public Spells SpellConfig = new Spells();
}
