/*
 * Finds the UIQuanMinChongciCompNew on the window root's "Anchors" child, adding one if none
 * exists, and registers it as a sub-panel.
 */
using UnityEngine;

public class UIQuanMinChongciControllerNew : ViewController
{
    private UIQuanMinChongciCompNew _Comp;

    public UIQuanMinChongciControllerNew(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public UIQuanMinChongciCompNew Comp
    {
        get { return _Comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses a component already on the prefab so that its serialized button, grid and effect
        // references are kept.
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIQuanMinChongciCompNew>();

        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIQuanMinChongciCompNew>();
        }
        AddSubPanel(_Comp);
    }
}
