/// <summary>
/// Resident window for the first-charge panel. AddReference binds a UIFirstChargeComponent found
/// on, or added to, the "Anchors" child. It registers that component as a sub-panel, and Comp
/// exposes it to other windows.
/// </summary>
public class UIFirstChargeWnd : ViewController
{
    private UIFirstChargeComponent _comp;

    public UIFirstChargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIFirstChargeComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFirstChargeComponent>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFirstChargeComponent>();
        }
        AddSubPanel(_comp);
    }
}
