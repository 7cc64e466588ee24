/*
 * Empty WND_ROOT window that cWndManager.Instance puts at the bottom of the normal stack; its
 * callbacks stay the base no-ops.
 */
using UnityEngine;
using WndModuleDefine;

#region 窗口的根节点  -   用于 窗口栈


/// <summary>
/// 窗口系统中的主窗口节点类只需要定义窗口栈的根节点
/// 其余的回调函数什么的，都不需要
/// </summary>
public class cWndRoot : iWndInterface
{
    public cWndRoot() : base(WNDMODULE.WND_ROOT)
    {
    }
}
#endregion
