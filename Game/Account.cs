/*
 * Account-level entity that reacts to server calls during login and character creation. It swaps
 * the login, creation, loading and notice windows, and briefly holds the cell connection in a
 * waiting state after a successful create. It also answers server time queries and restarts the
 * local timer when the server clock drifts. Outgoing RPC goes through the cell connection.
 * _serverSpaceUpdateEndCallback drives IsLoadingSpace until SendSpaceUpdateEnd answers it with 0
 * and clears it.
 */
using HayUtil;
using System;
using UnityEngine;
using System.IO.Compression;

public class Account : ViSimpleEntity<AccountReceiveProperty>, ViEntity
{
    public void OnRandomName(string name)
    {
        AllWndInstance.Instance.CreateCharacterWndInstance.SetRandName(name);
        AllWndInstance.Instance.ChangePlayerNameIns.SetName(name);
    }

    /// <summary>
    /// Assigned in Start after base startup, and none of the shown end methods clear it.
    /// </summary>
    public static Account Instance;

    /// <summary>
    /// Stays non-null while a space update is pending; SendSpaceUpdateEnd answers it once and then
    /// clears it.
    /// </summary>
    private ViRPCCallback<byte> _serverSpaceUpdateEndCallback;

    private ViRefNode2<ViEntity> _attachUpdate = new ViRefNode2<ViEntity>();

    /// <summary>
    /// Its "UI" step is completed by _OnCreateViewLoaded.
    /// </summary>
    private ViWorkFlowEvent _createViewWorks = new ViWorkFlowEvent();

    /// <summary>
    /// Its "UI" step is completed by _OnUIReourceLoaded.
    /// </summary>
    private ViWorkFlowEvent _spaceUpdateWorks = new ViWorkFlowEvent();

    public string Name
    {
        get
        {
            return "Account";
        }
    }

    public bool IsLoadingSpace
    {
        get
        {
            return this._serverSpaceUpdateEndCallback != null;
        }
    }

    public void Start()
    {
        base.Start();
        Account.Instance = this;
    }

    public void Tick(float fDeltaTime)
    {
    }

    public void PreEnd()
    {
        // Data is cleared before Detach, so the node holds no entity once it is unlinked.
        this._attachUpdate.Data = null;
        this._attachUpdate.Detach();
        base.PreEnd();
    }

    public void End()
    {
        base.End();
    }

    public void AftEnd()
    {
        base.AftEnd();
    }

    public void OnCreateStart()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, true);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER);
        if (LocalPlayerControler.LocalPlayerIsCreated)
        {
            HayUtil.Debug.LogError("[严重错误,LocalPlayer已经创建,收到 OnCreateStart() 调用]");
        }

        AllWndInstance.Instance.LoginWndInstance.HideTip();
    }

    public void OnCreateResult(byte result)
    {
        UnityEngine.Debug.Log("OnCreateResult,result:" + result);
        // Result 0 means success and result 1 shows notice text 3. Any other value is only logged.
        if (result == 0)
        {
            // NeedWait stays true until ResumeGameEnterProcessHandler, scheduled below with a
            // delay of 2, sets it back to false.
            GameApplication.Instance.CellConn.NeedWait = true;
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, true);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, true);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
            TimeDispatcher.Timer(new TimeDispatcher.TimerEvent(this.ResumeGameEnterProcessHandler), (TimerEventObject)null, 2U, false);
        }
        else if (result == 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(3));
        }
    }

    private void ResumeGameEnterProcessHandler(float time, BaseEventObject _deadEvent)
    {
        GameApplication.Instance.CellConn.NeedWait = false;
    }

    public void OnPacketFlag(int Flag)
    {
        UnityEngine.Debug.Log("Recive OnPacketFlag " + Flag);
        ExtensionPackageModule.PacketFlag = Flag;
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.EXTENSIONPACKAGEPROGRESSSTATE);
    }

    public void ResponseTime(ViRPCCallback<long> RPCCallback)
    {
        // Replies to the server's callback with the current local timer time, cast to long.
        ViRPCCallbackSerialize.Invoke(RPCCallback, this, (long)ViTimerInstance.Time);
    }

    private void _OnCreateViewLoaded()
    {
        this._createViewWorks.Complete("UI");
    }

    private void _OnUIReourceLoaded()
    {
        this._spaceUpdateWorks.Complete("UI");
    }

    private void _OnVIB2Loaded()
    {
    }

    private void OnWorldSpaceLoaded()
    {
    }

    private void SendSpaceUpdateEnd()
    {
        if (this._serverSpaceUpdateEndCallback != null)
        {
            ViDebuger.Note("_serverSpaceUpdateEndCallback(" + this._serverSpaceUpdateEndCallback.ID + ")");
            ViRPCCallbackSerialize.Invoke(this._serverSpaceUpdateEndCallback, this, (byte)0);
            // Clearing the callback after the reply makes repeat calls no-ops and turns
            // IsLoadingSpace false.
            this._serverSpaceUpdateEndCallback = null;
        }
    }

    public void CreateRole(string kName,int occupation = 1)
    {
        CreateRoleProperty createRoleProperty = new CreateRoleProperty();

        createRoleProperty.Occupation = occupation;
        createRoleProperty.Name = kName;

        // The counter is reset before the create request is sent.
        GameApplication.Instance.CellConn._OneByOneCount = 0;
        AccountClientCellInvoker.CreateRole(this, createRoleProperty);
    }

    public void OnPing(long ServerTime)
    {
        // The timer restarts from ServerTime only when the absolute drift from local server time
        // exceeds the tick count for GetCount(0, 0, 5). Smaller drift leaves the timer running.
        if (Math.Abs(ServerTime - ViTimerInstance.SeverTime) > (int)ViTickCount.GetCount(0, 0, 5))
        {
            ViTimerInstance.Start(ServerTime, ServerTime, (uint)ConstValue.VALUE_TimerSpan.Value, (uint)ConstValue.VALUE_TimerRollSize.Value, (uint)ConstValue.VALUE_TimerRollSize.Value);
        }

        // Runs on every ping, whether or not the timer was restarted.
        GameApplication.Instance.CellConn.OnPing();
    }

    public override ViRPCInvoker RPC
    {
        get
        {
            return GameApplication.Instance.CellConn.RPC;
        }
    }
}
