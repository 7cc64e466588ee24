/*
 * Connects the game to the OPPO channel SDK through native calls named by string and callbacks
 * named OnLoginResult, OnGetTokenAndSsoid, OnGetUserInfo and OnExit. Init makes no native call and
 * only marks the SDK as ready. ExecLogin starts the native login, and the callbacks then set the
 * login flag, token, ssoid and user name. AppendToNetOs sends the token and ssoid to the network
 * layer. Pay converts the amount to hundredths before calling the native doPay.
 */
using HayUtil;
using UnityEngine;

public class OppoSdkAndroidMgr : SdkMgrBase {
    /// <summary>
    /// Filled by OnGetTokenAndSsoid and appended in AppendToNetOs.
    /// </summary>
    private string mSsoid;
    private string mMobile;

    #region 继承父类方法
    /// <summary>
    /// Push management is always enabled for this channel.
    /// </summary>
    public override bool IsEnablePushMgr
    {
        get { return true; }
    }

    public override string GetSdkName()
    {
        return "oppo";
    }


    public override void Init()
    {
        base.Init();

        mIsInitialized = true;
    }

    protected override void ExecLogin()
    {
        base.ExecLogin();
        CallRawSdkApi("doLogin");
    }

    protected override void ExecSetRoleDataWhenGameLogined(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "", long create_role_time = 0)
    {
        base.ExecSetRoleDataWhenGameLogined(role_id, role_name, role_level, zone_id, zone_name, create_role_time);
        // Only zone name, role name and level are forwarded natively, in that order; the other
        // values reach only the base class.
        CallRawSdkApi("doReportUserGameInfoData", new object[] { zone_name, role_name, role_level });
    }

    protected override void ExecExit()
    {
        base.ExecExit();
        CallRawSdkApi("doExit");
    }

    public override string GetJavaClassName()
    {
        return "com.haymaker.zzws.nearme.gamecenter.UnityPlayerNativeActivity";
    }

    public override string GetCommonPlayerName()
    {
        return "OPPO玩家";
    }

    public override byte GetChannel()
    {
        return 5;
    }
    public override bool Pay(float money_amount, string product_name, string product_id, string callback_url, string app_order_id)
    {
        string custom_info = GetCustomInfo(product_id, app_order_id);
        HayUtil.Debug.Log("Pay,money_amount:" + money_amount + " custom_info:" + custom_info);
        // The amount is multiplied by 100 and truncated, so 6.5 becomes 650.
        CallRawSdkApi("doPay", new object[] { (int)(money_amount * 100), product_name, app_order_id, custom_info, callback_url });
        return true;
    }
    /// <summary>
    /// 回调登录成功方法
    /// </summary>
    /// <param name="msg"></param>
    void OnLoginResult(string msg)
    {
        HayUtil.Debug.Log("OnLoginResult,msg:" + msg);
        // Only the exact string "success" counts as a login; any other message clears the flag.
        if (msg == "success")
        {
            mIsLogined = true;
            SetWelcomeInfo(true);
        }
        else
            mIsLogined = false;
    }

    /// <summary>
    /// 获得服务器数据
    /// </summary>
    /// <param name="msg"></param>
    void OnGetTokenAndSsoid(string msg)
    {
        HayUtil.Debug.Log("OnGetTokenAndSsoid");
        LitJson.JsonData json = LitJson.JsonMapper.ToObject(msg);
        // Fields are updated only when parsing yields an object; otherwise the earlier values
        // stay.
        if (json != null)
        {
            mToken = json["token"].ToString();
            mSsoid = json["ssoid"].ToString();
        }
        else
        {
            HayUtil.Debug.Log("OnGetTokenAndSsoid,json == null");
        }
    }

    /// <summary>
    /// 封装sdk用户信息返回方法
    /// </summary>
    /// <param name="msg"></param>
    void OnGetUserInfo(string msg)
    {
        HayUtil.Debug.Log("OnGetUserInfo,msg:" + msg);
        LitJson.JsonData json = LitJson.JsonMapper.ToObject(msg);
        if (json != null)
        {
            mUserName = json["userName"].ToString();
            mMobile = json["mobile"].ToString();
        }
        else
        {
            HayUtil.Debug.Log("OnGetUserInfo,json == null");
        }
    }

    public override void AppendToNetOs()
    {
        base.AppendToNetOs();
        HayUtil.Debug.Log("AppendToNetOs,mSsoid:" + mSsoid);
        // The token goes before the ssoid; if the callback never ran, whatever values they hold
        // are appended.
        GameApplication.Instance.Net.OS.Append(mToken);
        GameApplication.Instance.Net.OS.Append(mSsoid);
    }

    void OnExit()
    {
        HayUtil.Debug.Log("OnExit");
        // Native exit callback; it only asks the application to quit.
        GameApplication.Instance.Quit();
    }

    #endregion
}
