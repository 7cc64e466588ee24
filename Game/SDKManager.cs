/*
 * Bridges the game to an Android-side SDK layer: a lazily created singleton passes login, logout,
 * exit, account queries and payment to an SdkMgrBase object when one is present, and returns fixed
 * defaults when it is not. A set of generic helpers calls static Java methods by class and method
 * name through AndroidJavaClass. Payment takes two steps: RequestChargeListByPayData stores
 * PayDataItem, opens a waiting window and asks the server for a charge list, and
 * OnResponseChargeList later pays with the stored item and clears it. SdkManagerHelper keeps one
 * JSON object in PlayerPrefs that maps order IDs to pay-state messages, and it adds, removes and
 * resends those messages.
 */
using UnityEngine;
using HayUtil;
using System.Text;
using LitJson;
using System;
using Debug = UnityEngine.Debug;

/// <summary>
/// This class absorb differences from different SDK, and supply a encapsulate to APK side.
/// </summary>
public class SDKManager
{
    /// <summary>
    /// The private constructor assigns this field, not the getter.
    /// </summary>
    private static SDKManager mInstance = null;
    public static SDKManager Instance{
        get{
            // The new object is not assigned here, because the constructor stores itself in
            // mInstance before the getter returns it.
            if(mInstance == null){
                new SDKManager();
            }
            return mInstance;
        }
    }

    private SDKManager()
    {
        // Only the first constructed object registers itself, so any later object leaves mInstance
        // unchanged.
        if(mInstance!=null)
        {
            return;
        }
        mInstance = this;
    }

    private GameObject mSdkMgrObj;
    private SdkMgrBase mSdkMgrBase;
    private string mPushClientID = string.Empty;
    /// <summary>
    /// AutoLogin sets this when an SDK exists but has not finished initializing, and this class
    /// never clears it.
    /// </summary>
    public bool IsNeedAutoLogin = false;
    public string PushClientID
    {
        get { return mPushClientID; }
        set { mPushClientID = value; }
    }

    public void InitSdk()
    {
        // The host object works as the "already initialized" marker, so repeated calls create only
        // one GameObject; DontDestroyOnLoad keeps that object across scene loads.
        if(mSdkMgrObj!=null)
        {
            HayUtil.Debug.Log("InitSdk,mSdkMgrObj != null");
            return;
        }
        mSdkMgrObj = new GameObject("SDKManager");
        GameObject.DontDestroyOnLoad(mSdkMgrObj);

        InitUcSdk();
        InitMiSdk();
        InitOppoSdk();
        Init360Sdk();
        InitHuaWeiSdk();
    }

    public PayData PayDataItem = null;

    public void GetClientIDFromPushMgr()
    {
    }
    private void InitHuaWeiSdk()
    {
    }
    private void InitOppoSdk()
    {
    }

    private void InitUcSdk()
    {
    }
        
    void InitMiSdk()
    {
    }

    void Init360Sdk()
    {
    }

    /// <summary>
    /// Each call builds an AndroidJavaClass for class_name and disposes it when the using block
    /// ends, and args are passed as the static method's Java arguments.
    /// </summary>
    public void CallRawSdkApi(string class_name, string api_name, params object[] args)
    {
        HayUtil.Debug.Log("Unity3D callRawSdkApi " + class_name + " " + api_name + " calling...");

        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            HayUtil.Debug.Log("CallRawSdkApi,args:" + args + " cls:" + cls);
            if (cls != null)
            {
                cls.CallStatic(api_name, args);
            }
        }
    }

    /// <summary>
    /// This follows the same pattern, but the Java result comes back as an AndroidJavaObject typed
    /// as object.
    /// </summary>
    public object CallRawSdkApiWithReturnValue(string class_name, string api_name, params object[] args)
    {
        HayUtil.Debug.Log("Unity3D CallRawSdkApiWithReturnValue " + class_name + " " + api_name + " calling...");

        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            HayUtil.Debug.Log("CallRawSdkApiWithReturnValue,args:" + args + " cls:" + cls);
            if (cls != null)
            {
                return cls.CallStatic<AndroidJavaObject>(api_name, args);
            }
        }
        return null;
    }

    /// <summary>
    /// The result is read as a Java long, and 0 is returned only on the branch where cls is null.
    /// </summary>
    public long CallRawSdkApiWithReturnLong(string class_name, string api_name, params object[] args)
    {
        HayUtil.Debug.Log("Unity3D CallRawSdkApiWithReturnLong " + class_name + " " + api_name + " calling...");

        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            HayUtil.Debug.Log("CallRawSdkApiWithReturnLong,args:" + args + " cls:" + cls);
            if (cls != null)
            {
                return cls.CallStatic<long>(api_name, args);
            }
        }
        return 0;
    }

    /// <summary>
    /// The result is read as a Java string, and the fallback is string.Empty.
    /// </summary>
    public string CallRawSdkApiWithReturnString(string class_name, string api_name, params object[] args)
    {
        HayUtil.Debug.Log("Unity3D CallRawSdkApiWithReturnString " + class_name + " " + api_name + " calling...");

        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            HayUtil.Debug.Log("CallRawSdkApiWithReturnString,args:" + args + " cls:" + cls);
            if (cls != null)
            {
                return cls.CallStatic<string>(api_name, args);
            }
        }
        return string.Empty;
    }

    public bool CallRawSdkApiWithReturnBool(string class_name, string api_name, params object[] args)
    {
        HayUtil.Debug.Log("Unity3D CallRawSdkApiWithReturnBool " + class_name + " " + api_name + " calling...");

        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            HayUtil.Debug.Log("CallRawSdkApiWithReturnBool,args:" + args + " cls:" + cls);
            if (cls != null)
            {
                return cls.CallStatic<bool>(api_name, args);
            }
        }
        return false;
    }

    /// <summary>
    /// 获取手机运行内存大小
    /// </summary>
    public long GetMemoryTotalMem()
    {
        // The method name is matched as a string against the static methods of the class from
        // GetHayCommonClassName, so it has to match the Java side exactly.
        return CallRawSdkApiWithReturnLong(GetHayCommonClassName(), "GetMemoryTotalMem");
    }

    /// <summary>
    /// 获取手机剩余内存大小
    /// </summary>
    public long GetMemoryAvailMem()
    {
        return CallRawSdkApiWithReturnLong(GetHayCommonClassName(), "GetMemoryAvailMem");
    }

    /// <summary>
    /// 注销登录界面，切换账号
    /// </summary>
    public bool OnLogout()
    {
        // The return value shows whether the request was passed on to the SDK, not whether the
        // logout succeeded.
        if(mSdkMgrBase!=null)
        {
            mSdkMgrBase.Logout();
            return true;
        }
        return false;
    }

	/// <summary>
	/// 弹出登录界面
	/// </summary>
    public bool OnLogin()
    {
		if(mSdkMgrBase != null)
		{
			mSdkMgrBase.Login();
			return true;
		}
		return false;
    }

    public bool IsLogined()
    {
        // Short-circuiting means that with no SDK this returns false without reading IsLogined.
        return mSdkMgrBase != null && mSdkMgrBase.IsLogined;
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void SDKExit()
    {
        if(mSdkMgrBase!=null)
        {
            mSdkMgrBase.Exit();
        }
    }

    /// <summary>
    /// 渠道是否拥有退出游戏对话框
    /// </summary>
    public bool IsChannelHasExitDialog()
    {
        return mSdkMgrBase != null && mSdkMgrBase.IsChannelHasExitDialog();
    }

    /// <summary>
    /// 获取SDK内部用户名
    /// </summary>
    public string GetUserName()
    {
        if(mSdkMgrBase != null)
        {
            return mSdkMgrBase.GetUserName();
        }
        else
        {
            // When no SDK is present, the device's unique identifier is returned as the user name.
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    /// <summary>
    /// 有些平台不会为第一次登录游戏的玩家取名（如4399、103益玩游戏等），游戏需要自己判断是否需要取名
    /// </summary>
    public string GetCommonPlayerName()
    {
        if (mSdkMgrBase != null)
        {
            return mSdkMgrBase.GetCommonPlayerName();
        }
        return "亲爱的玩家";
    }

    /// <summary>
    /// 自动登录
    /// </summary>
    public void AutoLogin()
    {
        // With no SDK this does nothing; with an SDK that is not yet initialized, it only raises
        // IsNeedAutoLogin and returns.
        if(mSdkMgrBase!=null)
        {
            if(!IsInitialized)
            {
                IsNeedAutoLogin = true;
                HayUtil.Debug.Log("SDKManager,AutoLogin,!IsInitialized");
                return;
            }
            mSdkMgrBase.AutoLogin();
        }
    }

    public bool IsInitialized
    {
        get
        {
            return mSdkMgrBase != null && mSdkMgrBase.IsInitialized;
        }
    }

    public bool HasSdk()
    {
        return mSdkMgrBase != null;
    }

    public string GetUid()
    {
        return mSdkMgrBase != null ? mSdkMgrBase.GetUid() : string.Empty;
    }

    public string GetSid()
    {
        return mSdkMgrBase != null ? mSdkMgrBase.GetSid() : string.Empty;
    }

    public string GetToken()
    {
        return mSdkMgrBase != null ? mSdkMgrBase.GetToken() : string.Empty;
    }

    public byte GetChannel()
    {
        // The channel is a byte, and 0 is returned when no SDK is present;
        // RequestChargeListByPayData later casts it to sbyte, so for example 200 becomes -56.
        return mSdkMgrBase != null ? mSdkMgrBase.GetChannel() : (byte)0;
    }

    public void AppendToNetOs()
    {
        if(mSdkMgrBase!=null)
        {
            mSdkMgrBase.AppendToNetOs();
        }
    }

    public ViRPCLoginType GetLoginType()
    {
        return mSdkMgrBase != null ? mSdkMgrBase.GetLoginType() : ViRPCLoginType.Default;
    }

    public string GetJavaClassName()
    {
        // The fallback names the activity class that is used when no SDK supplies its own.
        return mSdkMgrBase != null ? mSdkMgrBase.GetJavaClassName() : "com.HayMaker.TheMaster.UnityPlayerNativeActivity";
    }

    public void UmengEvent(string eventID)
    {
        // The event is skipped only when an SDK exists and has Umeng disabled; with no SDK, the
        // event is still sent through HayCommon.
        if (mSdkMgrBase != null && !mSdkMgrBase.IsEnableUmeng)
        {
            return;
        }
        CallRawSdkApi(GetHayCommonClassName(), "UmengEvent", eventID);
    }

    public string GetHayCommonClassName()
    {
        return "com.haymaker.common.HayCommon";
    }

    /// <summary>
    /// SDK是否需要检查当前充值状态
    /// </summary>
    public bool CheckUmengState(UmengAssistEventType type)
    {
        return false;
    }

	/// <summary>
	/// 上报角色数据
	/// </summary>
	public void SetRoleDataWhenGameLogined(string role_id, string role_name,
        string role_level = "1", string zone_id = "", string zone_name = "", long create_role_time = 0)
    {
        if (mSdkMgrBase != null)
        {
            mSdkMgrBase.SetRoleDataWhenGameLogined(role_id, role_name,
                role_level, zone_id, zone_name, create_role_time);
        }
    }

    public NetworkType GetNetworkTypeFromCellPhone()
    {
        return NetworkType.Unknown;
    }
	
    public bool Pay(float money_amount, string product_name,
         string product_id, string callback_url, string app_order_id)
    {		
		Debug.Log("Pay,mSdkMgrBase:" + mSdkMgrBase);

        // The network type returned by SdkManagerNew is discarded, so only the call itself takes
        // place here.
        SdkManagerNew.Instance.GetNetworkTypeFromCellPhone();

        // Pay returns false when no SDK is present; otherwise it returns the SDK's own result.
        if (mSdkMgrBase != null )
        {
            return mSdkMgrBase.Pay(money_amount, product_name,
         product_id, callback_url, app_order_id);
        }
        
        return false;
    }

    /// <summary>
    /// 充值商品列表到达
    /// </summary>
    public void OnResponseChargeList(string callback_url, string app_order_id)
    {
        Debug.Log("OnResponseChargeList,callback_url:" + callback_url
            + " app_order_id:" + app_order_id + " PayDataItem:" + PayDataItem);

        // The response is used only when a request is pending and the server supplied both a
        // callback URL and an order ID; otherwise PayDataItem is kept.
        if (PayDataItem != null && !string.IsNullOrEmpty(callback_url)
            && !string.IsNullOrEmpty(app_order_id))
        {
            Debug.Log("OnResponseChargeList 22222,WaitingWndInstance:" + AllWndInstance.Instance.WaitingWndInstance);

            Pay(PayDataItem.PayMoney, PayDataItem.Name, PayDataItem.ID.ToString(), callback_url, app_order_id);
            // Clearing the item after paying means that a repeated response for the same request
            // finds null and does not pay a second time.
            PayDataItem = null;

            Debug.Log("OnResponseChargeList,IsOpen:" + AllWndInstance.Instance.WaitingWndInstance.IsOpen());

            // This closes the waiting window that RequestChargeListByPayData opened, if it is
            // still showing.
            if (AllWndInstance.Instance.WaitingWndInstance.IsOpen())
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting);
            }
        }
    }

    /// <summary>
    /// 根据当前商品列表付费
    /// </summary>
    /// <param name="pay_data"></param>
    public void RequestChargeListByPayData(PayData pay_data)
    {
        if (pay_data == null)
        {
            HayUtil.Debug.Log("RequestChargeListByPayData,pay_data == null");
            return;
        }
        if (HasSdk())
        {
            // The item must be stored before the request goes out, because OnResponseChargeList
            // reads it when the charge list arrives.
            PayDataItem = pay_data;
            
            // The waiting window lasts 60 seconds, and its close callback clears PayDataItem, so a
            // charge list that arrives after the window has closed is ignored.
            UICommon.OpenWaitingWnd(60f, OnWaitingWndClose, eWaitingWndStyleType.ShowIconWithWaitTime);

            PlayerClientCellInvoker.PlayerRequestChargeList(Player.LocalPlayer, (sbyte)GetChannel());
        }
        else
        {
            // With no SDK, payment is not attempted, and the player sees a touch-notice message
            // taken from the UI text table instead.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(74));
        }
    }

    /// <summary>
    /// This runs when the waiting window closes, and it cancels the pending payment item.
    /// </summary>
    private void OnWaitingWndClose()
    {
        PayDataItem = null;
    }

    public string GetSdkName()
    {
        if (mSdkMgrBase != null)
        {
            return mSdkMgrBase.GetSdkName();
        }
        else
        {
            return "renyou";
        }
    }

    #region 版本检测
    public string BundleVersion
    {
        get
        {
            // The bundle version comes directly from PublishVersion rather than from the SDK.
            return PublishVersion.VersionMessage;
        }
    }

    #endregion

    /// <summary>
    /// 打开或者关闭推送信息
    /// </summary>
    /// <param name="value">true 打开 false 关闭</param>
    public void TurnOffOnPush(bool value)
    {
    }

    public bool IsPushTurnedOn()
    {
        return false;
    }
}

public class SdkManagerHelper
{
    /// <summary>
    /// Every pending pay state shares this one PlayerPrefs key and is stored as a single JSON
    /// object keyed by order ID.
    /// </summary>
    private static string PayStateResultKey = "PayStateResultKey";

    /// <summary>
    /// This reads the stored JSON, modifies it and writes it back; saving the same orderID twice
    /// overwrites the earlier message rather than adding a second one.
    /// </summary>
    public static void SavePayStateResult(string msg, string orderID)
    {
        string jsonString = string.Empty;

        if (PlayerPrefs.HasKey(PayStateResultKey))
        {
            jsonString = PlayerPrefs.GetString(PayStateResultKey);
        }

        JsonData data;
        // A missing key or an empty stored string both start a new JsonData, which the indexer
        // assignment below turns into an object.
        if (string.IsNullOrEmpty(jsonString))
        {
            data = new JsonData();
        }
        else
        {
            data = JsonMapper.ToObject(jsonString);
        }

        data[orderID] = msg;

        string json_str = data.ToJson();

        Debug.Log("SavePayStateResult,json_str:" + json_str);
        PlayerPrefs.SetString(PayStateResultKey, json_str);
        // Save flushes PlayerPrefs straight away, so the entry is written to storage before any
        // later step.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Rather than deleting a key in place, this rebuilds the object without orderID; an orderID
    /// that is not present just rewrites the same entries.
    /// </summary>
    public static void RemovePayStateResult(string orderID)
    {
        string jsonString = string.Empty;

        if (PlayerPrefs.HasKey(PayStateResultKey))
        {
            jsonString = PlayerPrefs.GetString(PayStateResultKey);
            if (!string.IsNullOrEmpty(jsonString))
            {
                JsonData src_data = JsonMapper.ToObject(jsonString);
                JsonData new_data = new JsonData();
                // Each remaining entry is copied into new_data, except the one whose key equals
                // orderID.
                foreach (string key in src_data.Keys)
                {
                    if (key != orderID)
                    {
                        new_data[key] = src_data[key];
                    }
                }

                string json_str = new_data.ToJson();

                Debug.Log("RemovePayStateResult,json_str:" + json_str);
                PlayerPrefs.SetString(PayStateResultKey, json_str);
                PlayerPrefs.Save();

                // Once the last order has been removed, SdkManagerNew is also asked to clear its
                // pay-state record.
                if (new_data.Keys.Count <= 0)
                {
                    Debug.Log("RemovePayStateResult,new_json.Keys.Count <= 0");
                    SdkManagerNew.Instance.ClearPayStateResult();
                }
            }
        }

    }

    /// <summary>
    /// This sends every stored message to the server but removes none of them, so entries stay
    /// until RemovePayStateResult is called for their order ID.
    /// </summary>
    public static void SendPayStateResult()
    {
        string jsonString = string.Empty;

        if (PlayerPrefs.HasKey(PayStateResultKey))
        {
            jsonString = PlayerPrefs.GetString(PayStateResultKey);
            if (!string.IsNullOrEmpty(jsonString))
            {
                JsonData data = JsonMapper.ToObject(jsonString);
                string tmp = "";
                foreach (string key in data.Keys)
                {
                    // Each value was saved as a string, so ToString gives back the message that
                    // SavePayStateResult stored.
                    tmp = data[key].ToString();
                    Debug.Log("SendPayStateResult,json_str:" + tmp);
                    // Entries with empty messages are skipped rather than sent.
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        PlayerClientCellInvoker.RechargeOrderState(Player.LocalPlayer, tmp);
                    }
                }

                Debug.Log("SendPayStateResultEnd");
            }
        }
    }
}
