/*
 * Window controller for the rule panel: AddReference finds or adds the UIArenaRuleCpt on the
 * "Anchors" child and registers it as a sub panel, so Comp is usable only after that.
 */
using System.Xml.Serialization;
using UnityEngine;

public class UIArenaRuleWnd : ViewController 
{

    private UIArenaRuleCpt _comp;
    
    #region 继承父类

    public UIArenaRuleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UIArenaRuleCpt Comp
    {
        get { return _comp; }
    }

    // 打开小浮窗
    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }


    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaRuleCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaRuleCpt>();
        }
        AddSubPanel(_comp);
    }

    #endregion 
}
