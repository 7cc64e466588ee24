/// <summary>
/// BeastCtrler
/// </summary>
public class UIBeastData
{

}

/// <summary>
/// º◊ ﬁœÍœ∏
/// </summary>
public class BeastComInfo
{
}

/// <summary>
/// Beast ExpItems
/// </summary>
public class BeastExpItem
{
    /// <summary>
    /// Wraps an experience item and reads the player's held count live.
    /// </summary>
    private ItemStruct _item;
    public BeastExpItem(ItemStruct item)
    {
        _item = item;
    }

    /// <summary>
    /// √ø∏ˆExpItem
    /// </summary>
    public ItemStruct Item
    {
        get
        {
            return _item;
        }
    }
    /// <summary>
    /// ”Œœ∑ƒ⁄ÕÊº“µƒExpItemsµƒ∏ˆ ˝
    /// </summary>
    public int Num
    {
        get
        {
            int itemNum = 0;
            if (Item != null)
            {
                // Returns 0 when there is no item.
                itemNum = Player.LocalPlayer.GetItemCount(Item.ID);
            }
            return itemNum;
        }
    }
    /// <summary>
    /// Sort comparison that puts items with a count of 0 after held ones. Pairs in the same group
    /// return 0, and the order within each group is not stable.
    /// </summary>
    public static int Compare(BeastExpItem left, BeastExpItem right)
    {
        if (left.Num == 0 && right.Num != 0)
        {
            return 1;
        }
        if (left.Num != 0 && right.Num == 0)
        {
            return -1;
        }
        return 0;
    }
}
