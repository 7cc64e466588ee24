using System;

/// <summary>
/// The connection to a battle room (Player.OnRoomIP): logs in with the room token, hands the room's
/// calls on the local player to the player's room execer (PlayerRoomClientMethod) and its other
/// packets to the RPC manager, and from StartBattle to FinishBattle expects the room's pings
/// (Player.OnRoomPing); a ping that does not come in time starts a reconnect.
/// </summary>
public class RoomConnect : GameConnect
{
    private int _token;
    private PlayerRoomClientExecer _execer = PlayerRoomClientExecer.Create();

    public RoomConnect()
    {
        _invoker.Start(_net);
    }

    public void Start(string ip, UInt16 port, Int32 token)
    {
        _token = token;
        Connect(ip, port);
    }

    public void StartBattle()
    {
        LoginSuccess();
    }

    public void FinishBattle()
    {
        ForceDisconnect();
    }

    public override void OnConnect()
    {
        _execer.SetEntity(Player.LocalPlayer);
        _net.Client.ResetSendStream(CellConnect.LOGIN_FLAG);
        _net.OS.Append(Player.LocalPlayerID);
        _net.OS.Append(_token);
        RPC.SendMessage();
    }

    public override void UpdateNetInput()
    {
        _net.Update();
        ushort flag;
        ViIStream IS;
        while (_net.GetIStream(out flag, out IS))
        {
            // The room calls the player by the room's own numbering, not the cell's.
            if ((ViRPCMessage)flag == ViRPCMessage.ENTITY_EXEC)
            {
                ulong ID;
                ushort funcID;
                IS.Read(out ID);
                IS.Read(out funcID);
                if (ID == _execer.ID())
                    _execer.OnMessage(funcID, IS);
            }
            else
                GameApplication.Instance.RPCManager.OnMessage(flag, IS);
        }
    }

    /// <summary>
    /// The room pings the client, never the other way: reaching the ping time means its ping is late.
    /// </summary>
    public override bool SendPing()
    {
        SetReconnect(false);
        return true;
    }

    public override int PingTime()
    {
        return CellConnect.PING_TIME;
    }

    protected override void _OnLoginResult(ViIStream IS)
    {
        byte result;
        IS.Read(out result);
        GameApplication.Instance.RPCManager.OnLoginResult(result);
    }
}
