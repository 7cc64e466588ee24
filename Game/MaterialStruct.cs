/*
 * Lists up to four required items with counts; GameUnitRankStruct.Material refers to rows of this
 * table.
 */
using System;
public class MaterialStruct : ViSealedData
{
    public class FuncNode
    {
        public ViForeignKey32<ItemStruct> ReqJewlry;
        public int ReqJewlryCount;
    }
    public const UInt32 MERTERIAL_MAX = 4;
    public ViStaticArray<FuncNode> Materials = new ViStaticArray<FuncNode>(MERTERIAL_MAX);//突破所需的物品
}
