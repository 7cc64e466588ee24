/*
 * A window controller that finds or attaches a WanNengSuiPianCpt on the prefab's Anchors child and
 * registers it as a sub-panel; its other overrides only call the base.
 */
using UnityEngine;

public class WanNengSuiPianWnd : ViewController
{
    private WanNengSuiPianCpt _comp;
    public WanNengSuiPianWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public WanNengSuiPianCpt Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        // An existing component on Anchors is reused; one is added only when none is present.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<WanNengSuiPianCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<WanNengSuiPianCpt>();
        }
        AddSubPanel(_comp);
    }
}
