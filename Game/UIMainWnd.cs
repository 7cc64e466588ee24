/*
 * Window controller for the main screen. AddReference finds the UIMainComponent under Anchors,
 * registers it as a sub-panel and sends the enter-main-screen statistic. Open and Back both
 * refresh the component's tip view after the base call. It also attaches to the local player's
 * level changes.
 */
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UIMainWnd : ViewController
{
    private UIMainComponent _comp;
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public UIMainComponent Comp { get { return _comp; } }


    public UIMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public bool needOpenLevelUpWnd = false;

    public override void Open()
    {
        base.Open();
        // _comp is assigned only in AddReference; if it is still null here this call throws.
        _comp.updateTipView();
    }

    public override void Back()
    {
        base.Back();
        _comp.updateTipView();
    }

    public override void DoActionAfterOpen()
    {
        base.DoActionAfterOpen();
    }


    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMainComponent>();
        AddSubPanel(_comp);

        //发送数据采集  进入主界面
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.EnterUIMain);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Ends any earlier level attachment before attaching again.
        _levelUpdateCallBack.End();
        Player.LocalPlayer.Property.Level.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);

    }

    public override void DeleteEventListener()
    {
    }

    private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
    }

    public void openTeamLevelUpWnd()
    {
        if (needOpenLevelUpWnd)
        {
            needOpenLevelUpWnd = false;
        }
    }
    public void CloseSubMenus()
    {
        // Guards calls made before AddReference has found the component.
        if (_comp != null)
            _comp.CloseSubMenus();
    }


}
