/*
 * Window controller for recharge. AddReference reuses or adds UIRechargeComponent on the root's
 * Anchors child and registers it as a subpanel.
 */
using UnityEngine;

/// <summary>
/// 充值窗口(WND_Recharge): 由主界面/VIP窗口/顶部标题栏切换打开, 承载UIRechargeComponent
/// </summary>
public class UIRechargeWnd : ViewController
{
    private UIRechargeComponent _comp;

    public UIRechargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public UIRechargeComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        // Anchors上已有组件时复用, 否则添加
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRechargeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRechargeComponent>();
        }
        AddSubPanel(_comp);
    }
}
