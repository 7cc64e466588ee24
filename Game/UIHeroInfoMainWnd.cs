/*
 * Window for the hero info module. AddReference takes the UIHeroInfoMainCpt on the root's Anchors
 * child, adding one when it is absent, and registers it as a sub panel; Comp exposes it. Open,
 * Back and Close only defer to ViewController.
 */
using UnityEngine;

public class UIHeroInfoMainWnd : ViewController
{
    #region 成员变量

    private UIHeroInfoMainCpt _comp;

    #endregion

    #region 属性

    public UIHeroInfoMainCpt Comp
    {
        get{return _comp;}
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroInfoMainCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroInfoMainCpt>();
        }

        AddSubPanel(_comp);
    }

    #endregion

    public UIHeroInfoMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
