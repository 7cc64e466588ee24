/*
 * Pairs a window controller with an empty sub-panel component on the window root's Anchors child.
 * Open, Back and PopChild only defer to the base class, and AddReference must run before Comp or
 * SetActive are used, since both read _comp.
 */
using UnityEngine;

public class UIBeastInfoCpt : BaseSubPanelComp
{

}

public class UIBeastInfoWnd : ViewController
{
    private UIBeastInfoCpt _comp;



    public UIBeastInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
    public UIBeastInfoCpt Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBeastInfoCpt>();
        // Reuses a component already attached to Anchors and adds one only when none is found, so
        // the prefab never ends up with a second copy.
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBeastInfoCpt>();
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
