/*
 * Window controller for the trial reward panel. AddReference finds TrailRewardCpt on the Anchors
 * child, adds one if it is missing, and registers it as a sub panel; the other overrides only call
 * the base.
 */
using UnityEngine;

public class TrilRewardWnd : ViewController
{
    private TrailRewardCpt _comp;
    public TrilRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public TrailRewardCpt Comp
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

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<TrailRewardCpt>();
        if (_comp == null)
        { 
            _comp =  WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<TrailRewardCpt>();
        }
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        // Does nothing until AddReference has set the component.
        if (_comp == null)
        {
            return;
        }
        _comp.gameObject.SetActive(bActive);
    }
}
