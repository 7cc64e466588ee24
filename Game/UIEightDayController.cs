/*
 * Attaches a UIEightDayComp sub-panel to its window: AddReference runs the base setup, takes the
 * component on the Anchors child or adds one if absent, and registers it with AddSubPanel; Comp
 * returns it.
 */
using UnityEngine;



public class UIEightDayController : ViewController
{
    private UIEightDayComp _BankComp;

    public UIEightDayController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIEightDayComp Comp
    {
        get { return _BankComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _BankComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEightDayComp>();
        if (_BankComp == null)
        {
            _BankComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEightDayComp>();
        }
        AddSubPanel(_BankComp);
    }
}
