using UnityEngine;

/// <summary>
/// UICommon's index and count constants, and the item info display that an icon's click callback
/// opens.
/// </summary>
public partial class UICommon
{
    /// 数组下标和计数用的常量
    public const int FIRST_INDEX = 0;
    public const int ONE = 1;
    public const int TWO = 2;
    public const int INT_NEGATIVE_1 = -1;

    /// <summary>
    /// Where an item info request comes from. The panel is the same for every source.
    /// </summary>
    public enum ItemSource
    {
        CONSUME,    // 消耗道具(使用道具界面)
    }

    /// <summary>
    /// Whether clicking an icon made by UIItemTempleteFactory plays the button click sound.
    /// </summary>
    public enum PlaySoundType
    {
        Click,
        NoEffect,
    }

    /// 显示道具信息
    /// <param name="id">道具ID</param>
    /// <param name="trans">参照点, 可为空</param>
    /// <param name="source">来源</param>
    public static void DisplayItemInfo(int id, Transform trans, ItemSource source)
    {
        // The item setter never places the panel by trans, so a null reference point is fine here.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.Comp.SetItemData(id, 0, trans);
    }
}
