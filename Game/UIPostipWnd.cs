/// <summary>
/// Window controller for the scene tip: AddReference finds or adds the UIPostipComponent on the
/// Anchors child, registers it as a sub panel and exposes it through Comp, while Open and Close
/// only call the base class.
/// </summary>
public class UIPostipWnd : ViewController
{
	private UIPostipComponent _comp;
	
	public UIPostipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
		
	}
	public UIPostipComponent Comp { get { return _comp; } }

	public override void Open()
	{
		base.Open();
	}
	
	public override void Close()
	{
		base.Close ();
	}
	
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPostipComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPostipComponent>();
		}
		
		AddSubPanel(_comp);
	}
}
