/*
 * Window controller for the rank board screen. AddReference finds the UISkyRankComponent on the
 * "Anchors" child, adds one if absent and registers it as a sub panel, and Comp exposes it so
 * OpenSkyRankWnd can call Init.
 */
using UnityEngine;

public class UISkyRankWnd : ViewController
{
    private UISkyRankComponent _comp;

    public UISkyRankWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UISkyRankComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyRankComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkyRankComponent>();
        }
        AddSubPanel(_comp);
    }
}
