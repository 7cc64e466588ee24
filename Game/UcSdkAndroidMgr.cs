/*
 * Binds the game to the UC SDK on Android. UCConfig holds the static settings, and UcSdkAndroidMgr
 * overrides base hooks to initialise the SDK with them and to route login, logout, exit and
 * payment through UCGameSdk. UC supplies only a session ID, so the same sid serves as UID, user
 * name and the extra value appended to the network stream.
 */
using System;
using UnityEngine;

// UC 的配置
public static class UCConfig
{
    /// <summary>
    /// 您可以在这里查询您游戏的游戏ID:
    /// http://complat.9game.cn/gamemanage/index.do 
    /// </summary>
    public static int gameid = 733283;
    /// <summary>
    /// 您可以在这里查询您的游戏服务器ID:
    /// http://complat.9game.cn/gamemanage/index.do 
    /// </summary>
    public static int serverid = 0;
    /// <summary>
    /// 联调模式下，如遇到问题，请将此字段设置为Debug模式（true），调sdk测试包，
    /// 发布时，请设置为0或者false。
    /// </summary>
    public static Boolean debugMode = false;
    /// <summary>
    /// Android平台下log信息输出的配置。0，打印全部sdk log。1，只打印info和warn以及exception的
    ///  log。2，只打印warn和exception的log。3，只是打印exception的log。4，关闭log输出。
    /// </summary>
    public static int logLevel = 2;
    /// <summary>
    /// 需要弹出充值历史记录时，请将此字段设置为true！（UC订阅充值）
    /// </summary>
    public static Boolean enablePayHistory = false;
    /// <summary>
    /// 是否开启退出功能
    /// 设置为true：开启退出功能，当调用退出斗地主SDK的logout时，会回调CPlogoutSuccess
    /// 设置为false：关闭退出功能，当调用退出斗地主SDK的logout时，不会回调CPlogoutSuccess
    /// </summary>
    public static Boolean enableLogout = false;

    /// <summary>
    /// 屏幕方向的配置。UCOrientationLandscape，横屏（默认）。 UCOrientationPortrait，竖屏。
    /// </summary>
    public static int orientation = 1;
    /// <summary>
    /// Native 和sdk是否已经正常连接
    /// </summary>
    public static Boolean inited = false;
    public static int initRetryTimes = 0;
    public static Boolean logined = false;
}

public class UcSdkAndroidMgr : UCCallbackMessage
{
    #region implement iSdkMgr

    public override string GetSdkName()
    {
        return "uc";
    }

    public override bool IsEnablePushMgr
    {
        get
        {
            return true; // UC 版本
        }
    }
    #endregion

    #region implement virtual base
    /// <summary>
    /// 同时集成UC SDK，91 SDK时，
    /// 请优先同91 项目 经理/商务 ，再同技术方向的同事联系     
    /// </summary>
    public override void Init()
    {
        // Base Init runs first. Three UCConfig fields are then overwritten before being passed on,
        // so the SDK gets debug mode off, log level 2 and pay history on, not the field
        // initialisers.
        base.Init();

        UCConfig.debugMode = false;
        UCConfig.logLevel = 2;
        UCConfig.enablePayHistory = true;

        // enableLogout keeps its false initialiser and serverid stays 0 when passed here.
        UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.gameid, UCConfig.serverid, UCConfig.orientation, UCConfig.enablePayHistory, UCConfig.enableLogout);
    }

    /// <summary>
    /// Empty override, so no role data is reported to UC when the game logs in.
    /// </summary>
    protected override void ExecSetRoleDataWhenGameLogined(string role_id,
                                                string role_name, 
                                                string role_level = "1", string zone_id = "", 
                                                string zone_name = "", 
                                                long create_role_time = 0)
    {
    }
    protected override void ExecLogin()
    {
        base.ExecLogin();
        // Marks a login as in progress before asking the SDK to log in with false and an empty
        // string.
        this.mIsLogining = true;
        UCGameSdk.login(false, string.Empty);
    }
    protected override void ExecLogout()
    {
        base.ExecLogout();
        UCGameSdk.logout();
    }
    protected override void ExecExit()
    {
        base.ExecExit();
        UCGameSdk.exitSDK();
    }   
    #endregion

    #region implement sdk base 

    /// <summary>
    /// Base appends the SDK login parameters first, only when HasSdk is true. The sid is then
    /// appended in every case, so the server reads it after any of those values.
    /// </summary>
    public override void AppendToNetOs()
    {
        // uc 目前只有 sid ,没有uid 
        base.AppendToNetOs();        

        //服务端逻辑上 写已 sid 作为uid 
        GameApplication.Instance.Net.OS.Append(GetSid() );
    }

    /// <summary>
    /// Asks the SDK on each call; GetUid and GetUserName go through here, so all three return the
    /// same sid.
    /// </summary>
    public override string  GetSid()
    {
        return UCGameSdk.getSid();
    }
    public override string GetUid()
    {
        return GetSid(); // UC 一律使用sid ,所以返回相同的值
    }
    public override string GetCommonPlayerName( )
    {
        return "UC玩家";   
    }

    public override string GetUserName()
    {
        return GetSid();
    }
    public override byte GetChannel()
    {
        return (byte)ConstDefineBase.SdkChannel.UC;   
    }
        
    /// <summary>
    /// Fully qualified Android activity class name used for this build.
    /// </summary>
    public override string GetJavaClassName()
    {
        return "com.haymaker.zzws.uc.UnityPlayerNativeActivity";
    }

    /// <summary>
    /// Returns true once the request is handed to the SDK; the outcome of the payment is not known
    /// at this point.
    /// </summary>
    public override bool Pay( float money_amount , string product_name,string product_id, string callback_url,string app_order_id)
    {
        // 自定义信息 发送
        string custom_info = GetCustomInfo(product_id, app_order_id);
        // The CP transaction number is always sent empty.
        string transaction_num_cp = string.Empty;

        HayUtil.Debug.Log("UcSdkAndroidMgr,money_amount:" + money_amount + " custom_info:" + custom_info + " callback_url:" + callback_url + " transaction_num_cp:" + transaction_num_cp);
        // Player ID, name and level are sent as strings. custom_info is empty when no server data
        // was found, and the amount is passed through unchanged.
        UCGameSdk.pay(money_amount
                                     , UCConfig.serverid
                                     , Player.LocalPlayerID.ToString()
                                     , Player.LocalPlayer.Property.PlayerName
                                     , Player.LocalPlayer.Property.Level.Value.ToString()
                                     , custom_info
                                     , callback_url
                                     , transaction_num_cp);

        return true;

    }
    #endregion
}
