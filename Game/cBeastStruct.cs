/*
 * Holds star-up settings for heroes and beasts, the beast table row, and per-star fate bonuses.
 * BeastStruct keeps base and growth values for five stats side by side; GetBaseAttr and
 * GetGrownAttr each copy one of these sets into a new AttributeList under the same five
 * PropertyIndex keys, so callers get two lists with matching keys. FateBeastBasic ties a beast to
 * one property and six per-star add values.
 */
using System;
//星级提升配置
public class StarUpStruct : ViSealedData
{
    public int HeroNeed;
    public int HeroRecoverChipNum;
    public int HeroStarUpPromotion;
    public int BeastNeed;
    public int BeastRecoverChipNum;
    public int BeastStarUpPromotion;
    public int FateStarRatio;//天命对英雄升一次星增加的免费升星次数

}

//星宿（神兽）
public class BeastStruct : ViSealedData
{
    private static readonly UInt32 ATTR_ADD_MAX = 5;

    public int NameID;
    public int NoteID;
    /// <summary>
    /// Key of the item used as this beast's chip.
    /// </summary>
    public ViForeignKey32<ItemStruct> Chip;
    public string IconName;
    public string PrefabName;
    public int Scale;
    public int EffectScale;
    public int InitStar;
    public string Angle;//图片拉伸
    public string SourceMaterial;
    public string Icon;
    /// <summary>
    /// HERO表中的某ID， 配置客户端的属性计算中的属性标识。
    /// </summary>
    public int AttributeID;
    /// <summary>
    /// 达人开始的属性
    /// </summary>
    public int iHPMax;
    public int iHPMaxGrowth;
    public int iPhyAttack;
    public int iPhyAttackGrowth;
    public int iPhyDefence;
    public int iPhyDefenceGrowth;
    public int iMagAttack;
    public int iMagAttackGrowth;
    public int iMagDefence;
    public int iMagDefenceGrowth;

    
    public int TeamSkillID;//默认的队伍技能ID
    public int Ranking;
    public int StoryTextID;
    public int IntroTextID;
    public int Rank;//品质，1，白，2绿，3蓝，4紫，5橙
    public int HeroID;

    public string WideCardName;
    public string BeastCard;
    public string YuanHua;
    public string ModelXY; // 此神兽在主界面的另一个位置（当前活动等待选择界面的右下侧）

    /// <summary>
    /// Builds a new list on each call; only MaxHP, PhyAttack, PhyDefence, MagAttack and MagDefence
    /// are set.
    /// </summary>
    public AttributeList GetBaseAttr()
    {
        AttributeList Attrs = new AttributeList();
        Attrs.Set(PropertyIndex.MaxHP, iHPMax);
        Attrs.Set(PropertyIndex.PhyAttack, iPhyAttack);
        Attrs.Set(PropertyIndex.PhyDefence, iPhyDefence);
        Attrs.Set(PropertyIndex.MagAttack, iMagAttack);
        Attrs.Set(PropertyIndex.MagDefence, iMagDefence);
        return Attrs;
    }

    /// <summary>
    /// Uses the same keys as GetBaseAttr, filled from the Growth fields.
    /// </summary>
    public AttributeList GetGrownAttr()
    {
        AttributeList Attrs = new AttributeList();
        Attrs.Set(PropertyIndex.MaxHP, iHPMaxGrowth);
        Attrs.Set(PropertyIndex.PhyAttack, iPhyAttackGrowth);
        Attrs.Set(PropertyIndex.PhyDefence, iPhyDefenceGrowth);
        Attrs.Set(PropertyIndex.MagAttack, iMagAttackGrowth);
        Attrs.Set(PropertyIndex.MagDefence, iMagDefenceGrowth);
        return Attrs;
    }
}
public class FateBeastBasic
{
    public const UInt32 STAR_MAX = 6;
    public ViForeignKey32<BeastStruct> Beast;

    public int Note1;
    public int Note2;

    public ViEnum32<PropertyIndex> Idx;
    /// <summary>
    /// Six values, one for each of the STAR_MAX star levels, all for the single property Idx.
    /// </summary>
    public ViStaticArray<int> AddValue = new ViStaticArray<int>(STAR_MAX);
}
