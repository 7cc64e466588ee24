/*
 * Window controller for the seven-versus-seven screen. AddReference finds the
 * UISevenVSSevenComponent on the "Anchors" child, adds one if absent and registers it as a sub
 * panel, and Comp exposes it for the MatchSuccess call.
 */
using UnityEngine;

public class UISevenVSSevenWnd : ViewController
{                  
    private UISevenVSSevenComponent _comp;

    public UISevenVSSevenWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UISevenVSSevenComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISevenVSSevenComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISevenVSSevenComponent>();
        }
        AddSubPanel(_comp);
    }

}
