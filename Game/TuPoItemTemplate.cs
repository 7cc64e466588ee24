/*
 * One required-material cell. SetItemData records the item id and reads the owned count, and
 * UpdateItemData later re-reads the row and the count by that id. Both write the owned/needed
 * label, the name, the icon and the rank frame. SetNeedNum should run first, since the label reads
 * NeedNum at the moment it is written. Clicking opens the item source window for this item.
 */
using UnityEngine;

public class TuPoItemTemplate : MonoBehaviour
{
    public delegate void DeleShowItemInfo(bool isPress, int itemTemplate, Transform trans);
    public DeleShowItemInfo ShowItemInfo;

    public UISprite Icon;
    public UISprite Rank;
    public UILabel NumLbl;
    public UILabel NameLbl;

    private int mCurNum;
    private int mNeedNum;
    private int mID;

    public int CurNum
    {
        get { return mCurNum; }
        set { mCurNum = value; } 
    }

    public int NeedNum
    {
        get { return mNeedNum;  }
        set { mNeedNum = value; }
    }

    public int ItemID
    {
        get { return mID; }
        set { mID = value; }
    }

    public void SetNeedNum(int num)
    {
        NeedNum = num;
    }

    public void SetItemData(ItemStruct itemStruct)
    {
        mID      = itemStruct.ID;

        mCurNum  = Player.LocalPlayer.GetItemCount(itemStruct.ID);
        // Owned and needed counts each get their own color tag, in owned/needed order.
        NumLbl.text = string.Format("[00ffff]{0}[-]/[f3e088]{1}[-]", mCurNum.ToString(), NeedNum.ToString());
        NameLbl.text = UICommon.GetTextName(itemStruct.NameLocalID);
        // With none owned, the icon uses the gray atlas and the frame uses rank 0's sprite.
        Icon.atlas = mCurNum > 0 ? AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item) : AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item);
        Icon.spriteName = itemStruct.m_Icon;
        Rank.spriteName = mCurNum > 0 ? GetSpriteNameByRank(itemStruct.m_Rank) : GetSpriteNameByRank(0);
    }

    public void UpdateItemData()
    {
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(mID);
        mCurNum = Player.LocalPlayer.GetItemCount(mID);
        NumLbl.text = string.Format("[00ffff]{0}[-]/[f3e088]{1}[-]", mCurNum.ToString(), NeedNum.ToString());
        NameLbl.text = UICommon.GetTextName(itemStruct.NameLocalID);
        Icon.atlas = mCurNum > 0 ? AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item) : AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item);
        Icon.spriteName = itemStruct.m_Icon;
        Rank.spriteName = mCurNum > 0 ? GetSpriteNameByRank(itemStruct.m_Rank) : GetSpriteNameByRank(0);
    }

    /// <summary>
    /// NGUI calls this on click; the source window is activated first, then given the item row.
    /// </summary>
    private void OnClick()
    {
        ItemStruct item = ViSealedDB<ItemStruct>.Data(mID);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item, null);
    }

    /// <summary>
    /// Ranks 0 to 7 each have their own frame sprite; any other value falls back to rank 1's
    /// sprite.
    /// </summary>
    private string GetSpriteNameByRank(int rank)
    {
        switch(rank)
        {
            case 0: return "Hui";
            case 1: return "Bai";
            case 2: return "Lv";
            case 3: return "Lan";
            case 4: return "Zi";
            case 5: return "Cheng";
            case 6: return "Hong";
            case 7: return "Jin";
            default: return "Bai";
        }
    }
}
