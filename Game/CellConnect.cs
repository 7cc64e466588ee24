using System;
using UnityEngine;

/// <summary>
/// The connection to the cell server: connects, sends the login message (account, password, login type,
/// device, token, channel) with the LOGIN_FLAG flag, hands every packet to the RPC manager, pings through
/// the Account entity, and logs in again with the reconnect token after a reconnect.
/// </summary>
public class CellConnect : GameConnect
{
    // The login message's flag: the one before ViRPCMessage's first.
    public const ushort LOGIN_FLAG = 0;

    // Milliseconds between pings once logged in.
    public const int PING_TIME = 30000;

    // Reset before each create request (Account.CreateRole).
    public int _OneByOneCount = 0;

    private string _account;
    private string _passwd;
    private byte _loginType;
    private string _deviceId;
    private string _token;
    private byte _channel;

    public CellConnect()
    {
        _invoker.Start(_net);
    }

    public void Start(string ip, int port, string account, string passwd, byte logintype, string deviceId, string token, byte channel)
    {
        _account = account;
        _passwd = passwd;
        _loginType = logintype;
        _deviceId = deviceId;
        _token = token;
        _channel = channel;
        ViEntitySerialize.EntityManager = GameApplication.Instance.RPCManager.EntityManager;
        Connect(ip, port);
    }

    public override void OnConnect()
    {
        byte loginType = _loginType;
        string token = _token;
        if (_isReconnect && Account.Instance != null)
        {
            loginType = (byte)ViRPCLoginType.LOGIN_RECONNECT;
            token = Account.Instance.Property.ReconnectToken.Value;
        }
        _net.Client.ResetSendStream(LOGIN_FLAG);
        _net.OS.Append(_account);
        _net.OS.Append(_passwd);
        _net.OS.Append(loginType);
        _net.OS.Append(_deviceId);
        _net.OS.Append(token);
        _net.OS.Append(_channel);
        RPC.SendMessage();
    }

    public override void UpdateNetInput()
    {
        GameApplication.Instance.RPCManager.Update();
    }

    public override bool SendPing()
    {
        if (Account.Instance == null)
            return false;
        AccountClientCellInvoker.Ping(Account.Instance, ViTimerInstance.Time1970);
        return true;
    }

    public override int PingTime()
    {
        return PING_TIME;
    }

    protected override void _OnLoginResult(ViIStream IS)
    {
        byte result;
        IS.Read(out result);
        GameApplication.Instance.RPCManager.OnLoginResult(result);
    }
}
