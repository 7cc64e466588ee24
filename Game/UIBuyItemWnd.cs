/// <summary>
/// Window controller that, in AddReference, takes the UIBuyItemComponent on the root's Anchors
/// child (adding one if none is there), registers it as a sub-panel and exposes it through Comp.
/// Comp is null until AddReference runs.
/// </summary>
public class UIBuyItemWnd : ViewController
{
    private UIBuyItemComponent _comp = null;

    public UIBuyItemWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

    public UIBuyItemComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBuyItemComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBuyItemComponent>();
        }
        AddSubPanel(Comp);
    }
}
