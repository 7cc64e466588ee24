/*
 * Window controller whose AddReference binds a UIMasterShowComponent on the root's "Anchors"
 * child, adding one when absent, and registers it as a sub-panel.
 */
using UnityEngine;
public class UIMasterShowWnd : ViewController
{
    UIMasterShowComponent _comp;
    public UIMasterShowWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    public UIMasterShowComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // An existing component is reused; otherwise one is added below, so Comp is set after
        // AddReference.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMasterShowComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMasterShowComponent>();
        }
        AddSubPanel(_comp);
    }
}
