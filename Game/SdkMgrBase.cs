/*
 * Base MonoBehaviour for platform SDK managers. It keeps login state flags and gates the public
 * Login, Logout, Exit and role-data calls on them before handing off to virtual Exec methods,
 * which only log here. This class only ever sets the flags to false; setting mIsInitialized,
 * mIsLogined and mIsLogining to true is left to subclasses. After a logout,
 * HandleWhenLogoutSuccess either retries login through a delayed Unity Invoke or returns the game
 * to the main title. Android calls go through static methods of a named Java class via
 * AndroidJavaClass.
 */
using UnityEngine;
using LitJson;
using HayUtil;

/// <summary>
/// Subclasses must override GetSdkName, which throws here, and must drive the state flags; the
/// other virtual members return defaults.
/// </summary>
public class SdkMgrBase : MonoBehaviour
{
	/// <summary>
	/// 字段mIsInitialized
	/// </summary>
    protected bool mIsInitialized = false;

    /// <summary>
    /// 字段mIsLogined
    /// </summary>
    protected bool mIsLogined = false;

    /// <summary>
    /// 字段mIsLogining
    /// </summary>
    protected bool mIsLogining = false;

    /// <summary>
    /// 字段mIsLogouting
    /// </summary>
    protected bool mIsLogouting = false;

    protected string mToken = string.Empty;

    /// <summary>
    /// Default value returned by GetUserName; nothing in this class changes it.
    /// </summary>
    protected string mUserName = "xlxlxlxl";

    #region Properties

    public virtual bool IsInitialized
    {
        get
        {
            return mIsInitialized;
        }
    }

    /// <summary>
    /// Logged-in counts only while the instance is also initialized, so Clear or Init makes
    /// IsLogined false even if mIsLogined was left true.
    /// </summary>
    public virtual bool IsLogined
    {
        get
        {
            return (mIsInitialized && mIsLogined);
        }
    }

    public virtual bool IsLogining
    {
        get
        {
            return mIsLogining;
        }
    }

    public virtual bool IsLogouting
    {
        get
        {
            return mIsLogouting;
        }
    }

    public virtual bool IsEnablePushMgr
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsEnableUmeng
    {
        get
        {
            return true;
        }
    }

    #endregion

    /// <summary>
    /// Target of the delayed Invoke in HandleWhenLogoutSuccess; Unity looks it up by name, so
    /// renaming it breaks that retry.
    /// </summary>
    protected void doLogin()
    {
        Login();
    }

    #region public 

    /// <summary>
    /// Resets all four flags; after this, Login does nothing until a subclass marks the instance
    /// initialized again.
    /// </summary>
    public void Clear()
    {
        mIsInitialized = false;
        mIsLogined = false;
        mIsLogining = false;
        mIsLogouting = false;
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    public virtual void Init()
    {
        // Base Init leaves the instance uninitialized; an override must set mIsInitialized to true
        // for Login, Logout and Exit to proceed.
        mIsInitialized = false;
    }

    /// <summary>
    /// 此方法仅适合于Android平台的渠道，用于PC端调试不报错。
    /// </summary>
    public virtual void Release()
    {
    }

    public virtual bool IsChannelHasExitDialog()
    {
        return false;
    }

    public virtual string GetUserName()
    {
        return mUserName;
    }

    public virtual string GetToken()
    {
        return string.Empty;
    }

    public virtual string GetSid()
    {
        return string.Empty;
    }

    public virtual void AppendToNetOs()
    {

    }

    /// <summary>
    /// Same as Login plus a log line; the same guards apply.
    /// </summary>
    public void AutoLogin()
    {
        HayUtil.Debug.Log("AutoLogin,AutoLogin");
        Login();
    }

    protected virtual string GetObjectString()
    {
        return gameObject.name;
    }

    protected virtual void ExecLogin()
    {
        HayUtil.Debug.Log("ExecLogin,ExecLogin,ExecLogin");
    }

    /// <summary>
    /// 多态不确定性。
    /// Raises the call logout event.
    /// </summary>
    protected virtual void ExecLogout()
    {
        HayUtil.Debug.Log("ExecLogout,ExecLogout,ExecLogout");
    }

    /// <summary>
    /// 多态不确定性。
    /// </summary>
    protected virtual void ExecExit()
    {
        HayUtil.Debug.Log("ExecExitExecExit");
    }

    /// <summary>
    /// 多态不确定性。
    /// </summary>
    protected virtual void ExecSetRoleDataWhenGameLogined(string role_id, 
                                                          string role_name, 
                                                          string role_level = "1",
                                                          string zone_id = "", 
                                                          string zone_name = "", 
                                                          long create_role_time = 0)
    {
        HayUtil.Debug.Log("ExecSetRoleDataWhenGameLogined,role_id:" + role_id + 
                          " role_name:" + role_name + 
                          " role_level:" + role_level +
                          " zone_id:" + zone_id + 
                          " zone_name:" + zone_name +
                          " create_role_time:" + create_role_time);
    }

    /// <summary>
    /// public function .
    /// Login the plantform.
    /// </summary>
    public void Login()
    {
        // Runs ExecLogin only when initialized and neither logging in nor logged in, so calls made
        // while a login is pending are just logged. Setting mIsLogining during a login is left to
        // ExecLogin overrides.
        if(IsInitialized == true && IsLogining == false && IsLogined == false)
        {
            ExecLogin();
        }
        else
        {
            HayUtil.Debug.Log("Login,IsInitialized:" + IsInitialized + 
                              " mIsLogined:" + mIsLogined +
                              " mIsLogining:" + mIsLogining);
        }
    }

    public void Logout()
    {
        // Requires initialization, a logged-in state and no logout in progress; otherwise it only
        // logs.
        if (IsInitialized == true && IsLogouting == false && IsLogined == true)
        {
            ExecLogout();
        }
        else
        {
            HayUtil.Debug.Log("Logout,IsInitialized:" + IsInitialized + 
                              " mIsLogouting:" + mIsLogouting);
        }
    }

    public void Exit()
    {
        if (IsInitialized == true)
        {
            ExecExit();
        }
        else
        {
            HayUtil.Debug.Log("Exit,IsInitialized:" + IsInitialized);
        }
    }

    public void SetRoleDataWhenGameLogined(string role_id, 
                                           string role_name, 
                                           string role_level = "1", 
                                           string zone_id = "", 
                                           string zone_name = "", 
                                           long create_role_time = 0)
    {
        // Role data is forwarded only after login, and IsLogined also requires initialization.
        if(IsLogined == true)
        {
            ExecSetRoleDataWhenGameLogined(role_id, role_name, role_level, zone_id, zone_name, create_role_time);
        }
        else
        {
            HayUtil.Debug.Log("SetRoleData,IsInitialized:" + IsInitialized +
                              " mIsLogined:" + mIsLogined);
        }
    }

    public void SetUserInfo(string guild_id, 
                            string guild_name, 
                            string guild_level, 
                            string guild_leader,
                            string zone_id,
                            string zone_name,
                            string power)
    {

    }

    protected virtual void ExecSetUserInfo(string guild_id, 
                                           string guild_name, 
                                           string guild_level, 
                                           string guild_leader,
                                           string zone_id,
                                           string zone_name,
                                           string power)
    {

    }

    public virtual string GetCommonPlayerName()
    {
        return "None";
    }

    public virtual string GetUid()
    {
        return "TEST";
    }

    public virtual byte GetChannel()
    {
        return 0;
    }

    public virtual ViRPCLoginType GetLoginType()
    {
        return ViRPCLoginType.Sdk;
    }

    /// <summary>
    /// Default Java class used by CallRawSdkApi; an override redirects every raw call to another
    /// class.
    /// </summary>
    public virtual string GetJavaClassName()
    {
        return "com.HayMaker.TheMaster.UnityPlayerNativeActivity";
    }

    /// <summary>
    /// The default only logs and returns false; overrides decide the real result.
    /// </summary>
    public virtual bool Pay(float money_amount, string product_name, string product_id, string callback_url, string app_order_id)
    {
        HayUtil.Debug.Log("SdkMgrBase,Pay,default func." + 
                          "money_amount:" + money_amount + 
                          " product_name:" + product_name + 
                          " product_id:" + product_id + 
                          " app_order_id:" + app_order_id);

        return false;
    }

    /// <summary>
    /// Throws unless overridden, so every concrete SDK manager must supply a name.
    /// </summary>
    public virtual string GetSdkName()
    {
        throw new System.Exception("SdkMgrBase,GetSdkName, not override.");
    }

	#endregion

    /// <summary>
    /// Works like the manager's version but puts the local player ID in the third field. Port 9001,
    /// player 12, product "6" and order "A1" give a string ending in ":9001:12:6:A1". Returns empty
    /// when neither the current nor the default server entry exists.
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
  
        return string.Format("{0}:{1}:{2}:{3}:{4}", data.GameIP, data.GamePort, Player.LocalPlayerID.ToString(), product_id, app_order_id);
    }

    /// <summary>
    /// 界面逻辑。
    /// 设置在登录欢迎界面上的SDK的玩家信息。
    /// </summary>
    protected void SetWelcomeInfo(bool is_use_sdk_player = true)
    {
        // Does nothing when the login window has no loginComp. With is_use_sdk_player set, it
        // checks the Umeng state with the SdkLogined event and shows GetCommonPlayerName, which is
        // "None" unless overridden; otherwise it blanks the welcome text.
        if (AllWndInstance.Instance.LoginWndInstance.loginComp != null)
        {
            if (is_use_sdk_player == true)
            {
                SetSdkUmengState();

                AllWndInstance.Instance.LoginWndInstance.loginComp.SetWelcomeInfo(GetCommonPlayerName());
            }
            else
            {
                AllWndInstance.Instance.LoginWndInstance.loginComp.SetWelcomeInfo(string.Empty);
            }
        }
    }

    protected bool CheckInLoginState()
    {
        // Being in login state here simply means the login window is open.
        return AllWndInstance.Instance.LoginWndInstance.IsOpen();
    }

    /// <summary>
    /// 客户端内只有注销成功这一处调用此方法。
    /// </summary>
    protected void HandleWhenLogoutSuccess()
    {
        // Clears the login flags but keeps mIsInitialized, so the delayed doLogin can pass Login's
        // guard. Inside the login window, login restarts after 0.2 seconds; elsewhere, the game
        // exits to the main title instead.
        HayUtil.Debug.Log("HandleWhenLogoutSuccess");

        mIsLogined = false;
        mIsLogining = false;

        //当注销以后，重新进入登录界面以后。
        SetWelcomeInfo(false);

        bool is_in_login = CheckInLoginState();

        if (is_in_login == true)
        {
            Invoke("doLogin", 0.2f);
        }
        else
        {
            cGameChiefDispatcher.Instance.ExitGameToMainTitle();
        }
    }

    protected void SetSdkUmengState()
    {
        SDKManager.Instance.CheckUmengState(UmengAssistEventType.SdkLogined);
    }

	#region 第三方sdk的java调用

	/// <summary>
	/// HayUtil内部调用方法。
	/// 调用平台中java类的一个函数。
	/// </summary>
	protected void CallRawSdkApi(string api_name, params object[] args)
	{
		// Goes through GetJavaClassName, so a subclass overriding it changes the target of every
		// raw call.
		CallRawSdkApiByClassName(GetJavaClassName(), api_name, args);
	}

	/// <summary>
	/// HayUtil内部调用方法。
	/// 调用平台中java类的一个函数。
	/// </summary>
	protected void CallRawSdkApiByClassName(string class_name, string api_name, params object[] args)
	{
		// The using block disposes the AndroidJavaClass after the call. args are passed through as
		// the static method's parameters, so their count and types must fit the Java method.
		HayUtil.Debug.Log("Unity3D CallRawSdkApiByClassName " + class_name + " " + api_name + " name:" + GetObjectString());
		
		//类路径和第三方的活动类的类名
		using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
		{
			HayUtil.Debug.Log("CallRawSdkApiByClassName,args:" + args + " cls:" + cls);
			
			if(cls != null)
			{
				// The non-generic CallStatic targets a static method and discards any return
				// value.
				cls.CallStatic(api_name, args);
			}
		}
	}    

    #endregion  
}
