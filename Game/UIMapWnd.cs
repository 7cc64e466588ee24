/*
 * Window controller for the map. AddReference finds the UIMapComponent under Anchors, adding one
 * when the prefab lacks it, and registers it as a sub-panel.
 */
using UnityEngine;

public class UIMapWnd : ViewController
{
    private UIMapComponent _comp;

    public UIMapComponent Comp { get { return _comp; } }

    public UIMapWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMapComponent>();
        // Adding the component at runtime lets a prefab without it still open.
        if(_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMapComponent>();
        }
        AddSubPanel(_comp);
    }
}
