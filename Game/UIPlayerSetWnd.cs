/*
 * Window controller for the settings window. AddReference gets the UIPlayerSetCpt on the window's
 * Anchors child, adding one when it is absent, and registers it as a sub panel. Comp exposes that
 * panel to callers.
 */
using UnityEngine;


/// <summary>
/// @desc 游戏设置（声音、推送设置）
/// </summary>
public class UIPlayerSetWnd : ViewController
{
    ///真正内容节点
    private UIPlayerSetCpt _comp;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="model">模块</param>
    /// <param name="wndName">界面名字</param>
    /// <param name="prefabName">prefab名字</param>
    public UIPlayerSetWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) 
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// common panel
    /// </summary>
    public UIPlayerSetCpt Comp
    {
        get { return this._comp; }
    }

    #region ViewController 继承重写方法

    /// <summary>
    /// @override ViewController.Open
    /// @desc 打开窗口
    /// </summary>
    public override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// @override 
    /// @desc 关闭窗口
    /// </summary>
    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// @override ViewController.AddReference
    /// @desc 添加组件引用
    /// </summary>
    public override void AddReference()
    {
        //实例化内容节点脚本
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlayerSetCpt>();
        // A null result means the prefab lacks the script, so one is added on the same Anchors
        // child before it is registered.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlayerSetCpt>();
        }
        //添加到子组件列表
        AddSubPanel(_comp);
    }
    #endregion

}
