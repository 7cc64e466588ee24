/*
 * Routes the game's SDK requests through a lazily created singleton that forwards nearly every
 * call to one SdkMgrComp and returns fixed fallbacks while none exists. InitInUnity must run
 * first: until it attaches an AndroidSdkMgrComp under a persistent SdkManager object, mComp is
 * null and the forwarding methods do nothing. Recharge is a three-step chain.
 * RequestChargeListByPayData stores PayDataItem and asks for the charge list. OnResponseChargeList
 * stores the URL, order ID and pay style and asks for a signature. OnRequestChargeSign then hands
 * everything to Pay. Payloads are LitJson objects built from the local player and the selected
 * server entry.
 */
using System;
using UnityEngine;
using LitJson;
using HayUtil;
using Debug = UnityEngine.Debug;

/// <summary>
/// 管理SDK的类。
/// 1.第盘中心统一处理SDK的逻辑。
/// 2.处理来自非SDK的请求：不登录，单独登录。
/// </summary>
public class SdkManagerNew
{
	/// <summary>
	/// Token used only on the local-net path: SetToken, GetToken and AppendToNetOs read or write it
	/// when IsUseLocalNet is true, and use the component's token otherwise.
	/// </summary>
	public string Token = string.Empty;
	
    private GameObject mSdkMgrObj;
    private GameObject mSdkMsgReceiver;
    private SdkMgrComp mComp;
    /// <summary>
    /// Item being bought. RequestChargeListByPayData sets it and OnResponseChargeList and
    /// OnRequestChargeSign read it. It is cleared after Pay or when the waiting window's close
    /// callback runs.
    /// </summary>
    public PayData PayDataItem = null;
    /// <summary>
    /// Callback URL, order ID and pay style are saved by OnResponseChargeList so that
    /// OnRequestChargeSign can pass them to Pay once the signature arrives.
    /// </summary>
    private string mCallbackUrl = string.Empty;
    private string mAppOrderID = string.Empty;
    public bool IsTestInReal = false;
    private sbyte mPayStyle = 0;

	/// <summary>
	/// Registers itself as the single instance only if none exists yet; a second construction
	/// leaves mInstance unchanged.
	/// </summary>
	private SdkManagerNew()
	{
		if(mInstance != null)
		{
			return ;
		}

		mInstance = this;
	}

	private static SdkManagerNew mInstance = null;

	/// <summary>
	/// Lazily creates the instance on first access; the constructor stores itself into mInstance,
	/// so the result of the new expression is not needed.
	/// </summary>
	public static SdkManagerNew Instance {get{if(mInstance == null){new SdkManagerNew();} return mInstance;}}

    /// <summary>
    /// Only builds the object tree while mSdkMgrObj is null, so repeated calls are harmless.
    /// DontDestroyOnLoad is applied to the root, and the receiver is parented under it, so the
    /// component also survives scene loads.
    /// </summary>
    public void InitInUnity()
    {
        if (mSdkMgrObj == null)
        {
            mSdkMgrObj = new GameObject("SdkManager");
            GameObject.DontDestroyOnLoad(mSdkMgrObj);

            GameObject msg_receiver = new GameObject("SdkMsgReceiver");

            mComp = msg_receiver.AddComponent<AndroidSdkMgrComp>();
            mComp.transform.parent = mSdkMgrObj.transform;

            mComp.InitInUnity();
        }
    }

    /// <summary>
    /// Gives the same answer as IsUseLocalNet; while that returns false, PHP login is off and the
    /// charge flow needs HasSdk to proceed.
    /// </summary>
    public bool IsLoginByPhp()
    {
        if (IsUseLocalNet())
        {
            return true;
        }

        return false;
    }

    public bool IsUseLocalNet()
    {
        return false;
    }

    /// <summary>
    /// Parses AppVersion, the PublishVersion message string, into a VersionPair on every read and
    /// logs the raw string first; AppVersionString formats that parsed pair back to text.
    /// </summary>
    public VersionPair AppVersionPair
    {
        get
        {
            Debug.Log("AppVersionPair,AppVersion:" + AppVersion);
            return VersionPair.ConvertFromString(AppVersion);
        }
    }

    public string AppVersion
    {
        get
        {
            return (PublishVersion.VersionMessage);
        }
    }

    public string AppVersionString
    {
        get
        {
            return (AppVersionPair.ToString());
        }
    }

    /// <summary>
    /// Falls back to Unity's application bundle identifier when no component exists; Idfa falls
    /// back to an empty string.
    /// </summary>
    public string BundleID
    {
        get
        {
            return (mComp != null ? mComp.BundleID : Application.bundleIdentifier);
        }
    }

    public string Idfa
    {
        get
        {
            return (mComp != null ? mComp.Idfa : string.Empty);
        }
    }

    public bool HasSdk()
    {
		return mComp != null && mComp.HasSdk ();
    }

    public void InitSdk()
    {
        if (mComp != null)
        {
            mComp.InitSdk();
        }
    }

    public void ReleaseSdk()
    {
        if (mComp != null)
        {
            mComp.ReleaseSdk();
        }
    }

    public void Login()
    {
        if(mComp != null)
        {
			mComp.Login();
        }
    }

    public void Login(string json_data)
    {
        if(mComp != null)
        {
            mComp.Login(json_data);
        }
    }

    public void Logout()
    {
        if (mComp != null)
        {
            mComp.Logout();
        }
    }

    public void Exit()
    {
        if (mComp != null)
        {
            mComp.Exit();
        }
    }

    public bool CheckExitDialog()
    {
        return ((mComp != null) && mComp.CheckExitDialog());
    }

    /// <summary>
    /// Builds the SDK pay payload and hands it to the component as JSON text. Every value is
    /// written as a string, numbers included: with pay_style 0 and level 35, payStyle becomes "0"
    /// and roleLevel "35", and createAppOrderTime is always "0". It reads Player.LocalPlayer and
    /// GameApplication.Instance, so a local player and a selected server must exist.
    /// </summary>
    public void Pay(float money_amount, string product_name,string product_id, string callback_url, string app_order_id, sbyte pay_style = 0, string pay_sign = "")
    {
        if (mComp != null)
        {
            // customInfo is empty when neither the current server nor the default server is in the
            // login window's list.
            string custom_info = GetCustomInfo(product_id, app_order_id);

            Debug.Log("Pay,money_amount:" + money_amount + " custom_info:" + custom_info);

            JsonData json_data = new JsonData();
            json_data["userID"] = Player.LocalPlayer.Property.AccountName.Value;
            json_data["moneyAmount"] = money_amount.ToString();

            json_data["productName"] = product_name;
            json_data["productID"] = product_id;
            json_data["callbackURL"] = callback_url;
            json_data["appName"] = PublishVersion.ProductName;            
            json_data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
            json_data["roleID"] = string.Format("{0}", Player.LocalPlayerID);
            json_data["appOrderID"] = app_order_id;
            
            json_data["customInfo"] = custom_info;

            json_data["roleLevel"] = Player.LocalPlayer.Property.Level.Value.ToString();
            json_data["zoneID"] = GameApplication.Instance.ServerIdx.ToString();
            json_data["zoneName"] = GameApplication.Instance.ServerName;

            json_data["payStyle"] = pay_style.ToString();
            json_data["paySign"] = pay_sign;

            json_data["createAppOrderTime"] = "0";
            json_data["vipLevel"] = Player.LocalPlayer.Property.VIPLevel.Value.ToString();
            json_data["gameRoleBalance"] = Player.LocalPlayer.YuanBao.ToString();

            mComp.Pay(json_data.ToJson());
        }
    }

    /// <summary>
    /// Picks the login window's entry for the current ServerIdx, falling back to the default URL
    /// server ID. It joins that entry's game IP, its port, an empty third field, the product ID and
    /// the order ID with colons. For port 9001, product "6" and order "A1", the result ends in
    /// ":9001::6:A1" after the IP. Returns empty when neither entry exists.
    /// </summary>
    protected string GetCustomInfo(string product_id, string app_order_id)
    {
        ServerData data;

        if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(GameApplication.Instance.ServerIdx))
        {
            data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];
        }
        else if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(ConstValue.DefaultURLServerID.Value))
        {
            data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[ConstValue.DefaultURLServerID.Value];
        }
        else
        {
            return string.Empty;
        }

        return string.Format("{0}:{1}:{2}:{3}:{4}", data.GameIP, data.GamePort, string.Empty, product_id, app_order_id);
    }

    public string GetCommonPlayerName()
    {
        // Without a component, the player name falls back to a fixed guest label and GetUserName
        // falls back to the device's unique identifier.
        return (mComp != null ? mComp.GetCommonPlayerName() : "游客");
    }

    public bool IsLogined()
    {
        return (mComp != null && mComp.IsLogined());
    }

    public string GetUserName()
    {
        return (mComp != null ? mComp.GetUserName() : SystemInfo.deviceUniqueIdentifier);
    }

    /// <summary>
    /// Local-net mode returns the stored Token; otherwise it returns the component's token, or
    /// empty when there is no component.
    /// </summary>
    public string GetToken()
    {
        if (IsUseLocalNet())
        {
            return Token;
        }
        return (mComp != null ? mComp.GetToken() : string.Empty);
    }

    public void AutoLogin()
    {
        if(mComp != null)
        {
            mComp.AutoLogin();
        }
    }

    public bool IsInitialized
    {
        get
        {
            return (mComp != null && mComp.IsInitialized);
        }
    }

    /// <summary>
    /// In local-net mode, appends Token to GameApplication's Net.OS; otherwise the component
    /// performs its own append.
    /// </summary>
    public void AppendToNetOs()
    {
        if (IsUseLocalNet())
        {
            GameApplication.Instance.Net.OS.Append(Token);
        }
		else if(mComp != null)
		{
            mComp.AppendToNetOs();
		}
    }

    /// <summary>
    /// Writes to whichever holder GetToken reads in the current mode, so GetToken returns the token
    /// set here. With no component and local-net off, the value is dropped.
    /// </summary>
    public void SetToken(string token)
    {
        if (IsUseLocalNet())
        {
            Token = token;
        }
        else if (mComp != null)
        {
            mComp.Token = token;
        }
    }

    public string GetSdkName()
    {
        if (IsUseLocalNet())
        {
            return "renyou";
        }

        return (mComp != null ? mComp.GetSdkName() : "renyou");
    }

    /// <summary>
    /// Local-net mode reports channel 9 and the no-component case reports 0;
    /// RequestChargeListByPayData sends this value cast to sbyte.
    /// </summary>
    public byte GetThirdChannel()
    {
        if (IsUseLocalNet())
        {
            return 9;
        }

        return (mComp != null ? mComp.GetThirdChannel() : (byte)0);
    }

    /// <summary>
    /// Reports role data to the SDK. roleName and roleLevel come from the local player's
    /// properties, while roleID, zoneID, zoneName, createRoleTime and extendParams come from the
    /// arguments.
    /// </summary>
    public void Submit(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "", long create_role_time = 0, string extend_params = "")
    {
        ServerData server_data = new ServerData();

        if (mComp != null)
        {
            if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(GameApplication.Instance.ServerIdx))
            {
                server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];
            }
            else
            {
                // A missing server entry reports serverCode 0.
                server_data.serverCode = 0;
            }

            JsonData json_data = new JsonData();
            json_data["roleID"] = role_id;
            json_data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
            json_data["roleLevel"] = Player.LocalPlayer.Property.Level.Value.ToString();
            json_data["zoneID"] = zone_id;
            json_data["zoneName"] = zone_name;
            json_data["createRoleTime"] = create_role_time.ToString();
            json_data["gameRoleBalance"] = Player.LocalPlayer.YuanBao.ToString();
            json_data["vipLevel"] = Player.LocalPlayer.Property.VIPLevel.ToString();
            json_data["gameRolePower"] = UICommon.GetFightPower().ToString();
            json_data["extendParams"] = extend_params;
            json_data["serverCode"] = server_data.serverCode.ToString();

            mComp.Submit(json_data.ToJson());
        }
    }

    #region 充值相关

    /// <summary>
    /// Second step of the charge chain. Non-official builds show a message when the order ID is
    /// empty or PayDataItem is missing. Without an SDK or PHP login, it only closes the waiting
    /// window. Otherwise it builds a payload like Pay's but without paySign, vipLevel or balance,
    /// sends it for signing, and reopens the waiting window with 60 as its wait time.
    /// </summary>
    public void OnResponseChargeList(string callback_url, string app_order_id, sbyte pay_style)
    {
        SystemLogModule.ReportLog(string.Empty, "OnResponseChargeList,callback_url:" + callback_url + " app_order_id:" + app_order_id + " PayDataItem:" + PayDataItem, string.Empty);

        Debug.Log("OnResponseChargeList,callback_url:" + callback_url + " app_order_id:" + app_order_id +" PayDataItem:" + PayDataItem);

        if (PublishVersion.IsOfficialVersion == false)
        {
            if (string.IsNullOrEmpty(app_order_id))
            {
                UICommon.ShowMessage("app_order_id 为空");
            }
            else if(PayDataItem == null)
            {
                UICommon.ShowMessage("PayDataItem 为空");
            }
        }
        
        if (HasSdk() == false && IsLoginByPhp() == false)
        {
            Debug.Log("OnResponseChargeList,!HasSdk() &&  !IsLoginByPhp()");
            UICommon.CloseWaitingWnd();
            return;
        }

        // These are saved before the PayDataItem check, so they are overwritten even when no sign
        // request is sent.
        mCallbackUrl = callback_url;
        mAppOrderID = app_order_id;
        mPayStyle = pay_style;

        if(PayDataItem != null)
        {
            string custom_info = GetCustomInfo(PayDataItem.ID.ToString(), app_order_id);

            JsonData json_data = new JsonData();
            json_data["userID"] = Player.LocalPlayer.Property.AccountName.Value;
            json_data["moneyAmount"] = PayDataItem.PayMoney.ToString();

            json_data["productName"] = PayDataItem.Name;
            json_data["productID"] = PayDataItem.ID.ToString();
            json_data["callbackURL"] = callback_url;
            json_data["appName"] = PublishVersion.ProductName;            
            json_data["roleName"] = Player.LocalPlayer.Property.PlayerName.Value;
            json_data["roleID"] = string.Format("{0}", Player.LocalPlayerID);
            json_data["appOrderID"] = app_order_id;
            
            json_data["customInfo"] = custom_info;

            json_data["roleLevel"] = Player.LocalPlayer.Property.Level.Value.ToString();
            
            json_data["zoneID"] = GameApplication.Instance.ServerIdx.ToString();
            json_data["zoneName"] = GameApplication.Instance.ServerName;

            json_data["payStyle"] = pay_style.ToString();

            json_data["createAppOrderTime"] = "0";
            
            string tojson = json_data.ToJson();
            Debug.Log("OnResponseChargeList,tojson:" + tojson);
            // GetRechargeSignParameters yields an empty string when there is no component, and
            // that empty string is what gets sent.
            PlayerClientCellInvoker.RequestChargeSign(Player.LocalPlayer, GetRechargeSignParameters(tojson));
            UICommon.OpenWaitingWnd(60, OnWaitingWndClose, eWaitingWndStyleType.ShowIconWithWaitTime);
        }
        else
        {
            Debug.LogError("OnResponseChargeList,PayDataItem == null");
        }
    }

    /// <summary>
    /// Last step: closes the waiting window, then calls Pay with the stored values and the received
    /// signature if the item and saved order ID are still set. Clearing PayDataItem afterwards
    /// means a repeated signature does not reach Pay a second time.
    /// </summary>
    public void OnRequestChargeSign(string sign_value)
    {
        Debug.Log("OnRequestChargeSign,sign_value:" + sign_value);

        Debug.Log("OnResponseChargeList,#if !_IOS_APPSTORE_");
        UICommon.CloseWaitingWnd();

        if(PayDataItem != null && string.IsNullOrEmpty(mAppOrderID) == false)
        {
            Pay(PayDataItem.PayMoney, PayDataItem.Name, PayDataItem.ID.ToString(), mCallbackUrl, mAppOrderID, mPayStyle, sign_value);
            PayDataItem = null;
        }
        else
        {
            Debug.Log("OnRequestChargeSign,elseelseelse");
        }
    }

    private string GetRechargeSignParameters(string json_data)
    {
        return (mComp != null ? mComp.GetRechargeSignParameters(json_data) : string.Empty);
    }

    /// <summary>
    /// 发起充值请求(1.验证订单号 2.确认相关的内容 3.发送验证SDK的规则 4.得到返回的值以后发送模拟的充值请求 5.订单被服务端核实以后再向渠道商发送核实消息)
    /// </summary>
    /// <param name="pay_data"></param>
    public void RequestChargeListByPayData(PayData pay_data)
    {
        // First step of the charge chain: a null item is logged and ignored.
        if(pay_data == null)
        {
            HayUtil.Debug.Log("RequestChargeListByPayData,pay_data == null");

            return ;
        }

        // With an SDK or PHP login, it stores the item and opens the waiting window, whose close
        // callback clears that item. It then requests the charge list for the current third-party
        // channel. Otherwise it shows text 74 in the touch notice window.
        if (HasSdk() || IsLoginByPhp())
        {
            PayDataItem = pay_data;

            UICommon.OpenWaitingWnd(60, OnWaitingWndClose, eWaitingWndStyleType.ShowIconWithWaitTime);
            PlayerClientCellInvoker.PlayerRequestChargeList(Player.LocalPlayer, (sbyte)GetThirdChannel());
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(74));
        }
    }

    /// <summary>
    /// Close callback for both waiting windows in the charge chain; once PayDataItem is null, later
    /// OnResponseChargeList and OnRequestChargeSign calls skip the payment.
    /// </summary>
    private void OnWaitingWndClose()
    {
        PayDataItem = null;
    }

    [System.Obsolete("已废弃")]
    public void CheckOrderNeedToSend()
    {
        if (mComp != null)
        {
            mComp.CheckOrderNeedToSend();
        }
    }

    #endregion

    #region 其他方法

    public void ShareToWX(int share_type)
    {
        Debug.Log("ShareToWX,mComp:" + mComp + " share_type:" + share_type);

        if (mComp != null)
        {
            mComp.ShareToWX(share_type);
        }
    }

    public void CheckIdfa()
    {
        if (mComp != null)
        {
            mComp.CheckIdfa();
        }
    }

    public void StatisticData()
    {
        if (mComp != null)
        {
            mComp.StatisticData();
        }
    }

    public void SendGetuiPushClientId()
    {
        if (mComp != null)
        {
            mComp.SendGetuiPushClientId();
        }
    }

    public void SetPushMode(bool value)
    {
        if (mComp != null)
        {
            mComp.SetPushMode(value);
        }
    }

    public bool CheckPushModeStatus()
    {
        return (mComp != null ? mComp.CheckPushModeStatus() : false);
    }

    public string GetPlatformName()
    {
        if (mComp != null)
        {
            return mComp.GetPlatformName();
        }

        return "android";
    }

    public bool CheckEnableAutoRotation()
    {
        return true;
    }

    /// <summary>
    /// 与PlayerProperty.CheckEngineerAuthority配合使用，共同判断是否开启GM，
    /// 非官方渠道有sdk也开启（测试）
    /// </summary>
    /// <returns></returns>
    public bool CheckEnableGM()
    {
        // GM is enabled only in non-official builds that also have an SDK or PHP login; official
        // builds return false here.
        if (PublishVersion.IsOfficialVersion == false)
        {
            if(HasSdk() || IsLoginByPhp())
            {
                return true;
            }
        }

        return false;
    }

    public NetworkType GetNetworkTypeFromCellPhone()
    {
        if (mComp != null)
        {
            return mComp.GetNetworkTypeFromCellPhone();
        }

        // Without a component, the network type is reported as Unknown.
        return NetworkType.Unknown;
    }

    public void RequestLoginResult()
    {
        if (mComp != null)
        {
            mComp.RequestLoginResult();
        }
    }

    public void ClearPayStateResult()
    {
        if (mComp != null)
        {
            mComp.ClearPayStateResult();
        }
    }

    /// <summary>
    /// （供授权使用）
    /// </summary>
    /// <param name="json_data"></param>
    public void CreateRole(string json_data)
    {
        if (mComp != null)
        {
            mComp.CreateRole(json_data);
        }
    }

    /// <summary>
    /// （供授权使用）
    /// </summary>
    /// <param name="json_data"></param>
    public void UpgradeRole(string json_data)
    {
        if (mComp != null)
        {
            mComp.UpgradeRole(json_data);
        }
    }

    /// <summary>
    /// 统一调用其他平台的接口（上报操作数据）
    /// </summary>
    /// <param name="json_data"></param>
    public void ReportOptData(string json_data)
    {
        if(mComp != null)
        {
            mComp.ReportOptData(json_data);
        }
    }

    /// <summary>
    /// （供授权使用）
    /// </summary>
    /// <param name="json_data"></param>
    public void SetUid(string json_data)
    {
        if (mComp != null)
        {
            mComp.SetUid(json_data);
        }
    }

    public bool IsLinYouSDK()
    {
        return false;
    }

    public void CheckLoginAgain()
    {
        if (mComp != null)
        {
            mComp.CheckLoginAgain();
        }
    }

    public void OpenUserCenter()
    {
        // Sends only the current server's serverCode, or 0 when the login window has no entry for
        // ServerIdx, as JSON to the component's user-center call.
        ServerData server_data = new ServerData();

        if (mComp != null)
        {
            if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.ContainsKey(GameApplication.Instance.ServerIdx))
            {
                server_data = AllWndInstance.Instance.LoginWndInstance.ServerDataDic[GameApplication.Instance.ServerIdx];
            }
            else
            {
                server_data.serverCode = 0;
            }

            JsonData json_data = new JsonData();
            json_data["serverCode"] = server_data.serverCode.ToString();

            mComp.OpenUserCenter(json_data.ToJson());
        }
    }

    public bool CheckGangtaiSdk()
    {
        return true;
    }

    #endregion
}
