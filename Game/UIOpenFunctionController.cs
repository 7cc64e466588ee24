/*
 * Window controller for the unlock presentation. When references are added, it gets the
 * UIOpenFunctionComp on the window's Anchors child, adds one if none is there, and registers it as
 * a sub panel that Comp exposes.
 */
using UnityEngine;
using WndModuleDefine;

/// <summary>
/// @desc 显示要开启的功能
/// </summary>
public class UIOpenFunctionController : ViewController
{
    //真正内容节点
    private UIOpenFunctionComp _Comp;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="model">模块</param>
    /// <param name="wndName">界面名字</param>
    /// <param name="prefabName">prefab名字</param>
    public UIOpenFunctionController(WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// common panel
    /// </summary>
    public UIOpenFunctionComp Comp
    {
        get { return this._Comp; }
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
    /// @override ViewController.AddReference
    /// @desc 添加组件引用
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        //实例化内容节点脚本
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIOpenFunctionComp>();
        // GetComponent returns null when the prefab lacks the script, so the component is added at
        // runtime through the same Anchors lookup.
        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIOpenFunctionComp>();
        }
        //添加到子组件列表
        AddSubPanel(_Comp);
    }
    #endregion

}
