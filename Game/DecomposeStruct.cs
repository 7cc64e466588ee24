/// <summary>
/// Sealed data record for decomposing an item: a ten-slot array of ItemStruct references with
/// counts, two integer amounts and eight reserve integers.
/// </summary>
public class DecomposeStruct : ViSealedData
{
    /// <summary>
    /// Slot count passed to the DecomposeItems array when each record is built.
    /// </summary>
    static readonly uint DECOMPOSE_ITEM_MAX = 10;

    public DecomposeItemsStruct DecomposeItemData = new DecomposeItemsStruct();

    public class DecomposeItemsStruct
    {
        public ViStaticArray<DecomposeItemNode> DecomposeItems 
            = new ViStaticArray<DecomposeItemNode>(DECOMPOSE_ITEM_MAX);
    }

    public struct DecomposeItemNode
    {
        /// <summary>
        /// Foreign key to an ItemStruct record; ItemCount is the quantity for that entry.
        /// </summary>
        public ViForeignKey32<ItemStruct> ItemTemplateID;
        public int ItemCount;
    }
    public int Reserv1;
    public int Reserv2;
    public int Reserv3;
    public int Reserv4;
    public int Reserv5;
    public int Reserv6;
    public int Reserv7;
    public int Reserv8;

    public int DecomposeShengshui;
    public int DecomposeJinbi;

}
