/*
 * Window controller for the decompose panel. AddReference takes the UIResolveShowCpt on the
 * Anchors child of the window root, adding one if none exists. It registers that component as a
 * sub panel and exposes it through Comp.
 */
using UnityEngine;

public class UIResolveShowWnd : ViewController
{
    UIResolveShowCpt _comp;

    public UIResolveShowCpt Comp
    {
        get
        {
            return _comp;
        }
    }


    public UIResolveShowWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {

        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIResolveShowCpt>();
        if (_comp == null)
        {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIResolveShowCpt>();
        }

        AddSubPanel(_comp);
    }
}
