/*
 * Defines the artifact table row and its parts: base attributes with five growth values,
 * star-upgrade costs in gold, items and other artifacts, compose and decompose lists, and a
 * ten-entry list of magic infos. ArtiFactStruct fixes each array length with private constants, so
 * each row has the same number of slots.
 */
using System;

public class BasicAttribute
{
    private static readonly UInt32 LEVEL_MAX = 5;
    public int PropertyID;
    public int PropertyValue;
    public ViStaticArray<int> GrowthValue = new ViStaticArray<int>(LEVEL_MAX);//装备升级时候提升的属性值，1 到5星

}


public class ItemNode
{
    public ViForeignKey32<ItemStruct> Item;
    public int NeedCount;
}

public class ArtiFactNode
{
    /// <summary>
    /// Same shape as ItemNode but keyed to ArtiFactStruct, so an upgrade step can require other
    /// artifacts.
    /// </summary>
    public ViForeignKey32<ArtiFactStruct> Item;
    public int NeedCount;
}


public class UpgradeStarConsume
{
    private static readonly UInt32 ITEM_MAX = 3;
    /// <summary>
    /// One artifact slot per upgrade step, against three item slots.
    /// </summary>
    private static readonly UInt32 ARTIFACT_MAX = 1;
    public int UpgradeNeedGold;
    public ViStaticArray<ItemNode> ConsumeItems = new ViStaticArray<ItemNode>(ITEM_MAX);//升级材料，依次为，翡翠，强化碎片
    public ViStaticArray<ArtiFactNode> ConsumeArtiFacts = new ViStaticArray<ArtiFactNode>(ARTIFACT_MAX);
}

public class DecomposeNode
{
    public ViEnum32<DecomposeType> DecomposeType; //分解现在显示的种类
    public ViForeignKey32<ItemStruct> DecomposeItem;
    public int ExperienceCoef;//可分解得到覆盖对应类型物品的系数
    public int GoldCoef;//金币系数
}

public class ArtiFactStruct : ViSealedData
{
       /// <summary>
       /// Array sizes for the four lists below: 4 attributes, 4 upgrade steps, 6 compose items, 3
       /// decompose entries.
       /// </summary>
       private static readonly UInt32 ATTR_MAX = 4;
       private static readonly UInt32 CONSUME_MAX = 4;
       private static readonly UInt32 COMPOSE_MAX = 6;
       private static readonly UInt32 DECOMPOSE_MAX = 3;
   
       public ViEnum32<ArtiFactColorType> Color;
       public string Icon;
       public ViForeignKey32<ItemStruct> Piece;//碎片，其它地方也有使用。
       public int StrengthProvideExp;
       public ViEnum32<ArtiFactType> ArtiFactType;
       /// <summary>
       /// 装上的强化模式匹配
       /// </summary>
       public int EquipMaxLevel;
       public int EquipRankValue;
       public int StrengthGoldCoef;

       public ViStaticArray<BasicAttribute> BasicAttribute = new ViStaticArray<BasicAttribute>(ATTR_MAX);
       /// <summary>
       /// One UpgradeStarConsume per upgrade step, each with gold, three item slots and one
       /// artifact slot.
       /// </summary>
       public ViStaticArray<UpgradeStarConsume> UpgradeStarConsume = new ViStaticArray<UpgradeStarConsume>(CONSUME_MAX);
       public ViStaticArray<ItemNode> ComposeItemList = new ViStaticArray<ItemNode>(COMPOSE_MAX);//合成物品数量
       public ViStaticArray<DecomposeNode> DecomposeItemList = new ViStaticArray<DecomposeNode>(DECOMPOSE_MAX);
}

/// <summary>
/// One hint entry with its star value, experience and gold cost, and a property bonus.
/// </summary>
public class ArtiFactMagicInfo
{
    public string MagicMessage;
    public int MagicStarValue;
    public int MagicNeedExp;
    public int MagicNeedGold;
    public int PropertyID;
    public int PropertyValue;
}


public class ArtiFactMagicNode
{
    private static readonly UInt32 NODE_MAX = 10;
    public ViStaticArray<ArtiFactMagicInfo> ArtiFactMagicNodes = new ViStaticArray<ArtiFactMagicInfo>(NODE_MAX);//最多10个提示
}
