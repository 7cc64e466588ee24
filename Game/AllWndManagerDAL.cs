/// <summary>
/// Brings the city-scene interface up and takes it down through cWndManager's resident-window
/// calls, and the class is used as a lazily created singleton. ActiveMainUI does nothing unless
/// GameWorld reports IsInBigSpace. Otherwise it sets UIMainComponent.canMainTweenPlay and activates
/// the marquee window. For the guide, small dialog and battle talk windows it calls activate and
/// then deactivate with true, in that order. It then activates the main and small chat windows and
/// calls OpenPage on the main window's component. If the current task list holds a task whose table
/// ID is 100010, it passes that task to DoTask. DestoryMainUI deactivates the marquee, main and
/// small chat windows, clears mKuaFuRedShow, and destroys the chat main window only while it
/// reports open.
/// </summary>
public class AllWndManagerDAL
{
    private static AllWndManagerDAL _Instance;
    public static AllWndManagerDAL Instance { get { if (_Instance == null) { _Instance = new AllWndManagerDAL(); } return _Instance; } }
    
    public void ActiveMainUI()
    {
        if (GameWorld.Instance.IsInBigSpace())
        {
            // 在城内打开UI界面注册开启UI 注册入口在UIMainComponent的OnOpen里
            UIMainComponent.canMainTweenPlay = true;
            // 跑马灯
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_POSTIP_WND);
            //帮助界面
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide, true);
            //小对话框
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd, true);
            //战时对话界面

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk, true);

            //主ui
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallChat);
            AllWndInstance.Instance.MainWndInstance.Comp.OpenPage();

            TaskDataStruct xTask = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Find(obj=> obj.TableData.ID == 100010);
            if (xTask != null)
            {
                UIDataMgr.Ins.TaskBusinessData.DoTask(xTask);
            }
        }
    }
    
    public void DestoryMainUI()
    {
        // 关闭跑马灯
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_POSTIP_WND, true);
        // 关闭主场景
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN, true);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallChat, true);

        // 当关卡跳转时，当原聊天室开启时，应该再次请求数据刷新聊天
        UIDataMgr.Ins.ChatData.mKuaFuRedShow = false;
        if(AllWndInstance.Instance.ChatMainWndIns.IsOpen())
        { 
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain, true);
        }
    }
}
