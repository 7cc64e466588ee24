/*
 * Window controller whose AddReference takes the UIChangePlayerIconComp on the root's Container
 * child, exposes it through Comp and registers it as a sub panel.
 */
using UnityEngine;

public class UIChangePlayerIconWnd : ViewController
{
    private UIChangePlayerIconComp _comp;
    public UIChangePlayerIconComp Comp
    {
        get { return _comp; }
    }

    public UIChangePlayerIconWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Container").GetComponent<UIChangePlayerIconComp>();
        this.AddSubPanel(_comp);
    }
}
