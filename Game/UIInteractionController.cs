/*
 * Window controller for the interaction panel; it finds or attaches the UIInteractionComp on
 * Anchors and registers it as a sub-panel.
 */
using UnityEngine;

public class UIInteractionController : ViewController
{
    private UIInteractionComp _UILogic;

    public UIInteractionController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIInteractionComp UILogic
    {
        get { return _UILogic; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _UILogic = WndRootGameobject.transform.Find("Anchors").GetComponent<UIInteractionComp>();
        // If Anchors has no component, one is attached, so UILogic is set after AddReference.
        if (_UILogic == null)
            _UILogic = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIInteractionComp>();
        AddSubPanel(_UILogic);
    }

}
