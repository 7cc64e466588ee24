/*
 * Window controller for the main panel. AddReference finds UIMasterSupremacyComponent on the
 * root's "Anchors" child, adds one if it is absent, and registers it as a sub panel for the base
 * controller to drive.
 */
using UnityEngine;

public class UIMasterSupremacyWnd : ViewController
{
    private UIMasterSupremacyComponent _comp;
    public UIMasterSupremacyComponent Comp
    {
        get { return _comp; }
    }

    public UIMasterSupremacyWnd(WndModuleDefine.WNDMODULE model, string wndName,
        string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    #region overrides
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMasterSupremacyComponent>();
        // Adding the component at runtime means the prefab need not carry it, so Comp is never
        // left null.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMasterSupremacyComponent>();
        }
        this.AddSubPanel(_comp);
    }
    #endregion
}
