/*
 * Drives the login screen's main sub-panel: it builds and shows the chosen server, the account
 * greeting and a showcase hero model, and it routes clicks to the other login sub-panels or to the
 * SDK and game login calls. Show runs first each time the panel opens. It fills the server
 * dictionary on the shared LoginWndInstance, either from the local ServerConfigViewStruct table or
 * by parsing the server-list string, and then _InitData reads that dictionary. The showcase hero
 * comes from an HTTP query for the current server, or falls back to TestID. AddReference must run
 * before Show or any handler, because every cached widget field is null until it does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using Com.Game.Module;

public class LoginWndComponent : BaseSubPanelComp
{
    /// <summary>
    /// Assigned from outside, not found by AddReference; the hero-model container and name-plate
    /// widgets are looked up under this object, while the buttons are looked up under this
    /// component's own transform.
    /// </summary>
    [HideInInspector]
    public GameObject WndObject;

    UILabel _LblPlayerTitle;
    UISprite _spBg;
    GameObject _ModContainer;
    UILabel _lblPlayerName;
    UILabel _welcomeLabel;

    UILabel _serverInfoLabel;
    UILabel _accountInfoLabel;
    GameObject _goBtnServerList;
    GameObject _goBtnPlayerAccount;
    GameObject _goBtnEnterGame;
    GameObject _goBtnRegister;
    GameObject _goBtnCopyright;
    GameObject _goBtnSwitchAccount;
    GameObject _goBtnAccountManage;
    GameObject _goBtnSwitchLobby;
    GameObject _goBtnGameCenter;
    UILabel _publishVersion;
    GameObject _goBtnLog;
    GameObject _goLogWindow;
    GameObject _goBtnLogClose;
    UILabel _goLogLabel;
    GameObject _goBtnQQLogin;
    GameObject _goBtnWeiXinLogin;
    /// <summary>
    /// Decides the tourist login branch in _EnterGame; _InitData sets it from whether
    /// RegisterAccount is empty, and CheckBtnState overwrites it when an SDK is present.
    /// </summary>
    bool m_bIsTourist = false;

    /// <summary>
    /// Guards the one-time work in Show (login music, callboard window); AddReference also reads it
    /// to decide whether to reset the name label.
    /// </summary>
    bool _init;
    int _loadCount;
    /// <summary>
    /// True while requestServerList is pending; the server-list and account button handlers return
    /// early while it is set.
    /// </summary>
    bool _coroutining;

    GameObject _modGo;
    /// <summary>
    /// Animator state name from the pose data, kept so OnEnable can replay it after the panel is
    /// re-enabled.
    /// </summary>
    string _modPose;
    /// <summary>
    /// UI width in virtual units, camera aspect times the root's manual height, e.g. 16/9 × 720 =
    /// 1280; used with _height to centre the name plate and to test for narrow screens.
    /// </summary>
    float _width;
    float _height;

    /// <summary>
    /// Hero id used whenever no valid remote hero data is available; OnSetZhuZaiPlayer passes it to
    /// SetZhuZaiPlayer.
    /// </summary>
    public int TestID = ConstValue.SetImageShow.Value;

    [HideInInspector]
    public bool IsResetZhuZaiInfo = true;

    /// <summary>
    /// Order matters: the logo window is destroyed, buttons are set, the server dictionary is
    /// filled and _InitData runs, and only then is hero info requested, because RequestZhuZaiInfo
    /// looks up the current server in ServerDataDic.
    /// </summary>
    public override void Show()
    {
        base.Show();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGO2, true);
        if (!_init)
        {
            _init = true;
            SoundManager.Instance.PlayBG("login", 1.0f);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CALLBOARD);
        }

        CheckBtnState();

        // When only outer-network servers are shown, the list is parsed once; later Shows reuse it
        // because RequestServerList stays true. Otherwise the local table is rebuilt on every
        // Show, and RecoverData runs only the first time.
        if (PublishVersion.OnlyDisplayOutNetServer)
        {
            if (!AllWndInstance.Instance.LoginWndInstance.RequestServerList)
            {
                _coroutining = true;
                StartCoroutine(requestServerList(MiscUpdater.instance.serverListInfo));
            }
            else
            {
                _InitData();
            }
        }
        else
        {
            prepareLocalServerList();
            if (!AllWndInstance.Instance.LoginWndInstance.RequestServerList)
            {
                AllWndInstance.Instance.LoginWndInstance.RequestServerList = true;
                AllWndInstance.Instance.LoginWndInstance.RecoverData();
            }
            _InitData();
        }

        if (IsResetZhuZaiInfo)
        {
            IsResetZhuZaiInfo = false;
            SetZhuZaiInfo();
            HayUtil.Debug.Log("LoginWndComponent,IsResetZhuZaiInfo");
        }
        else
        {
            HayUtil.Debug.Log("LoginWndComponent,_modGo:" + _modGo);
            if (_modGo == null)
            {
                SetZhuZaiInfo();
            }
        }
    }

    /// <summary>
    /// Stopping all coroutines here also cancels any pending hero request or model load, so no
    /// model is spawned while the panel is hidden.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        StopAllCoroutines();
    }

    /// <summary>
    /// The remote query is made only for outer-network builds that have an info address; any other
    /// case shows the default TestID hero at once.
    /// </summary>
    void SetZhuZaiInfo()
    {
        if (!PublishVersion.OnlyDisplayOutNetServer || string.IsNullOrEmpty(VersionChecker.instance.mZhuZaiInfoAddress))
        {
            OnSetZhuZaiPlayer();
        }
        else
        {
            StopCoroutine(RequestZhuZaiInfo());
            StartCoroutine(RequestZhuZaiInfo());
        }
    }

    /// <summary>
    /// Downloads a JSON array and picks the entry whose server_id equals the current server's idx.
    /// Every failure path (network error, an error marker in the text, an empty list, no known
    /// current server, no matching entry, empty name or avatar ≤ 0) ends in OnSetZhuZaiPlayer, so a
    /// hero is always set up.
    /// </summary>
    IEnumerator RequestZhuZaiInfo()
    {
        WWW www = new WWW(DynUrlParser.AlterURL(VersionChecker.instance.mZhuZaiInfoAddress));
        yield return www;
        // On a transport error the default hero is shown and the touch-notice window is activated
        // to show a network-failure message.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("RequestZhuZaiInfo,www.error:" + www.error);
            OnSetZhuZaiPlayer();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "网络异常，主宰信息获取失败！");
            yield return null;
            yield break;
        }

        // A response body containing the word "error" anywhere counts as a failure, even if it is
        // valid JSON.
        if (www.isDone && !www.text.Contains("error"))
        {
            List<JsonData> json_list = LitJson.JsonMapper.ToObject<List<JsonData>>(www.text);
            Debug.Log("www.text:" + www.text);
            if (json_list == null || json_list.Count < 1)
            {
                OnSetZhuZaiPlayer();
                HayUtil.Debug.LogError("error, 主宰信息消息错误!!,www.text:" + www.text);
            }
            else
            {
                // The current server is the one at GameApplication's ServerIdx, or the
                // DefaultURLServerID entry if that is missing; -1 means neither exists in
                // ServerDataDic.
                int curr_server_id = -1;
                if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(GameApplication.Instance.ServerIdx))
                {
                    var server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];
                    curr_server_id = server_data.idx;
                }
                else if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(ConstValue.DefaultURLServerID.Value))
                {
                    var server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[ConstValue.DefaultURLServerID.Value];
                    curr_server_id = server_data.idx;
                }
                if (curr_server_id > -1)
                {
                    var is_empty = true;
                    var imax = json_list.Count;
                    for (int i = 0; i < imax; i++)
                    {
                        JsonData json_data = json_list[i];
                        // server_id and Avatar are read as strings and converted, so they may come
                        // as JSON numbers or numeric strings; a non-numeric value makes Convert
                        // throw and ends the coroutine.
                        if (curr_server_id == Convert.ToInt32(json_data["server_id"].ToString()))
                        {
                            var player_name = json_data["Name"].ToString();
                            var avatar_id = Convert.ToInt32(json_data["Avatar"].ToString());
                            // ZhuZaiOwner is optional; when it is absent the id stays 0, which
                            // SetZhuZaiPlayer treats as "no owner" and uses the silver badge.
                            var zhuzaiowner_id = 0L;
                            if (json_data.Keys.Contains("ZhuZaiOwner"))
                            {
                                zhuzaiowner_id = Convert.ToInt64(json_data["ZhuZaiOwner"].ToString());
                            }
                            if (string.IsNullOrEmpty(player_name) || avatar_id <= 0)
                            {
                                OnSetZhuZaiPlayer();
                            }
                            else
                            {
                                SetZhuZaiPlayer(player_name, avatar_id, zhuzaiowner_id);
                            }
                            // Only the first matching entry is used; is_empty stays true only when
                            // no entry matched, which sends control to the default hero below.
                            is_empty = false;
                            break;
                        }
                    }
                    if (is_empty)
                    {
                        OnSetZhuZaiPlayer();
                    }
                }
                else
                {
                    OnSetZhuZaiPlayer();
                }
            }

            www.Dispose();

            yield return new AsyncOperation();
        }
        else
        {
            Debug.Log("RequestZhuZaiInfo,else,www.error:" + www.error);
            OnSetZhuZaiPlayer();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "网络异常，主宰信息获取失败！");
        }
    }

    /// <summary>
    /// Default display name taken from UI text id 77233.
    /// </summary>
    string GetPlayerName()
    {
        return UICommon.GetTextName(77233);
    }

    /// <summary>
    /// Fallback used by every failure path: the default name with the TestID hero and owner id 0.
    /// </summary>
    void OnSetZhuZaiPlayer()
    {
        var player_name = GetPlayerName();
        SetZhuZaiPlayer(player_name, TestID, 0);

        Debug.Log("OnSetZhuZaiPlayer,TestID:" + TestID);
    }

    void SetPlayerName(string player_name)
    {
        if (null != _lblPlayerName)
        {
            _lblPlayerName.text = player_name;
        }
    }

    /// <summary>
    /// Sets the name, looks up the hero and starts its model load, then picks the badge: owner id ≤
    /// 0 gives sprite "HuiZhang_Yin" with text 90301080, any positive id gives "HuiZhang" with text
    /// 14044. When the hero id has no HeroStruct, the call falls back to the TestID hero through
    /// OnSetZhuZaiPlayer, and that nested call sets the badge before this one sets it again.
    /// </summary>
    public void SetZhuZaiPlayer(string player_name, int hero_id, long zhuzaiowner_id)
    {
        SetPlayerName(player_name);
        HeroStruct hero_item = ViSealedDB<HeroStruct>.GetData(hero_id);

        Debug.Log("SetZhuZaiPlayer,player_name:" + player_name + " hero_id:" + hero_id + " zhuzaiowner_id:" + zhuzaiowner_id + " hero_item:" + hero_item);

        if (null != hero_item)
        {
            LoadMod(hero_item);
        }
        else
        {
            OnSetZhuZaiPlayer();
        }
        if (zhuzaiowner_id <= 0)
        {
            _spBg.spriteName = "HuiZhang_Yin";
            _LblPlayerTitle.text = UICommon.GetTextName(90301080);
        }
        else
        {
            _spBg.spriteName = "HuiZhang";
            _LblPlayerTitle.text = UICommon.GetTextName(14044);
        }
    }

    /// <summary>
    /// Unity calls this on re-enable; replaying the saved state restarts the pose animation, which
    /// the Animator does not keep on its own after the object is deactivated.
    /// </summary>
    void OnEnable()
    {
        if (null != _modGo)
        {
            _modGo.GetComponent<Animator>().Play(_modPose);
        }
    }

    /// <summary>
    /// Destroys any earlier model, waits 0.3 s, then spawns the hero prefab under the scene root.
    /// Pose data stores values in hundredths, so LoginAngle_Y 18000 gives 180° and LoginScale 100
    /// gives scale 1. Without pose data the model is loaded but left unplaced, and an error is
    /// logged.
    /// </summary>
    IEnumerator AsyncLoadMod(HeroStruct hero_item)
    {
        if (null != _modGo)
        {
            Destroy(_modGo);
        }

        yield return new WaitForSeconds(0.3f);

        if (null != SceneRootAgent.SceneRoot)
        {
            _modGo = ResourceMoudle.LoadGameObject(hero_item.PrefabName, UICommon.QueryUIShowModeResType(hero_item.PrefabName));

            var poseData = ViSealedXMLHashDB<ZhuZaiPoseData, ZhuZaiPoseDataCollect>.Data(hero_item.ID);
            if (poseData == null)
            {
                HayUtil.Debug.LogError("呼叫李华，ZhuZaiPoseData内无英雄ID：" + hero_item.ID.ToString());
            }

            if (null != _modGo && poseData != null)
            {
                _modGo.transform.parent = SceneRootAgent.SceneRoot.transform;
                _modGo.transform.localEulerAngles = new Vector3(poseData.LoginAngle_X / 100f, poseData.LoginAngle_Y / 100f, poseData.LoginAngle_Z / 100f);
                _modGo.transform.localPosition = new Vector3(poseData.LoginPosition_X / 100f, poseData.LoginPosition_Y / 100f, poseData.LoginPosition_Z / 100f);
                // Screens narrower than 1.5 (e.g. 4:3 = 1.33) move the model 5.41 units to the
                // right; 16:9 (1.78) keeps the pose position.
                if (_width / _height < 1.5f)
                {
                    _modGo.transform.localPosition += new Vector3(541f / 100, 0f, 0f);
                }

                _modGo.transform.localScale = Vector3.one * (poseData.LoginScale / 100f);
                _modGo.gameObject.SetActive(true);
                _modPose = poseData.LoginPose;
                _modGo.GetComponent<Animator>().Play(_modPose);


                //同步姓名牌到主宰身上
                if (null != SceneRootAgent.SceneRoot.SceneMainCamera)
                {
                    // Places the name label over the model. The screen point is scaled to UI units
                    // by activeHeight / Screen.height and then shifted by half the UI size,
                    // because the UI origin is at the centre. For example, with Screen.height
                    // 1080, activeHeight 720 and a 1280×720 UI, point (960,540) becomes (640,360)
                    // and then (0,0).
                    Vector3 pos = SceneRootAgent.SceneRoot.SceneMainCamera.WorldToScreenPoint(_modGo.transform.position);
                    if (null != cWndManager.mUIRootAgentRef)
                    {
                        float _factor = (float)cWndManager.mUIRootAgentRef.activeHeight / Screen.height;
                        pos *= _factor;
                        pos = new Vector3(pos.x - _width / 2, pos.y - _height / 2, 0f);
                        _lblPlayerName.gameObject.SetActive(true);
                        _lblPlayerName.transform.localPosition = pos;
                    }
                }
            }
        }

        yield return new AsyncOperation();
    }

    /// <summary>
    /// Heroes with no prefab name are skipped entirely, so the old model stays and the click and
    /// drag handlers are not bound.
    /// </summary>
    void LoadMod(HeroStruct hero_item)
    {
        if (string.IsNullOrEmpty(hero_item.PrefabName))
        {
            return;
        }

        StopCoroutine(AsyncLoadMod(hero_item));
        StartCoroutine(AsyncLoadMod(hero_item));

        UIEventListener.Get(_ModContainer).onClick = OnClickPlay;
        UIEventListener.Get(_ModContainer).onDrag = RoleBgBtnOnDrag;
    }

    /// <summary>
    /// Sets the layer on the object and then, depth-first, on every descendant.
    /// </summary>
    void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    void OnClickPlay(GameObject go)
    {
    }

    /// <summary>
    /// Each drag event turns the model 6° about Y, opposite to the sign of the horizontal delta; a
    /// purely vertical drag (x = 0) does nothing.
    /// </summary>
    void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    /// <summary>
    /// Caches all widgets by fixed child paths; a renamed or missing node makes Find return null
    /// and the following GetComponent or gameObject access throws. The QQ and WeiXin buttons start
    /// hidden, and only CheckBtnState can show them.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        // _width / _height equals the UI camera's aspect, which is the ratio AsyncLoadMod tests
        // against 1.5.
        _width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
        _height = cWndManager.mUIRootAgentRef.manualHeight;

        _LblPlayerTitle = WndObject.transform.Find("ZhuZaiContainer/NameInfoContainer/LblPlayerTitle").GetComponent<UILabel>();
        _spBg = WndObject.transform.Find("ZhuZaiContainer/NameInfoContainer/Sprite").GetComponent<UISprite>();
        _ModContainer = WndObject.transform.Find("ZhuZaiContainer/ModContainer").gameObject;
        _lblPlayerName = WndObject.transform.Find("ZhuZaiContainer/NameInfoContainer/LblPlayerName").GetComponent<UILabel>();
        _welcomeLabel = transform.Find("PlayerAccountButton/LoginStateLabel").GetComponent<UILabel>();

        _serverInfoLabel = transform.Find("ServerListButton/Label").GetComponent<UILabel>();
        _goBtnServerList = transform.Find("ServerListButton").gameObject;

        _goBtnPlayerAccount = transform.Find("PlayerAccountButton").gameObject;
        _goBtnEnterGame = transform.Find("StartGameButton").gameObject;

        _goBtnRegister = transform.Find("FunBtns/RegisterButton").gameObject;
        _goBtnCopyright = transform.Find("FunBtns/CopyrightBtn").gameObject;
        _goBtnSwitchAccount = transform.Find("FunBtns/SwitchAccountButton").gameObject;
        _goBtnAccountManage = transform.Find("FunBtns/AccountManageButton").gameObject;
        _goBtnSwitchLobby = transform.Find("FunBtns/SwitchLobbyButton").gameObject;
        _goBtnGameCenter = transform.Find("FunBtns/GameCenterBtn").gameObject;
        _goBtnGameCenter.SetActive(SdkManagerNew.Instance.CheckGangtaiSdk());

        _goBtnLog = transform.Find("LogBtn").gameObject;
        _goBtnLog.SetActive(PublishVersion.DisplayVersionInfo);

        _goLogWindow = transform.Find("LogWindow").gameObject;
        _goBtnLogClose = transform.Find("LogWindow/CloseBtn").gameObject;
        _goLogLabel = transform.Find("LogWindow/LogPanel/Label").GetComponent<UILabel>();
        _goLogWindow.SetActive(false);

        _publishVersion = transform.Find("PublishVersion").GetComponent<UILabel>();
        _publishVersion.text = PublishVersion.VersionMessage;

        _goBtnQQLogin = transform.Find("FunBtns/BtnQQLogin").gameObject;
        _goBtnWeiXinLogin = transform.Find("FunBtns/BtnWeiXinLogin").gameObject;

        _goBtnQQLogin.SetActive(false);
        _goBtnWeiXinLogin.SetActive(false);
        // Before the first Show, the name label gets the default name and stays hidden until
        // AsyncLoadMod positions it over a model.
        if (!_init)
        {
            _lblPlayerName.text = GetPlayerName();
            _lblPlayerName.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each assignment replaces any earlier onClick on that button, so calling this again does not
    /// stack handlers.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_goBtnServerList).onClick = _OnBtnServerListClicked;
        UIEventListener.Get(_goBtnPlayerAccount).onClick = _OnBtnPlayerAccountClicked;
        UIEventListener.Get(_goBtnEnterGame).onClick = _OnBtnEnterGameClicked;

        UIEventListener.Get(_goBtnRegister).onClick = _OnBtnRegisterClicked;
        UIEventListener.Get(_goBtnSwitchAccount).onClick = _OnBtnSwitchAccountClicked;
        UIEventListener.Get(_goBtnAccountManage).onClick = _OnBtnAccountManageClicked;
        UIEventListener.Get(_goBtnSwitchLobby).onClick = _OnBtnSwitchLobbyClicked;

        UIEventListener.Get(_goBtnLog).onClick = _OnBtnLogClicked;
        UIEventListener.Get(_goBtnLogClose).onClick = _OnBtnLogCloseClicked;

        UIEventListener.Get(_goBtnCopyright).onClick = OnBtnCopyrightClicked;
        UIEventListener.Get(_goBtnGameCenter).onClick = _OnBtnGameCenterClicked;
    }

    void _InitXMLData()
    {

    }

    /// <summary>
    /// With the local list, the server comes from the config table at ServerIdx, or else from
    /// DefaultServerID. With a downloaded list, it comes from ServerDataDic, or else from
    /// LoginWndHelper's default. Either way the name goes on the label and to GameApplication.
    /// After that it sets the tourist flag and greeting, asks the SDK to auto-login and refreshes
    /// the buttons.
    /// </summary>
    void _InitData()
    {
        if (AllWndInstance.Instance.LoginWndInstance.IsLocalServerList)
        {
            var server_data = ViSealedDB<ServerConfigViewStruct>.GetData(GameApplication.Instance.ServerIdx);
            if (null == server_data)
            {
                server_data = ViSealedDB<ServerConfigViewStruct>.Data(ConstValue.DefaultServerID.Value);
            }
            HayUtil.Debug.Log("Server Name:" + server_data.Name);
            HayUtil.Debug.Log("Server Ip:" + server_data.GameIP);
            _serverInfoLabel.text = server_data.Name;
            GameApplication.Instance.SetServerName(server_data.Name, server_data.ID);
        }
        else
        {
            ServerData server_data;
            if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(GameApplication.Instance.ServerIdx))
            {
                server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];
            }
            else
            {
                server_data = LoginWndHelper.GetDefaultServerData();
            }
            HayUtil.Debug.Log("Server Name:" + server_data.serverName);
            HayUtil.Debug.Log("Server Ip:" + server_data.GameIP);
            if (!string.IsNullOrEmpty(server_data.serverName))
            {
                _serverInfoLabel.text = server_data.serverName;
            }
            else
            {
                _serverInfoLabel.text = string.Empty;
            }
            GameApplication.Instance.SetServerName(server_data.serverName, server_data.idx);
        }

        m_bIsTourist = string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.RegisterAccount);

        var account = AllWndInstance.Instance.LoginWndInstance.RegisterAccount;

        Debug.Log("_InitData,account:" + account);

        if (SdkManagerNew.Instance.IsLogined())
        {
            SetWelcomeInfo(SdkManagerNew.Instance.GetCommonPlayerName());
        }
        else
        {
            // With no stored account, if the iOS keychain check finds an existing entry, guest
            // credentials are loaded into the shared window so the greeting and a later login use
            // them.
            if (string.IsNullOrEmpty(account) && IosCommonMgrComp.CheckDUIToKeyChainExist())
            {
                AllWndInstance.Instance.LoginWndInstance.RegisterAccount = LoginWnd.GetGuestAccount(true);
                AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = LoginWnd.GetGuestPassword();
                account = AllWndInstance.Instance.LoginWndInstance.RegisterAccount;

                Debug.Log("string.IsNullOrEmpty(account) && IosCommonMgrComp.CheckDUIToKeyChainExist()");
            }
            // Guest accounts are greeted with a fixed guest word instead of the account string.
            if (LoginWndHelper.CheckGuest(account))
            {
                SetWelcomeInfo("游客");
            }
            else
            {
                SetWelcomeInfo(account);
            }
        }
        SdkManagerNew.Instance.AutoLogin();

        // Passing true means that, when an SDK is present, m_bIsTourist ends up true whatever was
        // computed above.
        CheckBtnState(true);
    }

    /// <summary>
    /// Does nothing without an SDK. With one it hides the register and switch-account buttons,
    /// stores is_tourist, and shows the QQ/WeiXin buttons only on the two channels tested below,
    /// binding their click handlers there.
    /// </summary>
    void CheckBtnState(bool is_tourist = false)
    {
        if (SdkManagerNew.Instance.HasSdk())
        {
            _goBtnRegister.SetActive(false);
            _goBtnSwitchAccount.SetActive(false);
            m_bIsTourist = is_tourist;
            if (SdkManagerNew.Instance.GetThirdChannel() == (int)Com.Game.Module.PlatformKey.PlatformChannel.YY ||
                SdkManagerNew.Instance.GetThirdChannel() == (int)Com.Game.Module.PlatformKey.PlatformChannel.Appstore)
            {
                _goBtnQQLogin.SetActive(true);
                _goBtnWeiXinLogin.SetActive(true);
                UIEventListener.Get(_goBtnQQLogin).onClick = OnBtnQQLogin;
                UIEventListener.Get(_goBtnWeiXinLogin).onClick = OnBtnWeiXinLogin;
            }
            else
            {
                _goBtnQQLogin.SetActive(false);
                _goBtnWeiXinLogin.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends the SDK a JSON login request, e.g. {"loginType":"QQ"}.
    /// </summary>
    void OnBtnQQLogin(GameObject go)
    {
        var sign_info = new JsonData();
        sign_info["loginType"] = "QQ";
        string strSignInfo = sign_info.ToJson();
        Debug.Log("OnBtnQQLogin,json_str:" + strSignInfo);
        SdkManagerNew.Instance.Login(strSignInfo);
    }

    /// <summary>
    /// Same request as the QQ button, with loginType "WX".
    /// </summary>
    void OnBtnWeiXinLogin(GameObject go)
    {
        var sign_info = new JsonData();
        sign_info["loginType"] = "WX";
        string strSignInfo = sign_info.ToJson();
        Debug.Log("OnBtnWeiXinLogin,json_str:" + strSignInfo);
        SdkManagerNew.Instance.Login(strSignInfo);
    }

    /// <summary>
    /// Rebuilds ServerDataDic from the config table, keyed by ID. The loop starts at index 1, so
    /// the first table row is not added. Every entry starts with status Down.
    /// </summary>
    void prepareLocalServerList()
    {
        AllWndInstance.Instance.LoginWndInstance.ServerDataDic.Clear();
        for (int i = 1; i < ViSealedDB<ServerConfigViewStruct>.Datas.Count; i++)
        {
            var temp = ViSealedDB<ServerConfigViewStruct>.Datas[i];
            ServerData server_data = new ServerData();
            server_data.idx = temp.ID;
            server_data.serverName = temp.Name;
            server_data.serverNote = temp.Note;
            server_data.GameIP = temp.GameIP;
            server_data.GamePort = temp.GamePort;
            server_data.status = (int)ServerData.Status.Down;
            AllWndInstance.Instance.LoginWndInstance.ServerDataDic[server_data.idx] = server_data;
        }
    }

    /// <summary>
    /// Despite its name, it does no download: the string passed in is parsed directly as JSON. The
    /// body runs to the end on the first step, so the dictionary, RecoverData, _InitData and the
    /// RequestServerList flag are all done before StartCoroutine returns. _coroutining is cleared
    /// only after that.
    /// </summary>
    IEnumerator requestServerList(string url)
    {
        Debug.Log("requestServerList,url:" + url);

        if (PublishVersion.OnlyDisplayOutNetServer)
        {
            prepareDownloadServerList(url);
            AllWndInstance.Instance.LoginWndInstance.RecoverData();
            _InitData();
            AllWndInstance.Instance.LoginWndInstance.RequestServerList = true;
        }
        else
        {
            prepareLocalServerList();
            AllWndInstance.Instance.LoginWndInstance.RecoverData();
            _InitData();
            AllWndInstance.Instance.LoginWndInstance.RequestServerList = true;
        }

        _coroutining = false;
        yield return null;
    }

    /// <summary>
    /// A null or empty parse returns early, leaving IsLocalServerList and ServerDataDic untouched.
    /// Otherwise the dictionary is cleared and refilled. Missing keys leave that field at
    /// ServerData's default. An entry with a repeated server_id replaces the earlier one in the
    /// dictionary, but both are appended to ServerListDownload, which is not cleared here.
    /// </summary>
    void prepareDownloadServerList(string strJson)
    {
        List<JsonData> json_list = LitJson.JsonMapper.ToObject<List<JsonData>>(strJson);
        if (json_list == null)
        {
            Debug.Log("error,json string can't parse to list!!");
            return;
        }

        if (json_list.Count < 1)
        {
            Debug.Log("json list length = " + json_list.Count);
            return;
        }

        Debug.Log("url list length = " + json_list.Count);
        AllWndInstance.Instance.LoginWndInstance.IsLocalServerList = false;
        AllWndInstance.Instance.LoginWndInstance.ServerDataDic.Clear();
        for (int i = 0, imax = json_list.Count; i < imax; i++)
        {
            JsonData json_data = json_list[i];
            ServerData server_data = new ServerData();

            if (json_data.Keys.Contains("server_id"))
            {
                server_data.idx = Convert.ToInt32(json_data["server_id"].ToString());
            }
            if (json_data.Keys.Contains("area_id"))
            {
                server_data.areaID = Convert.ToInt32(json_data["area_id"].ToString());
            }
            if (json_data.Keys.Contains("group_id"))
            {
                server_data.groupID = Convert.ToInt32(json_data["group_id"].ToString());
            }
            if (json_data.Keys.Contains("group_name"))
            {
                server_data.groupName = (string)json_data["group_name"];
            }
            if (json_data.Keys.Contains("name"))
            {
                server_data.serverName = (string)json_data["name"];
            }
            if (json_data.Keys.Contains("host_out"))
            {
                server_data.serverNote = (string)json_data["host_out"];
            }
            if (json_data.Keys.Contains("host_out"))
            {
                server_data.GameIP = (string)json_data["host_out"];
            }
            if (json_data.Keys.Contains("port_cell"))
            {
                server_data.GamePort = Convert.ToInt32(json_data["port_cell"].ToString());
            }
            if (json_data.Keys.Contains("status"))
            {
                // status and server_code are cast directly, so they must be JSON integers; a
                // string value makes the cast throw.
                server_data.status = (int)json_data["status"];
            }
            if (json_data.Keys.Contains("server_code"))
            {
                server_data.serverCode = (int)json_data["server_code"];
            }
            AllWndInstance.Instance.LoginWndInstance.ServerListDownload.Add(server_data);
            AllWndInstance.Instance.LoginWndInstance.ServerDataDic[server_data.idx] = server_data;
        }
        return;
    }

    /// <summary>
    /// Empty input shows UI text 219. Longer names are cut to 8 characters plus "...", e.g.
    /// "PlayerAccount1" becomes "PlayerAc...".
    /// </summary>
    public void SetWelcomeInfo(string strWelcomeInfo)
    {
        if (String.IsNullOrEmpty(strWelcomeInfo))
            _welcomeLabel.text = ViSealedDB<UITextStruct>.Data(219).Name;
        else
        {
            if (strWelcomeInfo.Length <= 8)
                _welcomeLabel.text = strWelcomeInfo;
            else
            {
                _welcomeLabel.text = strWelcomeInfo.Substring(0, 8) + "...";
            }
        }
    }
    public void SetLogInfo(string log)
    {
        _goLogLabel.text = log;
    }

    /// <summary>
    /// While the dictionary is empty, a click loads the list instead of opening the server panel,
    /// so the panel opens on a later click.
    /// </summary>
    void _OnBtnServerListClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (_coroutining)
        {
            return;
        }
        if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.Count == 0)
        {
            Debug.Log("start load url list!!" + MiscUpdater.instance.serverListInfo);
            _coroutining = true;
            StartCoroutine(requestServerList(MiscUpdater.instance.serverListInfo));
            return;
        }

        SDKManager.Instance.CheckUmengState(UmengAssistEventType.ClickSelectServerButton);
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.serverListWndComp.PanelIndex);
    }

    /// <summary>
    /// Does nothing under an SDK. A null or guest account opens registration; any other account
    /// opens account login.
    /// </summary>
    void _OnBtnPlayerAccountClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (_coroutining)
        {
            return;
        }

        if (SdkManagerNew.Instance.HasSdk())
        {
            return;
        }

        if (AllWndInstance.Instance.LoginWndInstance.RegisterAccount == null || LoginWndHelper.CheckGuest(AllWndInstance.Instance.LoginWndInstance.RegisterAccount))
        {
            _Register();
        }
        else
        {
            _SwitchAccount();
        }
    }

    /// <summary>
    /// Sends the statistics event and activates the resident windows first; the dialog-guide window
    /// is activated and then deactivated at once. Under an SDK the game is entered only when
    /// already logged in; otherwise the two QQ/WeiXin channels show a prompt to log in with those,
    /// and any other channel starts the SDK login.
    /// </summary>
    void _OnBtnEnterGameClicked(GameObject go)
    {
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.EnterGame);

        SoundManager.Instance.PlayBtnScrollOpenSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SystemMessage);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerLevelUp);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide, true);
        
        AllWndInstance.Instance.LoginShowController.IsShowLoginShow = true;

        if (SdkManagerNew.Instance.HasSdk())
        {
            HayUtil.Debug.Log("_OnBtnEnterGameClicked,HasSdk,IsLogined:" + SdkManagerNew.Instance.IsLogined() + " IsInitialized:" + SdkManagerNew.Instance.IsInitialized);
            if (SdkManagerNew.Instance.IsLogined())
            {
                AllWndInstance.Instance.LoginWndInstance.ShowWaitingMsg();
                _StartEnterGame(_goBtnEnterGame);
            }
            else
            {
                if (SdkManagerNew.Instance.GetThirdChannel() == (int)Com.Game.Module.PlatformKey.PlatformChannel.YY ||
                    SdkManagerNew.Instance.GetThirdChannel() == (int)Com.Game.Module.PlatformKey.PlatformChannel.Appstore)
                {
                    UICommon.ShowMessage("请先使用QQ/微信登录游戏");
                }
                else
                {
                    SdkManagerNew.Instance.Login();
                }
            }
        }
        else
        {
            HayUtil.Debug.Log("_OnBtnEnterGameClicked,else");
            AllWndInstance.Instance.LoginWndInstance.ShowWaitingMsg();
            _StartEnterGame(_goBtnEnterGame);
        }
    }

    /// <summary>
    /// Scales the button from one to one over 0.3 s; _EnterGame runs from the OnScaleEnd callback,
    /// so the login starts only after that delay.
    /// </summary>
    void _StartEnterGame(GameObject obj)
    {
        HayUtil.Debug.Log("_StartEnterGame");
        UIScaleItem uiItem = UIScaleItem.Get(obj);
        uiItem.OnScaleEnd = _EnterGame;
        uiItem.StartScale(Vector3.one, Vector3.one, 0.3f);
    }

    /// <summary>
    /// The login paths are tried in this order: SDK user with token; PHP login, which calls
    /// LoginByPhp instead when no token is held; tourist, with freshly fetched guest credentials; a
    /// bind-guest prompt that can stop the login; and last, account and password with an empty
    /// token.
    /// </summary>
    void _EnterGame()
    {
        if (SdkManagerNew.Instance.HasSdk())
        {
            GameApplication.Instance.Login(SdkManagerNew.Instance.GetUserName(), "1", (int)Com.Game.Module.PlatformKey.RegistType.RegistType_SDK, SystemInfo.deviceUniqueIdentifier, SdkManagerNew.Instance.GetToken(), SdkManagerNew.Instance.GetThirdChannel());
            return;
        }

        if (SdkManagerNew.Instance.IsLoginByPhp())
        {
            string token = SdkManagerNew.Instance.GetToken();
            if (string.IsNullOrEmpty(token))
            {
                LoginWndHelper.LoginByPhp(this, true);
                return;
            }
            GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.RegisterAccount, "1",
                (int)Com.Game.Module.PlatformKey.RegistType.RegistType_SDK, SystemInfo.deviceUniqueIdentifier, token, SdkManagerNew.Instance.GetThirdChannel());
            return;
        }

        if (m_bIsTourist)
        {
            AllWndInstance.Instance.LoginWndInstance.RegisterAccount = LoginWnd.GetGuestAccount(true);
            AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = LoginWnd.GetGuestPassword();
            GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.RegisterAccount,
                AllWndInstance.Instance.LoginWndInstance.RegisterPassWord, (int)Com.Game.Module.PlatformKey.RegistType.RegistType_TOURIST,
                SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
            return;
        }

        if (LoginWndHelper.CheckBindGuestPrompt(AllWndInstance.Instance.LoginWndInstance.RegisterAccount))
            return;

        string psw = AllWndInstance.Instance.LoginWndInstance.RegisterPassWord;
        GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.RegisterAccount, psw, (int)Com.Game.Module.PlatformKey.RegistType.RegistType_SDK, SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
    }

    /// <summary>
    /// Static, so once the guest-bind prompt has been shown, no instance shows it again; the shown
    /// code never sets it back to true.
    /// </summary>
    static bool mIsCheckGuestBind = true;
    void _OnBtnRegisterClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The prompt appears only for PHP-login, outer-network builds that have a guest account.
        // Its confirm button opens guest binding, and its cancel button goes on to registration.
        if (mIsCheckGuestBind && LoginWndHelper.HasGuestAccount() && PublishVersion.OnlyDisplayOutNetServer && SdkManagerNew.Instance.IsLoginByPhp())
        {
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginWndConfirmWndComp.PanelIndex);
            AllWndInstance.Instance.LoginWndInstance.loginWndConfirmWndComp.SetData("[ffe8ca]当前为游客登录，建议绑定游客账号后再注册新账号，以防游客账号丢失。[-]", OnShowBoxOkCallback, OnShowBoxCancelCallback, true, "绑定游客", "继续注册", string.Empty);
            mIsCheckGuestBind = false;
        }
        else
        {
            _Register();
        }
    }

    void OnShowBoxOkCallback()
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.bindGuestWndComp.PanelIndex);
    }

    void OnShowBoxCancelCallback()
    {
        _Register();
    }

    void _Register()
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.registerComp.PanelIndex);
    }

    void OnBtnCopyrightClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.copyrightWndComponent.PanelIndex);
    }

    void _OnBtnSwitchAccountClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _SwitchAccount();
    }

    /// <summary>
    /// Under an SDK this only starts an SDK login when not logged in, and it never opens the
    /// account panel.
    /// </summary>
    void _SwitchAccount()
    {
        if (SdkManagerNew.Instance.HasSdk())
        {
            if (!SdkManagerNew.Instance.IsLogined())
            {
                SdkManagerNew.Instance.Login();
            }
            return;
        }
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.accountLoginComp.PanelIndex);
    }

    /// <summary>
    /// Opens the SDK user centre; AddReference shows this button only when CheckGangtaiSdk is true.
    /// </summary>
    void _OnBtnGameCenterClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        SdkManagerNew.Instance.OpenUserCenter();
    }

    void _OnBtnAccountManageClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.accountManageComp.PanelIndex);
    }

    /// <summary>
    /// Returns to the login sub-panel registered on the shared window.
    /// </summary>
    void OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    void _OnBtnSwitchLobbyClicked(GameObject go)
    {
    }

    /// <summary>
    /// The log button is visible only when DisplayVersionInfo is set; SetLogInfo fills the label
    /// this window shows.
    /// </summary>
    void _OnBtnLogClicked(GameObject go)
    {
        _goLogWindow.SetActive(true);
    }

    void _OnBtnLogCloseClicked(GameObject go)
    {
        _goLogWindow.SetActive(false);
    }
}
