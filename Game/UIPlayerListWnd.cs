/// <summary>
/// Window controller for the player list: AddReference finds the UIPlayerListComponent on the
/// Anchors child, adding one if absent, and registers it as a sub panel. The component's SetData
/// reads playerListType to choose titles and button behaviour.
/// </summary>
public class UIPlayerListWnd : ViewController
{
	private UIPlayerListComponent _comp;

	public PlayerListType playerListType;

	public UIPlayerListWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
		
	}
	public UIPlayerListComponent Comp { get { return _comp; } }
	
	public override void Open()
	{
		base.Open();
	}
	
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlayerListComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlayerListComponent>();
		}
		
		AddSubPanel(_comp);
	}
}
