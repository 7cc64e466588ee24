/*
 * Window controller for the break-stage explanation page. AddReference finds
 * TelvarelJieShuoMingCpt on the Anchors child, adding one if the prefab lacks it. It registers the
 * component as a sub-panel and keeps it for Comp, which is null until then.
 */
using UnityEngine;
using HayUtil;

/// <summary>
/// 英雄 界面控制、境界说明页面
/// </summary>
public class TelvarelJieShuoMingWnd : ViewController
{
    TelvarelJieShuoMingCpt _comp;

    public TelvarelJieShuoMingWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
	}
    public TelvarelJieShuoMingCpt Comp
	{
        get { return _comp; }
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<TelvarelJieShuoMingCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<TelvarelJieShuoMingCpt>();
        }
		AddSubPanel(_comp);
	}
}
