/*
 * Attaches a UIExpansionPackComp sub-panel: AddReference gets or adds the component on Anchors and
 * registers it as a sub-panel, which Comp then exposes.
 */
using UnityEngine;

public class UIExpansionPackWnd : ViewController
{
    private UIExpansionPackComp _comp;

    public UIExpansionPackWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIExpansionPackComp Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIExpansionPackComp>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExpansionPackComp>();
        }
        AddSubPanel(_comp);
    }
}
