/*
 * A controller for the combine window. AddReference takes the UICombineItemComponent on the root's
 * "Anchors" child, adding one if absent, and registers it as a sub panel exposed through Comp.
 */
using UnityEngine;
public class UICombineItemWnd : ViewController
{
    private UICombineItemComponent _comp;
    public UICombineItemWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UICombineItemComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICombineItemComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICombineItemComponent>();
        }
        AddSubPanel(_comp);
    }
}
