/*
 * Runs the game client's startup, per-frame updates, login and server callbacks. Start sets
 * resource paths, registers entity types, hooks its handlers into the RPC manager and starts a
 * provisional timer from the local clock. OnGameStart restarts that timer with server values once
 * the server replies. Update0 and Update1 pump the shared subsystems and both connections.
 * SetServerName must pick a server index before Login, which looks that index up in the login
 * window's server list and opens the cell connection. Login results and the self-entity callback
 * then drive the UI and SDK reporting, and reuse ServerIdx and ServerName.
 */
using UnityEngine;
using System;
using LitJson;

public class GameApplication
{
    /// <summary>
    /// Set to true only as the last step of Start, after the RPC manager and timer are running.
    /// </summary>
    public static bool DataMoudleIsStarted = false;

    /// <summary>
    /// Invoked by OnDataCompleted0 when data stage 0 finishes, before stage 1 starts loading.
    /// </summary>
    public DeleDataLoaded Data0LoadedCallback;
    /// <summary>
    /// Invoked by OnDataCompleted1 once data stage 1 finishes.
    /// </summary>
    public DeleDataLoaded Data1LoadedCallback;
    public DeleDataLoaded Data2LoadedCallback;
    public delegate void DeleDataLoaded();

    public int ServerIdx = 0;
    public string ServerName = string.Empty;
    public string ServerNote = string.Empty;
    private GameDataManager _dataManager = new GameDataManager();
    private ViRPCExecerManager _RPCManager = new ViRPCExecerManager(true);
    private CellConnect _cellConnect = new CellConnect();
    private RoomConnect _roomConnect = new RoomConnect();
    public static GameApplication Instance = null;
    private string _accountName = string.Empty;
    private string _accountPassWd = string.Empty;
    /// <summary>
    /// Handle for the local player's level-change subscription. It is ended before each new attach
    /// in OnSelfEntityCreated, and by ClearLevelCallback.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _levelCallback = new ViAsynCallback<ViReceiveDataNode, object>();


    public delegate void DeleCreateLocalPlayer();

    public GameApplication()
    {

    }

    public ViNet Net
    {
        // The cell connection's network object, which is also handed to the RPC manager in Start.
        get { return _cellConnect._net; }
    }

    public ViEntityManager EntityManager
    {
        get { return _RPCManager.EntityManager; }
    }

    public ViRPCExecerManager RPCManager
    {
        get { return _RPCManager; }
    }

    public float DeltaTime
    {
        get
        {
            // Scales the frame time by the integer value of the time-scale constant. For example,
            // 0.016 seconds with a scale of 2 gives 0.032.
            return Time.deltaTime * (int)ConstValue.VALUE_TimeScale;
        }
    }

    public CellConnect CellConn
    {
        get { return _cellConnect; }
    }

    public RoomConnect RoomConn
    {
        get { return _roomConnect; }
    }

    //判断是否和房间连接
    public bool IsRoomConnect()
    {
        // True only while the room connection's status is Connected.
        return _roomConnect.IsLoaded;
    }

    public void SetServerName(string kName, int kIdx)
    {
        ServerName = kName;
        ServerIdx = kIdx;
        HayUtil.Debug.Log("SetServerName,ServerName:" + ServerName + " ServerIdx:" + ServerIdx);
        Debug.Log("SetServerName,ServerName:" + ServerName + " ServerIdx:" + ServerIdx);
    }

    public string GetServerName()
    {
        return ServerName;
    }

    public void Start()
    {
        // Resets Unity's time scale so that Time.deltaTime, and therefore DeltaTime, is unscaled
        // at startup.
        Time.timeScale = 1.0f;
        InitPlatform();
        // The tick count is cast to uint, so only its low 32 bits seed the generator.
        ViRandom.Seed = (uint)System.DateTime.Now.Ticks;
        ResourceManager.Start();

        // Entity type ids 11 and 12 and the command invokers are set up before the RPC manager is
        // started on the network.
        _InitEntityTypes();

        _RPCManager.SystemMessageExecer = new ViRPCExecerManager.OnSystemMessage(OnSystemMessage);
        _RPCManager.OnLoginResult = new ViRPCExecerManager.DeleLoginResult(OnLoginResult);
        _RPCManager.OnSelfCreatedExecer = new ViRPCExecerManager.OnSelfCreated(OnSelfEntityCreated);
        _RPCManager.OnSelfMessageExecer = new ViRPCExecerManager.OnSelfMessage(OnSelfMessage);
        _RPCManager.OnExecBussyExecer = new ViRPCExecerManager.OnExecBussyMessage(OnRPCExecBussy);

        _RPCManager.OnEntityEnterExecer = new ViRPCExecerManager.OnEntityEnter(OnEntityEnter);
        _RPCManager.OnEntityLeaveExecer = new ViRPCExecerManager.OnEntityLeave(OnEntityLeave);
        _RPCManager.OnGameStartExecer = new ViRPCExecerManager.DeleGameStart(OnGameStart);
        _RPCManager.OnGameTimeExecer = new ViRPCExecerManager.DeleGameTime(OnGameTime);
        // ACK replies go straight to the cell connection, which clears the matching pending
        // entries in its ACK tracker.
        _RPCManager.OnExecACKExecer = new ViRPCExecerManager.OnExecACK(CellConn.OnExecACK);

        _RPCManager.SELF_PROPERTY_MASK = 6;
        _RPCManager.OTHER_PROPERTY_MASK = 4;

        // Every handler above must be assigned before this call.
        _RPCManager.Start(Net);

        //设置时区
        var startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        var timeSecond = (long)(System.DateTime.Now - startTime).TotalSeconds;
        // Zone offset in hundredths of a second. For example, a zone value of 8 gives 8*3600*100 =
        // 2,880,000.
        var timeZone = (int)ConstValue.VALUE_TimeZone * 3600 * 100;
        // The start time is in hundredths of a second: seconds times 100 plus the zone offset.
        // OnGameStart replaces it with server time later.
        ViTimerInstance.Start(timeSecond * 100L + timeZone, 0L, (uint)ConstValue.VALUE_TimerSpan.Value,
            (uint)ConstValue.VALUE_TimerRollSize.Value, (uint)ConstValue.VALUE_TimerRollSize.Value);
        DataMoudleIsStarted = true;
    }

    public void End()
    {

    }

    public static void InitPlatform()
    {
        // Sets the asset bundle root for each platform. Any platform not listed leaves
        // ResourceManager.Path unchanged.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsWebPlayer:
                {
                    ResourceManager.Path = Application.dataPath + "/assetbundles/";
                }
                break;
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                {
                    ResourceManager.Path = "file://" + Application.dataPath + "/StreamingAssets/";
                }
                break;
            case RuntimePlatform.OSXEditor:
                {
                    ResourceManager.Path = "file://" + Application.dataPath + "/StreamingAssets/";
                }
                break;
            case RuntimePlatform.Android:
                {
                    // On Android, assets are read from inside the package through a jar URL, and
                    // "!/assets/" marks the path within it.
                    ResourceManager.Path = "jar:file://" + Application.dataPath + "!/assets/";
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                {
                    ResourceManager.Path = "file://" + Application.dataPath + "/Raw/";
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Per-frame input side: async delegates, frame-end callbacks, expressions, local movement
    /// requests, and then both connections' state machines.
    /// </summary>
    public void Update0()
    {
        float deltaTime = DeltaTime;

        // These two interfaces are also pumped in Update1.
        ViAsynDelegateInterface.Update();
        ViFramEndCallbackInterface.Update();
        ViExpressInterface.UpdateAll(deltaTime);

        if (Player.LocalPlayer != null)
            Player.LocalPlayer.UpdateReqMoveTo(deltaTime);

        // Each call advances a GameConnect state machine: connect completion, retries, pings, ACK
        // timeouts and reading input.
        _cellConnect.Update();
        _roomConnect.Update();
    }

    /// <summary>
    /// Per-frame logic side: timers, tick nodes, distance notifiers, resources, entities, and
    /// finally the skill data dispatch.
    /// </summary>
    public void Update1()
    {
        float deltaTime = DeltaTime;

        ViAsynExecer.UpdateAll(deltaTime);
        ViTimerInstance.Update(deltaTime);
        ViTickNode.Update(deltaTime);
        ViLodTickNode.Update(deltaTime);
        ViDistNotifier.UpdateList();
        ViDistInNotifier.UpdateList();
        ViDistOutNotifier.UpdateList();
        ViAsynDelegateInterface.Update();
        ResourceManager.Update(deltaTime);
        ViFramEndCallbackInterface.Update();
        GameEntityManager.UpdateEntity();

        SkillExportDataSerializeModule.Dispatch();
    }

    public void Login(string account, string passwd, byte logintype, string deviceId = "", string token = "", byte channel=0)
    {
        Debug.Log("account = " + account + "  logintype = " + logintype + "  deviceId = " + deviceId + "  channel = " + channel);
        // An empty account closes the waiting window and returns without connecting.
        if (string.IsNullOrEmpty(account))
        {
            UICommon.CloseWaitingWnd();
            return;
        }

        // ServerIdx comes from SetServerName. If the login window has no entry for it, nothing is
        // connected.
        if (!AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(ServerIdx))
        {
            HayUtil.Debug.LogError("GameApplication,Login,ServerIdx is not exist.");
            UICommon.CloseWaitingWnd();
            return;
        }

        var serverData = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[ServerIdx];
        // The credentials are stored before the cell connection starts.
        _accountName = account;
        _accountPassWd = passwd;
        // Connects to the selected server's game IP and port. The login outcome arrives later
        // through OnLoginResult.
        _cellConnect.Start(serverData.GameIP, serverData.GamePort, account, passwd, logintype, deviceId, token, channel);

        // Runs right after the connection start is issued, without waiting for it to complete.
        SpaceDataManager.Instance.Init();
    }

    public void OnNetException()
    {
        // Called by GameConnect when ending an async connect throws. It shows notice text 169 and
        // hides the login tip.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(169).Name);
        AllWndInstance.Instance.LoginWndInstance.HideTip();
    }

    private void OnSelfMessage(ushort msgID, ulong types, ViIStream IS)
    {
        // The local player, if one exists, is told about the message id first. PlayerMessage then
        // always gets the full message.
        if (Player.LocalPlayer != null)
        {
            Player.LocalPlayer.OnServerError(msgID);
        }

        PlayerMessage.OnServerMessage(msgID, types, IS);
    }

    private void OnEntityEnter(ViRPCExecer execer)
    {
    }

    private void OnEntityLeave(ViRPCExecer execer)
    {

    }

    private void OnLoginResult(byte result)
    {
        HayUtil.Debug.Log("OnLoginResult." + (LoginResult)result);
        // The waiting window is closed for every result, including values that no case below
        // handles.
        UICommon.CloseWaitingWnd();

        switch ((LoginResult)result)
        {
            case LoginResult.OK:
                {
                    // Successful login removes the create-player window and saves the login choice
                    // to PlayerPrefs.
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, true);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                    LoginWndHelper.CheckLoginSuccessState();
                    LoginWndHelper.SaveToPlayerPrefs(false);
                }
                break;
            case LoginResult.ERROR_VERSION:
                {
                    HayUtil.Debug.LogWarning("FOMAT_ErrorVersion");
                    _TestPopDiffVersionMessage();
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            // Another login took over: both connections are dropped, and the message text depends
            // on whether the create-character window is open.
            case LoginResult.NEW_LOGIN:
                {
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                    DisconnectAll();
                    var createwndopen = AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen();
                    // Both the OK callback and the close callback go back to the main title, but
                    // only when the create-character window was not open.
                    UICommon.ShowMessageBox(UICommon.GetTextName(createwndopen ? 77253 : 77256), () =>
                    {
                        if (!createwndopen)
                        {
                            cGameChiefDispatcher.Instance.ExitGameToMainTitle();
                        }
                    }, null, false, 1, false, null, () =>
                    {
                        if (!createwndopen)
                        {
                            cGameChiefDispatcher.Instance.ExitGameToMainTitle();
                        }
                    });
                }
                break;
            case LoginResult.ERROR_PASSWD:
                {
                    _TestPopEmptyPassWdMessage();
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            case LoginResult.ERROR_ACCOUNT:
                {
                    _TestPopErrorAccountWdMessage();
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            case LoginResult.DISABLE_ACCOUNT:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(167).Name);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            case LoginResult.REGISTER_OK:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(168).Name);
                    // The login sub-panel is reopened only when the success-state check returns
                    // false.
                    if (!LoginWndHelper.CheckLoginSuccessState())
                    {
                        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
                    }
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                    LoginWndHelper.SaveToPlayerPrefs(false);
                }
                break;
            case LoginResult.RECONNECT_FAILED:
                {
                    // Both connections are dropped first. Confirming the notice then exits to the
                    // main title through OnReconnectFailedCallBack.
                    DisconnectAll();
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                        ViSealedDB<UITextStruct>.Data(701).Name, OnReconnectFailedCallBack);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            // Only resets the network's token index. No UI is shown and the login tip stays as it
            // is.
            case LoginResult.TOKEN_INVALID:
                Net.ResetTokenIndex();
                break;
            case LoginResult.SAME_PKT:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                        ViSealedDB<UITextStruct>.Data(702).Name);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                    // After the notice, the network's packet index is reset.
                    Net.ResetPktIndex();
                }
                break;
            case LoginResult.SAME_ENTITY_ID:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                        ViSealedDB<UITextStruct>.Data(703).Name);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            case LoginResult.DISABLE_ACCOUNT_FORCE:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    // Uses the same exit-to-title callback as a failed reconnect.
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                        ViSealedDB<UITextStruct>.Data(704).Name, OnReconnectFailedCallBack);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
            case LoginResult.RECONNECT_SUCCESS:
                // Hands off to the cell connection, which resends the unacknowledged packets.
                _cellConnect.ReconnectSuccess();
                break;
            case LoginResult.THIRD_CHANNEL_MKSDK_ERROR_ACCOUNT:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(711).Name);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                    // Asks the SDK to run its login again after the account error notice.
                    SdkManagerNew.Instance.CheckLoginAgain();
                }
                break;
            case LoginResult.LOGIN_QUEUE:
                {
                    UICommon.ShowMessageBox(UICommon.GetTextName(90501220), null, null, false, 1, false, null, null, null);
                    AllWndInstance.Instance.LoginWndInstance.HideTip();
                }
                break;
        }
    }

    public void DisconnectAll()
    {
        // Each ForceDisconnect does nothing if that connection's status is already None.
        _cellConnect.ForceDisconnect();
        _roomConnect.ForceDisconnect();
    }

    private void OnReconnectFailedCallBack()
    {
        // 确定退出
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();
    }

    private void _TestPopDiffVersionMessage()
    {
        var title = ConstValue.FOMAT_ErrorVersion.Name;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        // Passes _ClosePopDele, so closing this notice deactivates the TouchNotice window.
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(6).Name, _ClosePopDele);
    }

    private void _TestPopNewLoginMessage()
    {
        var title = ConstValue.FOMAT_NewLogin.Name;
        var content = ConstValue.FOMAT_NewLogin.Desc;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(5).Name);
    }

    private void _TestPopEmptyPassWdMessage()
    {
        var title = ConstValue.FOMAT_EmptyPassWd.Name;
        var content = ConstValue.FOMAT_EmptyPassWd.Desc;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(170).Name);
    }

    private void _TestPopErrorAccountWdMessage()
    {
        var title = ConstValue.FOMAT_ErrorAccount.Name;
        var content = ConstValue.FOMAT_ErrorAccount.Desc;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(7).Name);
    }

    private void _ClosePopDele()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, true);
    }

    private void OnGameTime(long timeAccumulate)
    {
        // Resynchronises the timer to the server's accumulated time.
        ViTimerInstance.SetTime(timeAccumulate);
    }

    private void OnGameStart(long time1970, long timeAccumulate)
    {
        // Restarts the timer from server values, replacing the local-clock start that Start made.
        ViTimerInstance.Start(time1970, timeAccumulate, (uint)ConstValue.VALUE_TimerSpan.Value, (uint)ConstValue.VALUE_TimerRollSize.Value,
        (uint)ConstValue.VALUE_TimerRollSize.Value);
        WatchMemoryStart();
    }

    private void OnRPCExecBussy(ulong entityID, ushort funcID)
    {
    }

    private void OnDataCompleted0()
    {
        if (Data0LoadedCallback != null) Data0LoadedCallback();
        // The completion callback is switched before Load1 starts. Otherwise finishing stage 1
        // would run this handler again and start Load1 a second time.
        _dataManager.DataCompletedCallback = OnDataCompleted1;
        _dataManager.Load1();
    }

    private void OnDataCompleted1()
    {
        if (Data1LoadedCallback != null) Data1LoadedCallback();
    }

    private void OnSelfEntityCreated(ViRPCExecer execer)
    {
        Debug.Log("OnSelfEntityCreated");
        // The self entity is either an Account (login stage) or a Player (in game). Any other type
        // only reaches the final log.
        Account account = execer.Entity as Account;

        if (account != null)
        {
            HayUtil.Debug.Log("Account创建成功:");

            // Starts the cell connection's ping schedule and resets its reconnect-confirm count.
            _cellConnect.LoginSuccess();
            return;
        }
        else
        {
            Debug.Log("OnSelfEntityCreated,II");
            var selfPlayer = execer.Entity as Player;
            Debug.Log("OnSelfEntityCreated,selfPlayer:" + selfPlayer);
            if (selfPlayer != null)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, true);
                // Hands the new local player to the controller before any of the
                // Player.LocalPlayer reads below.
                LocalPlayerControler.Instance.Start(selfPlayer);
                if(GameWorld.Instance.IsInBigSpace())//大主城的时候不会返回养成wnd
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, true);
                cMainCameraManager.Instance.PlaySceneCameraMovie();

                string state = string.Empty;
                // The create-role state is reported once: the flag is cleared here, so later
                // entries report an empty state.
                if (LoginWndHelper.IsFromCreateRoleUI)
                {
                    state = ((int)eReportStastisState.CreateRole).ToString();
                    LoginWndHelper.IsFromCreateRoleUI = false;
                }
                else
                {
                    state = string.Empty;
                }


                if (SdkManagerNew.Instance.HasSdk())
                {
                    if (SdkManagerNew.Instance.IsLinYouSDK())
                    {
                        //上传uid
                        JsonData data = new JsonData();
                        // The same JsonData object is reused. It is cleared after sending the uid
                        // so that the field is not sent again with the role data.
                        data["userID"] = Player.LocalPlayer.Property.AccountName.Value;
                        SdkManagerNew.Instance.SetUid(data.ToJson());
                        data.Clear();
                        //统计数据
                        if (state == ((int)eReportStastisState.CreateRole) .ToString())
                        {
                            // For a new role, CreateRole receives only roleName. Level, id and
                            // type are then added and sent as an operation report of type
                            // CreateRole.
                            data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
                            SdkManagerNew.Instance.CreateRole(data.ToJson());
                            //进入游戏角色创建
                            data["roleLevel"] = (int)Player.LocalPlayer.Property.Level.Value;
                            // The entity id is stored as a double in the JSON.
                            data["roleId"] = (double)Player.LocalPlayer.ID;
                            data["type"] = (int)OptType.CreateRole;
                            SdkManagerNew.Instance.ReportOptData(data.ToJson());
                        }
                        else
                        {
                            data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
                            data["roleLevel"] = (int)Player.LocalPlayer.Property.Level.Value;
                            data["roleId"] = (double)Player.LocalPlayer.ID;
                            data["type"] = (int)OptType.EnterGame;
                            SdkManagerNew.Instance.ReportOptData(data.ToJson());
                        }
                    }
                }
                // The create time is integer-divided by 100. For example, 170000000050 becomes
                // 1700000000.
                SdkManagerNew.Instance.Submit(Player.LocalPlayerID.ToString(),
                        Player.LocalPlayer.Property.PlayerName,
                        Player.LocalPlayer.Property.Level.Value.ToString(),
                        ServerIdx.ToString(),
                        ServerName,
                        (long)Player.LocalPlayer.Property.CreateTime.Value / 100,
                        state);

                SdkManagerNew.Instance.StatisticData();

                SdkManagerNew.Instance.SendGetuiPushClientId();
                // The old subscription is ended before attaching again, so re-creating the player
                // does not stack level handlers.
                _levelCallback.End();
                Player.LocalPlayer.Property.Level.CallbackList.Attach(_levelCallback, _OnLevelCallback);
                

                // Difference between the total-time control property and the server time. The
                // online-reward red point is shown only when it is positive.
                long seconds = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME).Time - ViTimerInstance.SeverTime;
                var luaView = ViLua.GetLuaView("OnlineRewardWnd");
                luaView.SetField("OnLineRedPoint", seconds>0);
                LoginWndHelper.SaveServerToLocal();

                SdkManagerHelper.SendPayStateResult();
            }
        }

        HayUtil.Debug.Log("OnSelfEntityCreated,LocalPlayer:" + Player.LocalPlayer);
    }

    public void ClearLevelCallback()
    {
        _levelCallback.End();
    }

    /// <summary>
    /// Fires on each local player level change and submits the same fields as entering the game,
    /// but with the LevelUp state.
    /// </summary>
    private void _OnLevelCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        HayUtil.Debug.Log("GameApplication,_OnLevelCallback,LocalPlayer:" + Player.LocalPlayer);
        if (Player.LocalPlayer != null)
        {
            string state = ((int)eReportStastisState.LevelUp).ToString();
            SdkManagerNew.Instance.Submit(Player.LocalPlayerID.ToString(),
                     Player.LocalPlayer.Property.PlayerName,
                     Player.LocalPlayer.Property.Level.Value.ToString(),
                     ServerIdx.ToString(),
                     ServerName,
                     (long)Player.LocalPlayer.Property.CreateTime.Value / 100,
                     state);
        }
    }

    private void _InitEntityTypes()
    {
        // Maps entity type ids to their executor factories. Start calls this before the RPC
        // manager starts.
        ViEntityType.Register(11, AccountCellClientExecer.Create);
        ViEntityType.Register(12, PlayerCellClientExecer.Create);
        ViGameUnitCommandInvoker.Start();
        PlayerCommandInvoker.Start();
        AccountCommandInvoker.Start();
    }

    private void WatchMemoryStart()
    {
    }

    private void OnSystemMessage(ushort funcID, ViIStream IS)
    {
    }

    public void LoadData()
    {
        // The data load chain always starts from stage 0. OnDataCompleted0 moves it on to stage 1.
        _dataManager.DataCompletedCallback = OnDataCompleted0;
        _dataManager.Load0();
    }

    private string TimeNow()
    {
        // Returns a log prefix such as "[14:05:09] ".
        return "[" + System.DateTime.Now.ToString("HH:mm:ss") + "] ";
    }

    public void Quit()
    {
        // Kills the process at once, so End and DisconnectAll are not run.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
}
