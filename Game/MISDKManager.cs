/*
 * Connects the game to the Xiaomi channel SDK by calling native methods and receiving their
 * results back as string callbacks. Init passes the app ID and key to the native miInit, and
 * ExecLogin starts the native login. LoginDone then parses the JSON result and stores the uid and
 * session that later serve as user name and token. Pay packs order and player data into a fixed
 * ten-slot array for miUniPay. QuitGame is the exit callback that shuts the application down.
 */
using UnityEngine;
using HayUtil;

#region 小米平台
/// <summary>
///  小米渠道 SDK(任务要求需求打包一次)
///  小米游戏中心Android SDK接入说明 v26 
/// </summary>
///  请参考http://dev.xiaomi.com/doc/?p=533
public class MISDKManager : SdkMgrBase {
    private const string SDK_JAVA_CLASS = "com.haymaker.nativeplugin.MiNativeActivity";
    const string AppID = "YOUR_MI_APP_ID";
    const string AppKey = "YOUR_MI_APP_KEY";
    /// <summary>
    /// PlayerPrefs key set to 1 after each successful login.
    /// </summary>
    const string HistoryLogin = "mi_historylogin";

    /// <summary>
    /// Result codes compared in LoginDone; only the success code can mark the player as logged in.
    /// </summary>
    const int MI_XIAOMI_GAMECENTER_SUCCESS = 0;       //登录成功
    const int MI_XIAOMI_GAMECENTER_ERROR_LOGIN_FAIL = -102;    //登录失败
    const int MI_XIAOMI_GAMECENTER_ERROR_CANCEL = -12;    //取消登录
    const int MI_XIAOMI_GAMECENTER_ERROR_ACTION_EXECUTED = -18006; //登录操作正在进行中
						
    private string mSession;

    private byte mChannel;

    private string mUid;

    public string Session
    {
        get { return mSession; }
        set { mSession = value; }
    }
    public byte Channel
    {
        get { return mChannel; }
        set { mChannel = value; }
    }
    public string UiDName
    {
        get { return mUid; }
        set { mUid = value; }
    }

    #region 继承父类虚方法

    public override string GetSdkName()
    {
        return "xiaomi";
    }

    public override byte GetChannel()
    {
        return 1;
    }

    // 访问主程序的数据
    public override string GetUid()
    {
        return mUid;
    }

    public override void Init()
    {
        base.Init();
        HayUtil.Debug.Log("xiaomi InitSdk");
        // Native initialization receives the app ID and key in this order; the initialized flag is
        // set right after the call is issued.
        SDKManager.Instance.CallRawSdkApi(SDK_JAVA_CLASS, "miInit", new object[] { AppID, AppKey });
        mIsInitialized = true;
    }

    protected override void ExecLogin()
    {
        base.ExecLogin();
        SDKManager.Instance.CallRawSdkApi(SDK_JAVA_CLASS, "miLogin");
    }

    public override bool Pay(float money_amount, string product_name, string product_id, string callback_url, string app_order_id)
    {
        string custom_info = GetCustomInfo(product_id, app_order_id);
        UnityEngine.Debug.Log("Pay,money_amount:" + money_amount + " custom_info:" + custom_info);
        // The slot order is fixed: account name, amount truncated to a whole number (6.9 becomes
        // "6"), product name, product id, notify URL, server name, role name, role id, order id,
        // custom info.
        object[] payParams = new object[10];
        payParams[0] = Player.LocalPlayer.Property.AccountName.Value;
        // 计价点
        payParams[1] = string.Format("{0}", (int)money_amount);
        // product_name
        payParams[2] = product_name;
        // product_id
        payParams[3] = product_id;
        // notifyUrl
        payParams[4] = string.Format("{0}", callback_url);
        // serverName
        payParams[5] = PublishVersion.ProductName;
        // roleName
        payParams[6] = Player.LocalPlayer.Property.PlayerName.Value;
        // roleID
        payParams[7] = string.Format("{0}", Player.LocalPlayerID);
        // cp order id
        payParams[8] = app_order_id;
        // custom_info
        payParams[9] = custom_info;
        UnityEngine.Debug.Log("MISDKManager,payParams:" + payParams);     
        CallRawSdkApi("miUniPay", payParams);

        // Returns true once the request is issued, whatever the native payment later reports.
        return true;
    }

    /// <summary>
    /// 回调登录接口数据
    /// </summary>
    /// <param name="jsonStr"></param>
    public void LoginDone(string jsonStr)
    {
        HayUtil.Debug.Log("LoginDone");
        // The in-progress flag is cleared before parsing, so it is already reset if parsing
        // throws.
        mIsLogining = false;
        LitJson.JsonData json = LitJson.JsonMapper.ToObject(jsonStr);
        // The code arrives as a JSON value and is converted through its text, so a non-numeric
        // code makes int.Parse throw.
        int code = int.Parse(json["code"].ToString());
        if (code == MI_XIAOMI_GAMECENTER_SUCCESS)
        {
            SetSdkUmengState();
            long uid = long.Parse(json["uid"].ToString());
            string session = json["session"].ToString();
            // Both a nonzero uid and a non-empty session are required; if either is missing, the
            // success code leaves mIsLogined unchanged.
            if ((uid != 0) && !string.IsNullOrEmpty(session))
            {
                HayUtil.Debug.Log("=== LoginDone === ");
                mIsLogined = true;
                mSession = session;
                // Channel is always 1 here, taken from GetChannel.
                mChannel = GetChannel();
                mUid = uid.ToString();

                PlayerPrefs.SetInt(HistoryLogin, 1);
                // The welcome text is refreshed only when the login window's component exists.
                if (AllWndInstance.Instance.LoginWndInstance.loginComp != null)
                {
                    AllWndInstance.Instance.LoginWndInstance.loginComp.SetWelcomeInfo(SDKManager.Instance.GetCommonPlayerName());
                }
            }
        }
        else if (code == MI_XIAOMI_GAMECENTER_ERROR_LOGIN_FAIL)
        {
            // Every non-success code, known or not, has the same effect of clearing the logged-in
            // flag.
            mIsLogined = false;
        }
        else if (code == MI_XIAOMI_GAMECENTER_ERROR_CANCEL)
        {
            mIsLogined = false;
        }
        else if (code == MI_XIAOMI_GAMECENTER_ERROR_ACTION_EXECUTED)
        {
            mIsLogined = false;
        }
        else
        {
            mIsLogined = false;
        }
    }

    protected override void ExecExit()
    {
        base.ExecExit();
        SDKManager.Instance.CallRawSdkApi(SDK_JAVA_CLASS, "miExit");
    }
    public void QuitGame(string str)
    {
        HayUtil.Debug.Log("QuitGame str:" + str);
        GameApplication.Instance.Quit();
        // The initialized flag is cleared after Quit is requested, so a later Init call would be
        // needed again.
        mIsInitialized = false;
    }
    public override string GetJavaClassName()
    {
        return "com.haymaker.zzws.mi.MainActivity";
    }

    public override string GetCommonPlayerName()
    {
        return "小米玩家";
    }

    public override string GetUserName()
    {
        // The user name is the numeric uid stored as text by LoginDone.
        return GetUid();
    }
    public override string GetToken()
    {
        return Session;
    }
    public override void AppendToNetOs()
    {
        base.AppendToNetOs();
        // The session is appended after the base class's fields, so the receiver reads it last.
        GameApplication.Instance.Net.OS.Append(GetToken());
    }
    #endregion
}
#endregion
