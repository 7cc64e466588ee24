/*
 * Task window controller that, when its references are wired, finds the UIDailyMainTaskComp under
 * the root's Anchor-Center child and registers it as a sub-panel; Open and Close only defer to the
 * base view controller.
 */
using UnityEngine;

public class UIDailyMainTaskWnd : ViewController
{
    UIDailyMainTaskComp _comp;
    public UIDailyMainTaskWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    /// <summary>
    /// 界面对象
    /// </summary>
    public UIDailyMainTaskComp Comp
    {
        get
        {
            return _comp;
        }
    }
    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }
    /// <summary>
    /// 程序集中所有子面板
    /// </summary>
    public override void AddReference()
    {

        _comp = WndRootGameobject.transform.Find("Anchor-Center").GetComponent<UIDailyMainTaskComp>();
        AddSubPanel(_comp);
    }

}
