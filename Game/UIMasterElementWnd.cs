/*
 * Window controller whose AddReference binds a UIMasterElementComponent on the root's "Anchors"
 * child, adding one when absent, and registers it as a sub-panel.
 */
using UnityEngine;

public class UIMasterElementWnd : ViewController
{
    UIMasterElementComponent _comp;
    public UIMasterElementWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    public UIMasterElementComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // An existing component is reused; otherwise one is added below, so Comp is set after
        // AddReference.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMasterElementComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMasterElementComponent>();
        }
        AddSubPanel(_comp);
    }
}
