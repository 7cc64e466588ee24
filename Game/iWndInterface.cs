/*
 * Base class for every window. Constructing one registers it with cWndManager under its module,
 * and the manager later drives its lifecycle through the _ManagerCall methods, which forward to
 * overridable callbacks that do nothing by default. A window requests a stack transition by
 * setting mNeedDeactived, mClosedMode and, where needed, mNextWnd.
 */
using WndModuleDefine;

#region  all widgets should extend this class 
//iWndInterface所有窗口派生类都要继承的接口类，带有进入和离开的虚接口
public class iWndInterface : iMemoryEventInterface
{
    /// <summary>
    /// _ProcessWnd reads this only on the top window of the stack, and clears it after acting.
    /// </summary>
    public bool mNeedDeactived;				// 是否马上要被停用

    public WNDMODULE mWndModule = WNDMODULE.WND_UNKNOWN;	// 窗口本身的ID
    public string WndName = string.Empty;	            // 窗口 显示的 用户名
    public string PrefabResName = string.Empty;			// 窗口对应的资源名

    /// <summary>
    /// The default, UNKOWNACTION, is not acted on by _ProcessWnd.
    /// </summary>
    public cWndManager.WNDACTIONMESSAGE mClosedMode = cWndManager.WNDACTIONMESSAGE.UNKOWNACTION;		// 窗口被指定要 关闭时，要执行的动作
    /// <summary>
    /// Also names the window to open when the mode is OPEN_SUB_WND.
    /// </summary>
    public WNDMODULE mNextWnd = WNDMODULE.WND_UNKNOWN;			// 如果模式是“切换”，则该变量代表要切换到的目标窗口

    // 接口窗口初始化
    public iWndInterface(WNDMODULE _wndModule = WNDMODULE.WND_UNKNOWN)
    {
        Init(_wndModule);
    }

    public iWndInterface(string moduleName)
    {
        Init(AllWndInstance.Instance.RegisterModuleName(moduleName));
    }

    /// <summary>
    /// WND_UNKNOWN windows are not registered; a module that is already registered makes
    /// registration throw.
    /// </summary>
    void Init(WNDMODULE _wndModule = WNDMODULE.WND_UNKNOWN)
    {
        mWndModule = _wndModule;
        cWndManager.RegisterWnd(this);	// 窗口类的构造函数会自动 注册到窗口管理器中
    }

    //		窗口 ---声明周期----	

    // =============================回调函数， 当窗口状态改变时，管理器会回调它们==============================
    //		回调函数__激活窗口
    public virtual void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WNDMODULE wndModule)
    {
    }

    //		回调函数__停用窗口
    public virtual void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WNDMODULE wndModule = WNDMODULE.WND_None)
    {
    }
    //		回调函数__销毁窗口
    public virtual void CallbackDestoryWnd()
    {
    }

    public void _ManagerCallActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WNDMODULE wndModule = WNDMODULE.WND_None)
    {
        CallbackActiveWnd(_ParentWnd, _OpenMode, wndModule);
    }
    public void _ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WNDMODULE wndModule = WNDMODULE.WND_None)
    {
        CallbackDeactiveWnd(_OpenMode, wndModule);
    }
    public void _ManagerCallDestoryWnd()
    {
        CallbackDestoryWnd();
    }

    //				===============回调函数处理结束=======================================
    public virtual bool IsOpen()
    {
        return false;
    }
    #endregion
}
