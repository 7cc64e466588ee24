/// <summary>
/// Sealed data record for equipment enhancement: Request holds, for each of ENHANCE_MAX slots, a
/// NeedJinbi amount and up to three item-and-quantity requirements, and EquipEffect holds one
/// integer per slot.
/// </summary>
public class EquipEnhanceConfig : ViSealedData
{
    /// <summary>
    /// Length given to NeedItemNums, EnhanceNeedJinbi and EnhanceEffect, so each of those arrays
    /// has 100 slots.
    /// </summary>
    static readonly uint ENHANCE_MAX = 100;

    public RequestRes Request = new RequestRes();

    public int Reserv1;
    public int Reserv2;
    public int Reserv3;
    public int Reserv4;
    public int Reserv5;
    public int Reserv6;
    public int Reserv7;
    public int Reserv8;
    public int Reserv9;
    public Effect EquipEffect = new Effect();
    public class RequestRes
    {
        public ViStaticArray<NeedItmeNode> NeedItemNums = new ViStaticArray<NeedItmeNode>(ENHANCE_MAX); 
    }
    public class NeedJinbi
    {
        public ViStaticArray<int> EnhanceNeedJinbi = new ViStaticArray<int>(ENHANCE_MAX);
    }
    public class Effect
    {
        public ViStaticArray<int> EnhanceEffect = new ViStaticArray<int>(ENHANCE_MAX);
    }
    /// <summary>
    /// One requirement entry: a NeedJinbi amount and three ItemStruct foreign keys, each followed
    /// by its NeedNum count.
    /// </summary>
    public struct NeedItmeNode
    {
        public int NeedJinbi;
        public ViForeignKey32<ItemStruct> NeedItem1;
        public int NeedNum1;
        public ViForeignKey32<ItemStruct> NeedItem2;
        public int NeedNum2;
        public ViForeignKey32<ItemStruct> NeedItem3;
        public int NeedNum3;
    }
}
