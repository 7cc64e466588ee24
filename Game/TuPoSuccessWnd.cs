/*
 * Window controller for the breakthrough-success screen. AddReference finds or adds the
 * TuPoSuccessCpt on the "Anchors" child and registers it as a sub-panel, and Comp exposes it so
 * callers can pass SetData.
 */
using UnityEngine;

public class TuPoSuccessWnd : ViewController
{
    private TuPoSuccessCpt _comp;
    
    public TuPoSuccessWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public TuPoSuccessCpt Comp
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
        // Resets the activity tab to the first tab before the base close runs.
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
        base.Close();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        // Reuses a component already on "Anchors" and adds one only if none is there, so the
        // window has exactly one panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<TuPoSuccessCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<TuPoSuccessCpt>();
        }
        AddSubPanel(_comp);

    }
    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
