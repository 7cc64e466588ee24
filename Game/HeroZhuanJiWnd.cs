/*
 * Window controller for the job-change page. AddReference finds HeroZhuanJiCpt on the Anchors
 * child, adding one if absent, and registers it as a sub-panel. Comp exposes it so callers such as
 * HeroSubUiBase can pass in a hero, and it stays null until AddReference runs.
 */
using UnityEngine;

/// <summary>
/// 英雄 界面控制、转职页面
/// </summary>
public class HeroZhuanJiWnd : ViewController
{
	HeroZhuanJiCpt _comp;

	public HeroZhuanJiWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
	}
    public HeroZhuanJiCpt Comp
	{
		get{ return _comp; }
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
		_comp = WndRootGameobject.transform.Find ("Anchors").GetComponent<HeroZhuanJiCpt> ();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<HeroZhuanJiCpt>();
		}
		AddSubPanel(_comp);
	}
}
