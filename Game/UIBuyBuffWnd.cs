/*
 * Window controller for the buff-purchase panel. It holds ChooseBuffType and CurStar for callers
 * to pass to SetStarBuyBuff, and on AddReference finds or adds the component on "Anchors" and
 * registers it as a sub panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuyBuffWnd : ViewController
{
	public List<sbyte> ChooseBuffType;
	public int CurStar;

	/// <summary>
	/// Builds the star list from ChooseBuffType and CurStar.
	/// </summary>
	private UIBuyBuffComponent _comp;

	public UIBuyBuffWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	public UIBuyBuffComponent Comp
	{
		get { return _comp; }
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBuyBuffComponent>();
		if (_comp == null)
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBuyBuffComponent>();
		AddSubPanel(_comp);
	}
}
