/*
 * Window controller whose only added work is AddReference. It takes the UICommonSuccessComponent
 * on the root's Anchors child, adds one when none exists, and registers it as a sub panel that
 * Comp exposes. Open, Back and PopChild only call the base.
 */
using UnityEngine;

public class UICommonSuccessWnd : ViewController
{
	private UICommonSuccessComponent _comp;

	public UICommonSuccessComponent Comp
	{
		get
		{
			return this._comp;
		}
	}

	public UICommonSuccessWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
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
		this._comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UICommonSuccessComponent>();
		if (this._comp == null)
		{
			this._comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICommonSuccessComponent>();
		}
		base.AddSubPanel(this._comp);
	}
}
