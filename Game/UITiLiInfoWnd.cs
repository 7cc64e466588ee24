/*
 * Window controller that finds or adds a UITiLiInfoComponent on the root's "Anchors" child in
 * AddReference and registers it as a sub-panel. Comp exposes that component and stays null until
 * AddReference runs.
 */
using System.Runtime;
using System;
using ProtoBuf;
using Random = UnityEngine.Random;
using UnityEngine;

public class UITiLiInfoWnd : ViewController
{
	UITiLiInfoComponent _comp;

	public UITiLiInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
	: base(model, wndName, prefabName)
	{
	}
	
	public UITiLiInfoComponent Comp
	{
		get
		{
			return _comp;
		}
	}
	
	public override void Open()
	{
		base.Open();
	}
	
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITiLiInfoComponent>();
		
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITiLiInfoComponent>();
		}
		
		AddSubPanel(_comp);
	}
}
