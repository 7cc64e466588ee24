/*
 * Window controller for the rank view. AddReference finds or adds UIRankComponent on the window
 * root's Anchors child and registers it as a subpanel, and Comp returns it afterwards; it is null
 * before that.
 */
using UnityEngine;

/// <summary>
/// 排行榜窗口: 承载UIRankComponent
/// </summary>
public class UIRankWnd : ViewController
{
    private UIRankComponent _comp;

    public UIRankWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRankComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        // Anchors上已有组件时复用, 否则添加
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRankComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRankComponent>();
        }
        AddSubPanel(_comp);
    }
}
