/// <summary>
/// Window controller for the player info screen: AddReference takes the UIPlayerInfoComponent on
/// the root's "Anchors" child, adding one when absent, registers it as a sub-panel and exposes it
/// through Comp.
/// </summary>
public class UIPlayerInfoWnd : ViewController
{
    UIPlayerInfoComponent _comp;

    public UIPlayerInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
	}

    public UIPlayerInfoComponent Comp
    {
        get { return (_comp); }
    }

	public override void Open()
	{
        base.Open();
	}

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlayerInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlayerInfoComponent>();
        }
        AddSubPanel(_comp);
    }
}
