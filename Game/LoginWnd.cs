/*
 * Controls the login window. It owns every login sub-panel: AddReference finds or adds each one
 * under WndRootGameobject and registers it with AddSubPanel, so any panel can switch to another
 * through OpenSubPanel and that panel's PanelIndex. It also keeps the server list state: servers
 * by id, the downloaded list, and whether the local config is used. It tracks the chosen server,
 * which RecoverData restores from PlayerPrefs and which otherwise falls back to a default through
 * _NewServerInfo. It holds the account and password other panels register, and its static helpers
 * derive the guest account id and the guest password.
 */
using HayUtil;
using UnityEngine;
using System.Collections.Generic;
public class LoginWnd : ViewController
{
    private LoginWndConfirmWndComp _loginWndConfirmWndComp;
    private BindGuestWndComp _bindGuestWndComp;
    private ServerListWndComp _serverListWndComp;

    private LoginWndComponent _loginComp;
    private RegisterWndComponent _registerComp;
    private AccountLoginWndComponent _accountLoginComp;
    private AccountManageWndComponent _accountManageComp;
    private BindEmailWndComponent _bindEmailComp;
    private ModifyPasswordWndComponent _modifyPasswordComp;
    private RetrievePasswordWndComponent _retrievePasswordComp;
    private CopyrightWndComponent _copyrightWndComponent;
    private DialogSwitchLobby _dialogSwitchLobby;


    /// <summary>
    /// Keyed by server id. RecoverData looks up the saved server id here, so the dictionary must be
    /// filled before RecoverData runs.
    /// </summary>
    private Dictionary<int, ServerData> _serverDataDic;
    private List<ServerData> _serverListDownload;
    /// <summary>
    /// True by default, so _NewServerInfo takes the default server from the local config table
    /// until this is set to false.
    /// </summary>
    private bool m_bIsLocalServerList = true;

    private bool _requestServerList;

    /// <summary>
    /// Starts at 1 and is overwritten by RecoverData or _NewServerInfo. BindGuestWndComp sends it
    /// as the "serverid" field.
    /// </summary>
    public int SelectedServer = 1;


    /// <summary>
    /// Backing field for RegisterPassWord. The guest-binding panel stores the plain password here
    /// after a successful bind.
    /// </summary>
    private string _password;

    private string _account;

    public LoginWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public LoginWndConfirmWndComp loginWndConfirmWndComp
    {
        get
        {
            return _loginWndConfirmWndComp;
        }
    }

    public BindGuestWndComp bindGuestWndComp
    {
        get
        {
            return _bindGuestWndComp;
        }
    }

    public ServerListWndComp serverListWndComp
    {
        get
        {
            return _serverListWndComp;
        }
    }

	public LoginWndComponent loginComp
	{
		get
		{
			return _loginComp;
		}
	}

	public RegisterWndComponent registerComp
	{
		get
		{
			return _registerComp;
		}
	}

	public AccountLoginWndComponent accountLoginComp
	{
		get
		{
			return _accountLoginComp;
		}
	}

	public AccountManageWndComponent accountManageComp
	{
		get
		{
			return _accountManageComp;
		}
	}
    public BindEmailWndComponent bindEmailComp
	{
		get
		{
			return _bindEmailComp;
		}
	}

	public ModifyPasswordWndComponent modifyPasswordComp
	{
		get
		{
			return _modifyPasswordComp;
		}
	}

	public RetrievePasswordWndComponent retrievePasswordComp
	{
		get
		{
			return _retrievePasswordComp;
		}
	}

	public CopyrightWndComponent copyrightWndComponent
	{
		get
		{
			return _copyrightWndComponent;
		}
	}

    public DialogSwitchLobby dialogSwitchLobby
    {
        get
        {
            return _dialogSwitchLobby;
        }
    }

    /// <summary>
    /// If the battle result window is still open, it is destroyed. The SDK then checks for pending
    /// orders and clears its token, so no earlier session token stays set while the player is at
    /// login. Finally the guest-binding check flag is taken from the publish setting, and the
    /// create-role flag is reset.
    /// </summary>
    public override void Open()
	{
		base.Open();

        if (AllWndInstance.Instance.ShowBattleResultWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult,true);
        }

		SdkManagerNew.Instance.CheckOrderNeedToSend();
		SdkManagerNew.Instance.SetToken(string.Empty);
		
        LoginWndHelper.IsCheckBindGuest = PublishVersion.OnlyDisplayOutNetServer;

        LoginWndHelper.IsFromCreateRoleUI = false;
    }

	public override void Hide()
	{
		base.Hide();
	}

	public override void Close()
	{
		base.Close();    
	}

	/// <summary>
	/// For each panel the existing component is used, and it is added only when the prefab lacks
	/// it. Each child path must exist, or Find returns null and the access throws. Only the server
	/// list, guest binding and confirm panels are deactivated here; the others keep their prefab
	/// state.
	/// </summary>
	public override void AddReference()
	{
        _serverListWndComp = WndRootGameobject.transform.Find("ServerListWnd").GetComponent<ServerListWndComp>();
        if (_serverListWndComp == null)
        {
            _serverListWndComp = WndRootGameobject.transform.Find("ServerListWnd").gameObject.AddComponent<ServerListWndComp>();
        }
        _serverListWndComp.gameObject.SetActive(false);

        _bindGuestWndComp = WndRootGameobject.transform.Find("BindGuestWnd").GetComponent<BindGuestWndComp>();
        if (_bindGuestWndComp == null)
        {
            _bindGuestWndComp = WndRootGameobject.transform.Find("BindGuestWnd").gameObject.AddComponent<BindGuestWndComp>();
        }
        _bindGuestWndComp.gameObject.SetActive(false);

        _loginWndConfirmWndComp = WndRootGameobject.transform.Find("LoginWndConfirmWnd").GetComponent<LoginWndConfirmWndComp>();
        if (_loginWndConfirmWndComp == null)
        {
            _loginWndConfirmWndComp = WndRootGameobject.transform.Find("LoginWndConfirmWnd").gameObject.AddComponent<LoginWndConfirmWndComp>();
        }
        _loginWndConfirmWndComp.gameObject.SetActive(false);        
        
		_loginComp = WndRootGameobject.transform.Find("LoginWnd").GetComponent<LoginWndComponent>();
		if(_loginComp == null)
		{
            _loginComp = WndRootGameobject.transform.Find("LoginWnd").gameObject.AddComponent<LoginWndComponent>();
		}
        // The login panel receives the whole window root object and has its IsResetZhuZaiInfo flag
        // set on every AddReference.
        _loginComp.IsResetZhuZaiInfo = true;
        _loginComp.WndObject = WndRootGameobject;
		
		_registerComp = WndRootGameobject.transform.Find("RegisterWnd").GetComponent<RegisterWndComponent>();
		if(_registerComp == null)
		{
            _registerComp = WndRootGameobject.transform.Find("RegisterWnd").gameObject.AddComponent<RegisterWndComponent>();
		}

		_accountLoginComp = WndRootGameobject.transform.Find("AccountLoginWnd").GetComponent<AccountLoginWndComponent>();
		if(_accountLoginComp == null)
		{
            _accountLoginComp = WndRootGameobject.transform.Find("AccountLoginWnd").gameObject.AddComponent<AccountLoginWndComponent>();
		}
		
		_accountManageComp = WndRootGameobject.transform.Find("AccountManageWnd").GetComponent<AccountManageWndComponent>();
		if(_accountManageComp == null)
		{
            _accountManageComp = WndRootGameobject.transform.Find("AccountManageWnd").gameObject.AddComponent<AccountManageWndComponent>();
		}
		
		_bindEmailComp = WndRootGameobject.transform.Find("BindEmailWnd").GetComponent<BindEmailWndComponent>();
		if(_bindEmailComp == null)
		{
            _bindEmailComp = WndRootGameobject.transform.Find("BindEmailWnd").gameObject.AddComponent<BindEmailWndComponent>();
		}
		
		_modifyPasswordComp = WndRootGameobject.transform.Find("ModifyPasswordWnd").GetComponent<ModifyPasswordWndComponent>();
		if(_modifyPasswordComp == null)
		{
            _modifyPasswordComp = WndRootGameobject.transform.Find("ModifyPasswordWnd").gameObject.AddComponent<ModifyPasswordWndComponent>();
		}
		
		_retrievePasswordComp = WndRootGameobject.transform.Find("RetrievePasswordWnd").GetComponent<RetrievePasswordWndComponent>();
		if(_retrievePasswordComp == null)
		{
            _retrievePasswordComp = WndRootGameobject.transform.Find("RetrievePasswordWnd").gameObject.AddComponent<RetrievePasswordWndComponent>();
		}

        _dialogSwitchLobby = WndRootGameobject.transform.Find("DialogSwitchLobby").GetComponent<DialogSwitchLobby>();
        if ( _dialogSwitchLobby == null )
        {
            _dialogSwitchLobby = WndRootGameobject.transform.Find("DialogSwitchLobby").gameObject.AddComponent<DialogSwitchLobby>();
        }


		_copyrightWndComponent = WndRootGameobject.transform.Find("CopyrightWnd").gameObject.GetComponent<CopyrightWndComponent>();
		if(_copyrightWndComponent == null)
		{
			_copyrightWndComponent= WndRootGameobject.transform.Find("CopyrightWnd").gameObject.AddComponent<CopyrightWndComponent>();
		}
		
		// Every panel later opened through OpenSubPanel with its PanelIndex must be registered
		// here. The login panel is added first, and CurrPanelIndex is set to 0 only after all
		// registrations.
		AddSubPanel(_loginComp);
		AddSubPanel(_registerComp);
		AddSubPanel(_accountLoginComp);
		AddSubPanel(_accountManageComp);
		AddSubPanel(_bindEmailComp);
		AddSubPanel(_modifyPasswordComp);
        AddSubPanel(_retrievePasswordComp);
        AddSubPanel(_dialogSwitchLobby);
        
		AddSubPanel(_serverListWndComp);
        AddSubPanel(_bindGuestWndComp);
        AddSubPanel(_loginWndConfirmWndComp);

	    AddSubPanel(_copyrightWndComponent);

	    CurrPanelIndex = 0;
	}

    /// <summary>
    /// Activates the resident waiting window with text entry 178. HideTip destroys that same
    /// window.
    /// </summary>
    public void ShowWaitingMsg()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting);
        AllWndInstance.Instance.WaitingWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(178).Name);
    }

    public void HideTip()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);
    }

    /// <summary>
    /// Chooses the default server. With the local list it uses ConstValue.DefaultServerID and the
    /// name from the local config table; otherwise it uses LoginWndHelper.GetDefaultServerData.
    /// lastLoggedInServer and SelectedServer always end up with the same id, and that id and the
    /// name are passed to GameApplication.
    /// </summary>
    private void _NewServerInfo()
    {
        string serverName = string.Empty;

        if (IsLocalServerList)
        {
            var data = ViSealedDB<ServerConfigViewStruct>.GetData(ConstValue.DefaultServerID.Value);
            lastLoggedInServer = (int)ConstValue.DefaultServerID;
            SelectedServer = lastLoggedInServer;
            serverName = data.Name.ToString();
        }
        else
        {
            var data = LoginWndHelper.GetDefaultServerData();
            lastLoggedInServer = data.idx;
            SelectedServer = lastLoggedInServer;
            serverName = data.serverName;
            HayUtil.Debug.Log("_NewServerInfo,lastLoggedInServer:" + lastLoggedInServer);
        }

        GameApplication.Instance.SetServerName(serverName, lastLoggedInServer);
    }

    /// <summary>
    /// Restores the last server and then always reads the saved account and password. The saved
    /// server is used only if its id is in ServerDataDic, and the dictionary's name wins over the
    /// saved name. For example, saved id 5 with the saved name "A" and a dictionary name of "B"
    /// gives SetServerName("B", 5). With no saved id, or an id missing from the dictionary, the
    /// default is chosen.
    /// </summary>
    public void RecoverData()
    {
        string serverName = string.Empty;
        if (PlayerPrefs.HasKey(ViConstValueDefine.ServerSaveName))
        {
            serverName = PlayerPrefs.GetString(ViConstValueDefine.ServerSaveName);
        }


        if (PlayerPrefs.HasKey(ViConstValueDefine.ServerSaveKey))
        {
            lastLoggedInServer = PlayerPrefs.GetInt(ViConstValueDefine.ServerSaveKey);

            // If the dictionary has not been filled yet, the getter returns an empty dictionary,
            // so this test fails and the default server is always chosen.
            if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(lastLoggedInServer))
            {
                ServerData data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[lastLoggedInServer];
                if (data.serverName != serverName)
                {
                    serverName = data.serverName;
                }
                SelectedServer = lastLoggedInServer;

                GameApplication.Instance.SetServerName(serverName, lastLoggedInServer);
            }
            else
            {
                // 缓存的是外网列表中的服务器ID，而现在外网列表中没有对应的id,用默认的.
                _NewServerInfo();
            }
        }
        else
        {
            _NewServerInfo();
        }

        LoginWndHelper.ReadAccountAndPass();

    }

    /// <summary>
    /// The getter never returns null. Setting null makes the next read create a new empty
    /// dictionary.
    /// </summary>
    public Dictionary<int, ServerData> ServerDataDic
    {
        get
        {
            if (_serverDataDic == null)
            {
                _serverDataDic = new Dictionary<int, ServerData>();
            }
            return _serverDataDic;
        }
        set
        {
            _serverDataDic = value;
        }
    }

    public List<ServerData> ServerListDownload
    {
        get
        {
            if (_serverListDownload == null)
            {
                _serverListDownload = new List<ServerData>();
            }
            return _serverListDownload;
        }
        set
        {
            _serverListDownload = value;
        }
    }

    public bool IsLocalServerList
    {
        get
        {
            return m_bIsLocalServerList;
        }
        set
        {
            m_bIsLocalServerList = value;
        }
    }

    public bool RequestServerList
    {
        get
        {
            return _requestServerList;
        }
        set
        {
            _requestServerList = value;
        }
    }

	public string RegisterPassWord
	{
		get
		{
			
			return _password;
		}
		set
		{
            _password = value;
		}
	}

	public string RegisterAccount
	{
		get
		{
			return _account;
		}
		set
		{
            _account = value;
			
		}
	}

    /// <summary>
    /// Stays -1 until RecoverData or _NewServerInfo assigns a server id.
    /// </summary>
    private int lastLoggedInServer = -1;

    /// <summary>
    /// A static cache shared by every call, so a value read from PlayerPrefs once is reused even
    /// after the PlayerPrefs entry is cleared.
    /// </summary>
    private static string oldDeviceId = string.Empty;
    /// <summary>
    /// A non-empty keychain id always wins. Otherwise the cached or PlayerPrefs value is used if,
    /// with hyphens removed, it is exactly 32 characters. For example, a 36-character id containing
    /// four hyphens passes, because 36 - 4 = 32. Any other value is replaced by
    /// SystemInfo.deviceUniqueIdentifier, which is written to PlayerPrefs and the keychain only
    /// when the argument is true.
    /// </summary>
    public static string GetGuestAccount(bool is_save_keychain_and_local = false)
    {
        string id = IosCommonMgrComp.GetDUIFromKeyChainExternal();
        if (string.IsNullOrEmpty(id))
        {
            if (string.IsNullOrEmpty(oldDeviceId))
            {
                oldDeviceId = UnityEngine.PlayerPrefs.GetString("deviceUniqueIdentifier");
            }

            if (string.IsNullOrEmpty(oldDeviceId) || oldDeviceId.Replace("-", string.Empty).Length != 32)
            {
                oldDeviceId = SystemInfo.deviceUniqueIdentifier;
                if (is_save_keychain_and_local)
                {
                    UnityEngine.Debug.Log("GetGuestAccount,is_save_keychain_and_local == true");
                    PlayerPrefs.SetString("deviceUniqueIdentifier", oldDeviceId);
                    PlayerPrefs.Save();
                    IosCommonMgrComp.SetDUIToKeyChainExternal(oldDeviceId);
                }
                return oldDeviceId;
            }
            // A valid cached or stored value is returned without being written again, so the
            // argument has no effect in this case.
            return oldDeviceId;
        }

        return id;



    }

    /// <summary>
    /// The password is derived only from the guest account id, so the same device id always yields
    /// the same 8-character password.
    /// </summary>
    public static string GetGuestPassword()
    {
        return _GeneratePasswordByAccount(GetGuestAccount(),8);
    }

    /// <summary>
    /// Each step takes the character at the current index and moves to (character code + index +
    /// remaining count) mod the account length. Trace for "abcd" with length 3: start at index 2
    /// and take 'c', then (99+2+2)%4=3 gives 'd', then (100+3+1)%4=0 gives 'a', so the result is
    /// "cda". An empty account makes the modulo divide by zero and throw.
    /// </summary>
    private static string _GeneratePasswordByAccount(string account, int length)
    {
        string password = string.Empty;

        int char_length = account.Length;
        int char_start_index = (length - 1) % char_length;
        while(length-- > 0)
        {
            char temp_char = account[char_start_index];
            password += temp_char;
            char_start_index = (temp_char + char_start_index + length) % char_length;
        }

        return password;
    }

    /// <summary>
    /// The server list sub-panel opens only when LoginWndHelper.CheckServerListWndOpen returns
    /// true; otherwise the current panel stays.
    /// </summary>
    public void CheckServerListWnd()
    {
        if(LoginWndHelper.CheckServerListWndOpen())
        {
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.serverListWndComp.PanelIndex);
        }
    }
}
