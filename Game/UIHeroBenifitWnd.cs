/**
 * @brief 神将详情-王座收益修为介绍窗口
 */
using UnityEngine;

public class UIHeroBenifitWnd : ViewController
{
    #region 成员变量

    private UIHeroBenifitCpt _comp;

    #endregion

    #region 属性

    public UIHeroBenifitCpt Comp
    {
        get { return _comp; }
    }

    #endregion

    #region 虚方法

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        // Uses the UIHeroBenifitCpt on the window root's Anchors child and adds one if the prefab
        // lacks it. It then registers the component through AddSubPanel so the window drives it. A
        // missing Anchors child makes this fail.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroBenifitCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroBenifitCpt>();
        }

        AddSubPanel(_comp);
    }

    #endregion

    public UIHeroBenifitWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
