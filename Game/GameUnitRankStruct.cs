/*
 * Describes one rank step: its colour, gold cost, material set, level requirement and up to five
 * attribute bonuses, which GetAttr turns into an AttributeList.
 */
using System;
// 突破.
public class GameUnitRankStruct : ViSealedData
{
    public class AttributeNode
    {
        public ViEnum32<PropertyIndex> Idx;
        public int Num;
    }
    public const UInt32 RANK_ADD_MAX2 = 5;
    public int Rank;
    public ViForeignKey32<ColorStruct> Color;
    public int JinbiCost;
    public ViForeignKey32<MaterialStruct> Material;
    public int NeedLevel;
    public ViStaticArray<AttributeNode> Attributes = new ViStaticArray<AttributeNode>(RANK_ADD_MAX2);

    public AttributeList GetAttr()
    {
        AttributeList Attrs = new AttributeList();
        // Every slot, filled or not, is passed to Set with its Idx converted to PropertyIndex.
        for (int i = 0; i < Attributes.Length; ++i)
        {
            Attrs.Set((PropertyIndex)Attributes[i].Idx.Value, Attributes[i].Num);
        }

        return Attrs;
    }
}
