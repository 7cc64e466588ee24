/*
 * Window controller for the resonance panel. AddReference finds the component on the "Anchors"
 * child, adds one there if it is missing, and registers it with AddSubPanel; Comp exposes it.
 */
using UnityEngine;


public class UIPlateGongMingWnd : ViewController
{
    private UIPlateGongMingComponent _comp;

    public UIPlateGongMingWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIPlateGongMingComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlateGongMingComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlateGongMingComponent>();
        }
        AddSubPanel(_comp);
    }
}
