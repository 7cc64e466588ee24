/*
 * Window controller for the command panel. AddReference finds UISkyMonsterCommandCpt on the
 * "Anchors" child, or adds it there, and registers it as a sub-panel. Close hides that component
 * before the base close, which unsubscribes its voice event.
 */
using UnityEngine;

public class UISkyMonsterCommandWnd : ViewController
{
    UISkyMonsterCommandCpt _comp;

    public UISkyMonsterCommandCpt Comp { get { return _comp; } }

    //构造函数
    public UISkyMonsterCommandWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        if(_comp!=null)
        {
            _comp.Hide();
        }

        base.Close();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    //当加载组件完后回调该方法 获取组件引用 如果继承此类要重写该方法
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyMonsterCommandCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkyMonsterCommandCpt>();
        }
        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        // Only valid after AddReference has set _comp.
        _comp.gameObject.SetActive(bActive);
    }
}
