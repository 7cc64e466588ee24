/*
 * Window controller that finds the boss-intro component on the "Anchors" child of the window root,
 * adding one if none is there, and registers it as a sub panel. Callers reach it through UILogic
 * to call SetData.
 */
using UnityEngine;

public class UIBossShowController : ViewController
{
	private UIBossShowComponent _UILogic = null;

	public UIBossShowController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	public UIBossShowComponent UILogic {
		get { return _UILogic; }
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		base.AddReference();
		// If "Anchors" is missing from the prefab, Find returns null and the GetComponent call
		// throws.
		_UILogic = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBossShowComponent>();
		
		if (_UILogic == null)
		{
			_UILogic = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBossShowComponent>();
		}
		AddSubPanel(_UILogic);
	}
}
