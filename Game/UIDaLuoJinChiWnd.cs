/*
 * Window controller for the DaLuoJinChi panel. AddReference finds or adds DaLuoJinChiCpt on the
 * Anchors child and registers it as a sub panel, and OnRewardBack passes reward results straight
 * to that component.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDaLuoJinChiWnd : ViewController
{
    private DaLuoJinChiCpt _comp;

    public UIDaLuoJinChiWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
		
	}
    public DaLuoJinChiCpt Comp
    {
        get
        {
            return _comp;
        }
    }
    /// <summary>
    /// 窗口创建的时候初始化
    /// </summary>
    public override void Open()
	{
		base.Open();
	}

    //点击back按钮的响应
    public override void Back()
    {
        base.Back();
    }

    //销毁模块的时候释放引用
    public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);
	}

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<DaLuoJinChiCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<DaLuoJinChiCpt>();
        }
        AddSubPanel(_comp);

    }

    public void SetActive(bool bActive)
    {
        // Requires AddReference to have run first, since _comp is only set there.
        _comp.gameObject.SetActive(bActive);
    }

    public void OnRewardBack(List<RewardProperty> rewards)
    {
        _comp.OnRewardBack(rewards);
    }

}
