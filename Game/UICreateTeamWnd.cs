/// <summary>
/// Window controller for the create-team panel. AddReference takes the UICreateTeamComponent on the
/// root's Anchors child, adds one if none exists, and registers it as a sub panel; Comp exposes it
/// so callers can use its SetData overloads.
/// </summary>
public class UICreateTeamWnd : ViewController
{
	private UICreateTeamComponent _comp;

	public UICreateTeamComponent Comp
	{
		get
		{
			return this._comp;
		}
	}

	public UICreateTeamWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		this._comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UICreateTeamComponent>();
		if (this._comp == null)
		{
			this._comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICreateTeamComponent>();
		}
		base.AddSubPanel(this._comp);
	}
}
