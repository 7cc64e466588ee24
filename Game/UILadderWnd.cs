/*
 * Window controller for the ladder screen. On AddReference it finds the UILadderComponent on the
 * Anchors child, adds one if the prefab lacks it, and registers it as a sub panel exposed through
 * Comp.
 */
using UnityEngine;
public class UILadderWnd : ViewController
{
    public UILadderWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    #region All member
    private UILadderComponent _comp;
    #endregion

    #region interface
    public UILadderComponent Comp
    {
        get { return _comp; }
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILadderComponent>();
        if (_comp == null) _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILadderComponent>();
        AddSubPanel(_comp);
    }
    #endregion
}
