/*
 * Window controller for the wait panel. AddReference finds UIMasterSupremacyWaitComponent on the
 * root's "Anchors" child, adds one if it is absent, and registers it as a sub panel so the base
 * controller drives its lifecycle.
 */
using UnityEngine;

public class UIMasterSupremacyWaitWnd : ViewController
{
    private UIMasterSupremacyWaitComponent _comp;
    public UIMasterSupremacyWaitComponent Comp
    {
        get { return _comp; }
    }

    public UIMasterSupremacyWaitWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMasterSupremacyWaitComponent>();
        // The component may not be on the prefab, so it is created at runtime, and Comp is never
        // left null.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMasterSupremacyWaitComponent>();
        }
        this.AddSubPanel(_comp);
    }
    #endregion
}
