/// <summary>
/// Window controller that takes the first UIPowerUpComp found in the window's hierarchy and
/// registers it as a sub panel, without adding one when none exists.
/// </summary>
public class UIPowerUpWnd : ViewController
{	
	private UIPowerUpComp _comp;
	
	public UIPowerUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{

	}
	public UIPowerUpComp Comp { get { return _comp; } }

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}
	
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.GetComponentInChildren<UIPowerUpComp>();
		
		AddSubPanel(_comp);
	}
}
