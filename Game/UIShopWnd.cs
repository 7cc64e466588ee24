/*
 * Window controller for the shop. On AddReference it attaches the UIShopComponent found or created
 * on the "Anchors" child as a sub-panel. It also decides whether a shop type may be opened: each
 * type is mapped to a gating function, and the tip text comes from a text id for that type.
 */
using UnityEngine;

public class UIShopWnd : ViewController
{
    private UIShopComponent _comp;

    public UIShopWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIShopComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // The component is reused if the prefab already has one; otherwise it is added at runtime.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIShopComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIShopComponent>();
        }
		AddSubPanel(_comp);  

    }

    /// <summary>
    /// Types that map to OpenFunctionType.None are always open. Otherwise the function's open state
    /// decides. When tip is true, a closed shop also brings up the touch-notice window with that
    /// shop's message before false is returned.
    /// </summary>
    public bool CheckShopTypeOpen(ShopType type, bool tip = true)
    {
        OpenFunctionType openFunctionType = GetOpenFunctionTypeByShopType(type);
        if (openFunctionType != OpenFunctionType.None && !ReHeroHelper.CheckOpenFunctionState(openFunctionType, false))
        {
            if (tip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetActiveSystemTips(type));
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only four shop types are gated; every other type returns None.
    /// </summary>
    public OpenFunctionType GetOpenFunctionTypeByShopType(ShopType type)
    {
        switch (type)
        {
            case ShopType.Type_DaQian:
                return OpenFunctionType.Arena;
            case ShopType.Type_TowerCoin:
                return OpenFunctionType.Ladder;
            case ShopType.Type_ExpeditionCoin:
                return OpenFunctionType.Expedition;
            case ShopType.Type_SoulStone:
                return OpenFunctionType.ChouKa;
            default:
                return OpenFunctionType.None;
        }
    }

    private string GetActiveSystemTips(ShopType type)
    {
        // This fixed text is returned for any type without its own text id.
        string content = "系统未开启";
        switch (type)
        {
            case ShopType.Type_DaQian:
                {
                    content = UICommon.GetTextName(544);
                }
                break;
            case ShopType.Type_TowerCoin:
                {
                    content = UICommon.GetTextName(545);
                }
                break;
            case ShopType.Type_ExpeditionCoin:
                {
                    content = UICommon.GetTextName(546);
                }
                break;
            case ShopType.Type_SoulStone:
                {
                    content = UICommon.GetTextName(543);
                }
                break;
        }
        return content;
    }
}
