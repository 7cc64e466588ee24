/*
 * Window controller that, in AddReference, binds an empty sub-panel component on the root's
 * Anchors child, reusing an attached one or adding it, and registers it as a sub-panel. Closing
 * also resets the shared activity data's current tab.
 */
using UnityEngine;

public class UIBeastListCpt : BaseSubPanelComp
{
}
public class UIBeastListWnd : ViewController
{
    private UIBeastListCpt _comp;

    public UIBeastListWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
    public UIBeastListCpt Comp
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

    public override void Close()
    {
        // Runs before base.Close, so the shared CurTab is already tabOne by the time the base
        // close logic runs.
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
        base.Close();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBeastListCpt>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBeastListCpt>();
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
