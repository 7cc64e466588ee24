/*
 * Controller for the sell-item window. AddReference reuses or attaches a UISellItemConponent on
 * the "Anchors" child and registers it as a sub-panel. SetData passes the item id on, and does
 * nothing until AddReference has set _comp.
 */
using UnityEngine;

public class UISellItemWnd : ViewController
{
    UISellItemConponent _comp = null;

    public UISellItemWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UISellItemConponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISellItemConponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISellItemConponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(int id)
    {
        if (_comp != null)
        {
            _comp.SetData(id);
        }
    }
}
