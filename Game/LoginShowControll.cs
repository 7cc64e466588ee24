/*
 * Wraps the login slideshow window: AddReference finds the LoginShowComp under "Anchors", or adds
 * one there, and registers it as a subpanel that Comp exposes.
 */
using UnityEngine;
public class LoginShowControll : ViewController
{
    public LoginShowControll(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    #region All member
    private LoginShowComp _Comp;
    public bool IsShowLoginShow = false;
    #endregion

    #region interface
    public LoginShowComp Comp
    {
        get { return _Comp; }
    }

    #endregion

    #region member functions
    /**
    * 打开界面的时候应该做什么操作
    */
    public override void Open()
    {
        base.Open();
    }
    /**
    * 添加组件
    */
    public override void AddReference()
    {
        base.AddReference();
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<LoginShowComp>();
        // A component already on the prefab is reused, and one is added only when absent, so Comp
        // is set once AddReference has run.
        if (_Comp == null) _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<LoginShowComp>();
        AddSubPanel(_Comp);
    }
    #endregion
}
