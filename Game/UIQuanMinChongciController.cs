/*
 * Finds the UIQuanMinChongciComp on the window root's "Anchors" child, adding one if none exists,
 * and registers it as a sub-panel.
 */
using UnityEngine;

public class UIQuanMinChongciController : ViewController
{
    private UIQuanMinChongciComp _Comp;

    public UIQuanMinChongciController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public UIQuanMinChongciComp Comp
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
        // Reuses a component already on the prefab so that its serialized label and panel
        // references are kept.
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIQuanMinChongciComp>();

        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIQuanMinChongciComp>();
        }
        AddSubPanel(_Comp);
    }
}
