/*
 * Window controller for the activity panel. AddReference finds or adds ActivityCptNew on the
 * Anchors child and registers it; DoActionAfterOpen then opens its page, and SetParam forwards a
 * list position to it.
 */
using UnityEngine;

public class UIActivityWndNew : ViewController , iLockPostion
{
    private ActivityCptNew _comp;
    public UIActivityWndNew(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
		
	}
    public ActivityCptNew Comp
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

    public override void Close()
    {
        base.Close();
    }

    //销毁模块的时候释放引用
    public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);
	}

    /// <summary>
    /// 窗体创建后回调
    /// </summary>
    public override void DoActionAfterOpen()
    {
        base.DoActionAfterOpen();

        _comp.OpenPage();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ActivityCptNew>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ActivityCptNew>();
        }
        AddSubPanel(_comp);

    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }

    public void SetParam(object param)
    {
        // Convert.ToInt32 accepts boxed numbers or numeric strings; a value it cannot convert
        // throws before the list is touched.
        _comp.ResetListPostion(System.Convert.ToInt32(param));
    }
    /// <summary>
    /// Left empty; nothing is reset for this window.
    /// </summary>
    public void ResetParam()
    {
    }
}
