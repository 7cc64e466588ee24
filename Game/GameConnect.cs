/*
 * Base class for a polled TCP game connection. Connect starts an async connect whose callback only
 * records a status. Update, called every frame, advances that status: it promotes a finished
 * connect to Connected, retries connects that take too long, schedules reconnects, sends pings,
 * checks ACK timeouts and reads input. Reconnects are tried up to three times before a confirm
 * window appears, and the fourth confirm exits to the main title. Subclasses supply the connect
 * hook, input reading, ping sending and interval, and login result parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GameConnect
{
    public enum ConnectStatus
    {
        None = 0,
        Connecting = 1,
        FinishConnect = 2,
        Connected = 3,
        Failed = 4,
        BeginReconnect = 5,
    }

    public ViNet _net = new ViNet();
    public ViRPCInvoker _invoker = new ViRPCInvoker();
    private ConnectStatus _status = ConnectStatus.None;
    private DateTime _StartTime = DateTime.Now;
    protected GameEntityACK _GameAck = new GameEntityACK();
    /// <summary>
    /// Set by StartConnect. It decides whether a failed attempt is retried (true) or reported
    /// through OnConnectFailed.
    /// </summary>
    protected bool _isReconnect = false;
    private string _ip;
    private int _port;
    private DateTime _nextPingTime = DateTime.MinValue;
    /// <summary>
    /// Number of failed reconnect attempts. It is reset by Connect, AfterConnect and
    /// AfterAutoReconnect.
    /// </summary>
    private int _reconnectNum;
    private bool _needWait = false;
    /// <summary>
    /// Number of times the reconnect-confirm window has been shown since the last successful login
    /// or reconnect.
    /// </summary>
    private int _reconnectConfirmWndNum;

    public bool NeedWait
    {
        get { return _needWait; }

        set { _needWait = value; }
    }

    public ViRPCInvoker RPC
    {
        get
        {
            return _invoker;
        }
    }


    public GameEntityACK ACK
    {
        get { return _GameAck; }
    }

    public bool IsLoaded
    {
        get { return _status == ConnectStatus.Connected; }
    }

    public bool IsReconnect
    {
        get
        {
            return _isReconnect;
        }
    }

    public void Connect(string ip, int port)
    {
        _ip = ip;
        _port = port;
        // A fresh connect drops every pending ACK entry and the retry count.
        _GameAck.Clear();
        _reconnectNum = 0;
        StartConnect();
    }



    private void StartConnect(bool isReconnect = false)
    {
        // Pings stay off until LoginSuccess, ReconnectSuccess or OnPing schedule one.
        _nextPingTime = DateTime.MinValue;
        _isReconnect = isReconnect;
        _status = ConnectStatus.Connecting;
        _StartTime = DateTime.Now;
        _net.BeginConnect(_ip, _port, FinishConnect, null);
        if (isReconnect)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting);
        }
    }

    public void FinishConnect(IAsyncResult ar)
    {
        // Only records the outcome. The follow-up work runs in the next Update, through
        // AfterConnect or the Failed branch.
        if (ar.IsCompleted && _net.Client.TCP.Connected == true)
        {
            _status = ConnectStatus.FinishConnect;
            try
            {
                _net.Client.TCP.EndConnect(ar);
            }
            catch (Exception)
            {
                _status = ConnectStatus.None;
                GameApplication.Instance.OnNetException();
            }
        }
        else
        {
            _status = ConnectStatus.Failed;
        }
    }

    private void AfterConnect()
    {
        _status = ConnectStatus.Connected;
        _reconnectNum = 0;
        _StartTime = DateTime.Now;
        OnConnect();
    }

    /// <summary>
    /// NextReconnect时是否要延迟
    /// </summary>
    protected virtual void SetReconnect(bool isDelay)
    {
        // For example, the 1st and 2nd calls set BeginReconnect, and the 3rd stops retrying and
        // shows the confirm window.
        if ((++_reconnectNum) >= 3)
        {
            _status = ConnectStatus.None;
            _reconnectConfirmWndNum++;

            AfterAutoReconnect();
            return;
        }
        else
        {
            _status = ConnectStatus.BeginReconnect;
        }

        _StartTime = DateTime.Now;
        if (isDelay)
        {
            // When delayed, Update waits DisConnectTimeOutSeconds.Value milliseconds before
            // reconnecting.
            _StartTime = DateTime.Now.AddMilliseconds(ConstValue.DisConnectTimeOutSeconds.Value);
        }
    }

    protected void AfterAutoReconnect()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);
        _reconnectNum = 0;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd);
        UIFrameCheck.EnableUICamera(true);
        var tip = new CommonTipStruct();
        tip.BtnNum = 1;
        tip.OnOk = OnConfirmReconnect;
        tip.CloseName = ViSealedDB<UITextStruct>.Data(20063).Name;
        tip.Content = ViSealedDB<UITextStruct>.Data(20062).Name;
        AllWndInstance.Instance.ReconnectConfirmWndIns.SetData(tip, false);
    }

    public void LoginSuccess()
    {
        _nextPingTime = DateTime.Now.AddMilliseconds(PingTime());
        _reconnectConfirmWndNum = 0;
        Debug.Log("LoginSuccess");
    }

    public void ReconnectSuccess()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
            ViSealedDB<UITextStruct>.Data(631).Name);

        Dictionary<int, byte[]> reconnectDic;
        _GameAck.ResendList(out reconnectDic);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);

        // The unacknowledged packets go to the application's cell network, which then resends them
        // through HandleReconnect.
        GameApplication.Instance.Net.Client.CachePkg = reconnectDic;
        GameApplication.Instance.Net.Client.HandleReconnect();

        _nextPingTime = DateTime.Now.AddMilliseconds(PingTime());
        _reconnectConfirmWndNum = 0;
        Debug.Log("ReconnectSuccess");
    }

    private void OnConfirmReconnect()
    {
        // Counts the windows raised by SetReconnect. From the fourth window on, confirming exits
        // to the main title instead of reconnecting.
        if (_reconnectConfirmWndNum >= 4)
        {
            cGameChiefDispatcher.Instance.ExitGameToMainTitle();
            _reconnectConfirmWndNum = 0;
            return;
        }

        StartConnect(true);
    }

    public void ForceDisconnect()
    {
        if (_status == ConnectStatus.None) return;

        _GameAck.Clear();
        if (_net.Client.Connected) _net.Client.Close();
        _status = ConnectStatus.None;
    }

    public void SendMessage(NetMessageType pkgType = NetMessageType.MSG_NULL)
    {
        RPC.SendMessage();
        _GameAck.AddMsg(_net.OS, pkgType);

        // Only messages with a type trigger a reconnect when the network is down. MSG_NULL sends
        // do not.
        if(pkgType != NetMessageType.MSG_NULL)
        {
            if(!_net.IsConnected)
            {
                SetReconnect(false);
            }
        }
    }

    public void AckCallback(ushort funcID, GameEntityACK.DeleACKCallback callback)
    {
        _GameAck.AddCallback(funcID, callback);
    }

    public void Update()
    {
        if (_status == ConnectStatus.None) return;

        if (_status == ConnectStatus.BeginReconnect)
        {
            if (DateTime.Now > _StartTime)
            {
                _net.Client.Connected = false;
                StartConnect(true);
            }
        }
        else if (_status == ConnectStatus.Connecting)
        {
            // A connect that has been pending for more than 120 seconds is restarted, keeping the
            // same reconnect flag.
            if ((DateTime.Now - _StartTime).TotalSeconds > 120)
            {
                StartConnect(_isReconnect);
            }
        }
        else if (_status == ConnectStatus.FinishConnect)
        {
            AfterConnect();
        }
        else if (_status == ConnectStatus.Failed)
        {
            _status = ConnectStatus.None;

            if (_isReconnect)
            {
                SetReconnect(true);
            }
            else
            {
                OnConnectFailed();
            }
        }
        else if (_status == ConnectStatus.Connected)
        {
            if (_nextPingTime != DateTime.MinValue)
            {
                // A ping is rescheduled only when SendPing returns true, so a failed send is tried
                // again on the next frame.
                if (((DateTime.Now - _nextPingTime).TotalSeconds > 0) && SendPing()) _nextPingTime = DateTime.Now.AddMilliseconds(PingTime());
            }

            if (_GameAck.CheckDateTimeOut())
            {
                // An ACK timeout triggers a reconnect only when more than ACKTimeOutSeconds.Value
                // milliseconds have passed since the connection was established.
                if ((DateTime.Now - _StartTime).TotalMilliseconds > ConstValue.ACKTimeOutSeconds.Value)
                {
                    SetReconnect(false);
                }
            }

            // Setting NeedWait pauses input reading while the connection stays up.
            if (!_needWait)
                UpdateNetInput();
        }
    }

    public virtual void OnConnectFailed()
    {
        ErrorMessage("英雄，你的网络有问题，请重新登录！");
    }

    protected void ErrorMessage(string Content)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd);
        var tip = new CommonTipStruct();
        tip.BtnNum = 1;
        tip.Content = Content;
        AllWndInstance.Instance.ReconnectConfirmWndIns.SetData(tip, false);
    }

    public void OnPing()
    {
        _nextPingTime = DateTime.Now.AddMilliseconds(PingTime());
    }

    protected void _OnExecACK(ViIStream IS)
    {
        ulong entityID;
        IS.Read(out entityID);

        ushort funcID;
        IS.Read(out funcID);

        OnExecACK(entityID, funcID);
    }

    public void OnExecACK(ulong entityID, ushort funcID)
    {
        _GameAck.Ack(funcID);
    }

    public abstract void OnConnect();

    public abstract void UpdateNetInput();

    public abstract bool SendPing();

    public abstract int PingTime();

    protected abstract void _OnLoginResult(ViIStream IS);
}
