/*
 * Window controller whose AddReference finds the UIBeastListComp on the window root object and
 * registers it as a sub-panel. Open and Close only defer to the base.
 */
using UnityEngine;

public class UINewBeastListWnd : ViewController {

    private UIBeastListComp _comp;

    public UINewBeastListWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
        
    }

    public UIBeastListComp Comp
    {
        get { return _comp; }
    }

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
        _comp = WndRootGameobject.transform.GetComponent<UIBeastListComp>();
        AddSubPanel(_comp);
    }
}
