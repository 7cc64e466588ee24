/*
 * SDK manager whose methods forward to Java functions by name through CallRawSdkApi, with private
 * handlers that take plain-text results back. Init results set mIsInitialized, and a "false" reply
 * schedules a retry half a second later. Login results set mIsLogined and mPlayerID. AppendToNetOs
 * later adds mPlayerID to GameApplication.Instance.Net.OS.
 */
using UnityEngine;

public class HuaWeiSdkAndroidMgr : SdkMgrBase
{
    /// <summary>
    /// Empty until a successful login message supplies it, so AppendToNetOs appends an empty string
    /// before login.
    /// </summary>
    string mPlayerID = string.Empty;

    public override string GetSdkName()
    {
        return "huawei";
    }

    public override bool IsEnablePushMgr
    {
        get { return true; }
    }


    public override bool IsEnableUmeng
    {
        get { return true; }
    }


    /// <summary>
    /// Huawei登录
    /// </summary>
    protected override void ExecLogin()
    {
        base.ExecLogin();

        CallRawSdkApi("doLogin", new string[] {});
    }

    /// <summary>
    /// unity_player_native_java
    /// </summary>
    /// <returns></returns>
    public override string GetJavaClassName()
    {
        return "com.haymaker.zzws.huawei.UnityPlayerNativeActivity";
    }

    /// <summary>
    /// 获取通用的玩家名字
    /// </summary>
    public override string GetCommonPlayerName()
    {
        return "华为玩家";
    }

    /// <summary>
    /// 设置角色数据
    /// </summary>
    /// <param name="role_id"></param>
    /// <param name="role_name"></param>
    /// <param name="zone_id"></param>
    /// <param name="zone_name"></param>
    protected override void ExecSetRoleDataWhenGameLogined(string role_id, string role_name, string role_level = "1", 
                        string zone_id = "", string zone_name = "", long create_role_time = 0)
    {
        base.ExecSetRoleDataWhenGameLogined(role_id, role_name, role_level, zone_id, zone_name, create_role_time);

        // Only level, name and zone name are sent, in that order; role_id, zone_id and
        // create_role_time go only to the base method.
        CallRawSdkApi("addPlayerInfo", new string[] { role_level, role_name, zone_name });
    }

    public override byte GetChannel()
    {
        return 7; //测试渠道
    }


    public override bool Pay(float money_amount,
                            string product_name,
                            string product_id,
                            string callback_url,
                            string app_order_id)
    {
        string custom_info = GetCustomInfo(product_id, app_order_id);

        Debug.Log("Pay,money_amount:" + money_amount + " custom_info:" + custom_info);


        // The amount is truncated, not rounded, so 6.99 becomes "6"; the ten values are passed in
        // this fixed order.
        object [] payParams = new object[] {
						    Player.LocalPlayer.Property.AccountName.Value,
                            string.Format("{0}",(int)money_amount),
							product_name,
							product_id,
							string.Format("{0}", callback_url),
							PublishVersion.ProductName,
							Player.LocalPlayer.Property.PlayerName.Value,
							string.Format("{0}", Player.LocalPlayerID),
							app_order_id,
							custom_info
							};

        Debug.Log("Pay,payParams:" + payParams);

        CallRawSdkApi("doPay", payParams);

        // Returns true once the request is handed to the SDK; the payment outcome is not known
        // here.
        return true;
    }

    public override void AppendToNetOs()
    {
        base.AppendToNetOs();

        Debug.Log("AppendToNetOs mPlayerID:" + mPlayerID);
        GameApplication.Instance.Net.OS.Append(mPlayerID);
    }



    #region Java SDK result callback

    private void OnLoginResult(string msg)
    {
        Debug.Log("OnLoginResult,msg:" + msg);

        // Success is detected by substring match. The text after the first colon becomes the
        // player ID, so "login_success:12345" gives "12345"; a message with no colon throws.
        if (msg.Contains("login_success") || msg.Contains("login_auth_success"))
        {
            string[] userInfo = msg.Split(':');
            mPlayerID = userInfo[1];

            mIsLogined = true;

            SetWelcomeInfo(true);
        }
        else if(msg == "relogin")
        {
            // An exact "relogin" marks the player logged out and returns to the title.
            mIsLogined = false;

            cGameChiefDispatcher.Instance.ExitGameToMainTitle();
        }
        else
        {
            mIsLogined = false;
        }

    }

    private void OnInitAgain()
    {
        CallRawSdkApi("doInitAgain", new string[] { });
    }


    /// <summary>
    /// 初始化返回
    /// </summary>
    /// <param name="msg"></param>
    private void OnInitResult(string msg)
    {
        Debug.Log("OnInitResult,msg:" + msg);

        // Only the exact text "false" counts as failure; any other reply marks the SDK
        // initialized.
        if (msg == "false")
        {
            mIsInitialized = false;

            // Schedules OnInitAgain by name after 0.5 seconds to request init again.
            Invoke("OnInitAgain", 0.5f);
        }
        else
        {
            mIsInitialized = true;

            if (SDKManager.Instance.IsNeedAutoLogin)
            {
                // Cleared before AutoLogin so later successful init results do not log in again.
                SDKManager.Instance.IsNeedAutoLogin = false;
                AutoLogin();
            }
        }
    }

    #endregion

}
