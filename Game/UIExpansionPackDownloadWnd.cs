/*
 * Attaches an ExpansionPackDownloadComponent sub-panel: AddReference takes the component on the
 * Anchors child, adds one if it is missing, and registers it with AddSubPanel; Comp returns it.
 */
using UnityEngine;

public class UIExpansionPackDownloadWnd : ViewController
{
    private ExpansionPackDownloadComponent _comp;

    public UIExpansionPackDownloadWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public ExpansionPackDownloadComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ExpansionPackDownloadComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ExpansionPackDownloadComponent>();
        }
        AddSubPanel(_comp);
    }
}
