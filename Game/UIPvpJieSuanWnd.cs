/*
 * Window controller for the PvP result panel. AddReference finds the UIPvpJieSuanCpt on the
 * "Anchors" child, adds one if missing, and registers it as a sub panel. It overrides Back, which
 * only calls the base.
 */
using System.Xml.Serialization;
using UnityEngine;

public class UIPvpJieSuanWnd : ViewController 
{

    private UIPvpJieSuanCpt _comp;
    
    #region 继承父类

    public UIPvpJieSuanWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UIPvpJieSuanCpt Comp
    {
        get
        {
            return _comp;
        }
    }

    // 打开小浮窗
    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPvpJieSuanCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPvpJieSuanCpt>();
        }
        this.AddSubPanel(_comp);
    }

    #endregion

    #region 外部接口
    /// <summary>
    /// Toggles the component's GameObject directly; _comp is set in AddReference, so calling this
    /// earlier throws a NullReferenceException.
    /// </summary>
    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);    
    }
    #endregion 
}
