/*
 * Window controller for the tower ready screen. It gets the UILadderReadyComponent on the
 * "Anchors" child, adding one if absent, and registers it as a sub-panel.
 */
using UnityEngine;

public class UILadderReadyWnd : ViewController
{
    UILadderReadyComponent _comp;
    public UILadderReadyComponent Comp { get { return _comp; } }

    public UILadderReadyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // Registering through AddSubPanel lets the component's own setup and listener calls run.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILadderReadyComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILadderReadyComponent>();
        }
        AddSubPanel(_comp);
    }
}
