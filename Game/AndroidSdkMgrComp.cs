/*
 * Bridges the game to a native Android SDK. Most calls are forwarded by name through the base
 * class's CallRawSdkApi helpers, and results come back as bool or string. Most entry points first
 * call HasSdk, itself a native "IsEnable" query, and fall back to local defaults when it is false.
 * The handlers in the callback region receive JSON result strings and parse them with LitJson.
 * They update LoginMsgJsonData and send the game back to the title, quit it, or report a payment
 * to the server.
 */
using System;
using UnityEngine;
using LitJson;

public class AndroidSdkMgrComp : AndroidCommondComp
{
    private AndroidPushComp mPushComp;

    /// <summary>
    /// Java class name exposed to the base class.
    /// </summary>
    protected override string ClassName
    {
        get {return "com.haymaker.sdkframework.SdkFramework"; }
    }


    public override void InitInUnity()
    {
        base.InitInUnity();
    }

    public override void InitSdk()
    {
        Debug.Log("InitSdk");

        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Init",new string[]{});
    }

    public override void ReleaseSdk()
    {

        Debug.Log("ReleaseSdk");

        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Release", new string[] { });
    }

    /// <summary>
    /// app的id
    /// </summary>
    public override string BundleID
    {
        get {
            // Uses the Unity application identifier rather than asking the SDK.
            return Application.bundleIdentifier;
        }
    }

    public override void OpenUserCenter(string json_data)
    {
        base.OpenUserCenter(json_data);
        Debug.Log("AndroidSdkMgrComp,OpenUserCenter");
        CallRawSdkApi("OpenUserCenter", new string[]{ json_data });
    }


    public override void Login()
    {
        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Login", new string[]{});
    }

    public override void Login(string json_data)
    {
        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Login", new string[] { json_data });
    }

    public override void Logout()
    {
        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Logout", new string[] { });
    }


    public override void Exit()
    {
        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Exit", new string[] { });
    }

    /// <summary>
    /// 执行检查退出弹窗
    /// </summary>
    public override bool CheckExitDialog()
    {
        if (!HasSdk())
        {
            return false;
        }

        return CallRawSdkApiReturnBool("CheckExitDialog", new string[] { });
    }

    public override void Pay(string json_data)
    {
        CallRawSdkApi("Pay", new string[] { json_data });
    }

    public override string GetCommonPlayerName()
    {
        if (!HasSdk())
        {
            return "游客";
        }

        return CallRawSdkApiReturnString("GetCommonPlayerName", new string[] { });
    }

    /// <summary>
    /// 玩家是否已经登陆
    /// </summary>
    public override bool IsLogined()
    {
        return HasSdk() && CallRawSdkApiReturnBool("IsLogined", new string[] { });
    }

    /// <summary>
    /// 玩家账号ID
    /// </summary>
    public override string GetUserName()
    {
        // Without an SDK, the device's unique identifier is returned as the account ID.
        return HasSdk() ? CallRawSdkApiReturnString("GetUserName", new string[] { }) : SystemInfo.deviceUniqueIdentifier;
    }

    public override string GetToken()
    {
        return string.Empty;
    }

    public override void AutoLogin()
    {
        if (HasSdk())
        {
            CallRawSdkApi("AutoLogin", new string[] { });
            Debug.Log("AutoLogin,BundleID:" + this.BundleID);
        }
    }

    /// <summary>
    /// sdk是否初始化过
    /// </summary>
    public override bool IsInitialized
    {
        get { return HasSdk() && CallRawSdkApiReturnBool("IsInitialized", new string[] { }); }
    }

    public override bool HasSdk()
    {
        // Every HasSdk check is itself a native call, so each guarded method makes at least two
        // native calls.
        return CallRawSdkApiReturnBool("IsEnable", new string[] { });
    }

    public override string GetSdkName()
    {
        return HasSdk() ? CallRawSdkApiReturnString("GetSdkName", new string[] { }) : "ralterel";
    }

    public override void AppendToNetOs()
    {
        base.AppendToNetOs();
    }

    public override byte GetThirdChannel()
    {
        // The SDK returns the channel as text: Convert.ToByte turns "12" into 12 and null into 0,
        // and it throws for non-numeric text or values above 255.
        return HasSdk() ? Convert.ToByte(CallRawSdkApiReturnString("GetThirdChannel", new string[] { })) : (byte)0;
    }

    public override void Submit(string json_data)
    {
        if (!HasSdk())
        {
            return;
        }

        CallRawSdkApi("Submit", new string[] { json_data });
    }


    public override string GetPlatformName()
    {
        return "android";
    }


    public override NetworkType GetNetworkTypeFromCellPhone()
    {
        // Queried on a separate Java class; matching is exact and case-sensitive, so anything
        // other than the four listed strings, null included, maps to Unknown.
        string typeStr = CallRawSdkApiReturnStringWithClass("com.haymaker.common.HayCommon", "GetNetWorkTypeInString", new string[] { });

        if (typeStr == "WIFI")
        {
            return NetworkType.WiFi;
        }
        else if (typeStr == "2G")
        {
            return NetworkType.TwoG;
        }
        else if (typeStr == "3G")
        {
            return NetworkType.ThreeG;
        }
        else if (typeStr == "4G")
        {
            return NetworkType.FourG;
        }
        else
        {
            return NetworkType.Unknown;
        }
    }

    public override string GetRechargeSignParameters(string json_data)
    {
        return CallRawSdkApiReturnString("GetRechargeSignParameters", new string[] { json_data });
    }

    #region Java result callback

    /// <summary>
    /// 请求登录结果
    /// </summary>
    public override void RequestLoginResult()
    {
        if (!HasSdk())
        {
            return;
        }

        Debug.Log("RequestLoginResult,name:" + gameObject.name);

        // Asks the SDK to prepare the result, reads it back synchronously and feeds it to
        // OnLoginResult, the same handler that receives login results sent from Java.
        CallRawSdkApi("RequestLoginResult", new string[] { });

        string result = CallRawSdkApiReturnString("GetLoginResultJson", new string[] { });

        Debug.Log("RequestLoginResult,result:" + result);

        OnLoginResult(result);
    }

    private void OnInitAgain()
    {
        Debug.Log("OnInitAgain");
        // Reruns the full init path, including the HasSdk check.
        InitSdk();
    }

    public override void CheckLoginAgain()
    {
        Debug.Log("CheckLoginAgain");

        CallRawSdkApi("CheckLoginAgain", new string[] { });
    }

    public void OnInitResult(string msg)
    {
        Debug.Log("OnInitResult,msg:" + msg);

        // JsonMapper.ToObject throws on malformed text, and the string cast below throws if
        // result_state is absent or not a JSON string.
        JsonData jd = JsonMapper.ToObject(msg);
        if (jd != null)
        {
            string state = (string)jd["result_state"];
            
            if (state == "true")
            {
            }
            else
            {
            }
        }
    }

    public void OnLoginResult(string msg)
    {
        Debug.Log("OnLoginResult,msg:" + msg);

        // Cleared first, so a failed or empty login leaves no earlier login data behind.
        LoginMsgJsonData = null;

        JsonData jd = JsonMapper.ToObject(msg);
        if (jd != null)
        {
            string state = (string)jd["result_state"];

            // Success is the string "true"; result_msg holds a nested JSON document, which is
            // parsed a second time into LoginMsgJsonData.
            if (state == "true")
            {
                if (jd.Keys.Contains("result_msg"))
                {
                    string result = (string)jd["result_msg"];
                
                    if (!string.IsNullOrEmpty(result))
                    {
                        LoginMsgJsonData = JsonMapper.ToObject(result);
                    }
                    Debug.Log("OnLoginResult,login_msg:" + result);
                }
                else
                {
                    Debug.Log("OnLoginResult,else");
                }

                Debug.Log("OnLoginResult,state:true");

                // Reached on every success, even when result_msg is missing or empty.
                SetWelcomeInfo(true);
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// 切换账号返回
    /// </summary>
    /// <param name="msg"></param>
    public void OnReloginResult(string msg)
    {
        Debug.Log("OnReloginResult,msg:" + msg);
        // Returns to the title before parsing, so the switch happens whatever the result says.
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();

        JsonData jd = JsonMapper.ToObject(msg);
        if (jd != null)
        {
            string state = (string)jd["result_state"];
            if (state == "true")
            {
                if (jd.Keys.Contains("result_msg"))
                {
                    string result = (string)jd["result_msg"];

                    if (!string.IsNullOrEmpty(result))
                    {
                        // Unlike OnLoginResult, this keeps the previous LoginMsgJsonData when the
                        // result fails or carries no message.
                        LoginMsgJsonData = JsonMapper.ToObject(result);
                    }
                    Debug.Log("OnReloginResult,login_msg:" + result);
                }
                else
                {
                    Debug.Log("OnReloginResult,else");
                }
            }
            else
            {
                
            }
        }
    }

    /// <summary>
    /// 退出返回
    /// </summary>
    /// <param name="msg"></param>
    public void OnLogoutResult(string msg)
    {
        Debug.Log("OnLogoutResult,msg:" + msg);

        JsonData jd = JsonMapper.ToObject(msg);
        if (jd != null)
        {
            string state = (string)jd["result_state"];
            if (state == "true")
            {
                bool isNeedToLoginWnd = false;
                // Logout sends the game to the title when it is outside the login state, or in it
                // with character creation open; on the plain login screen nothing changes.
                if(cGameChiefDispatcher.State != cGameChiefDispatcher.MainState.LOGINSTATE)
                {
                    isNeedToLoginWnd = true;
                }
                else if(AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen())
                {
                    isNeedToLoginWnd = true;
                }

                if(isNeedToLoginWnd)
                {
                    cGameChiefDispatcher.Instance.ExitGameToMainTitle();
                }
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// 跳到登陆界面
    /// </summary>
    /// <param name="msg"></param>
    public void OnGotoLoginWndResult(string msg)
    {
        Debug.Log("OnGotoLoginWndResult,msg:" + msg);
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();
    }

    public void OnExitResult(string msg)
    {
        // msg is ignored; any exit result quits the application.
        GameApplication.Instance.Quit();
    }

    public void OnPayStateResult(string msg)
    {
        Debug.Log("OnPayStateResult,msg:" + msg);

        if (string.IsNullOrEmpty(msg))
        {
            return;
        }

        JsonData jdPayState = JsonMapper.ToObject(msg);
        if (jdPayState != null)
        {
            if (jdPayState.Keys.Contains("result_msg"))
            {
                // result_msg is itself JSON text, so it is parsed again.
                string result_msg = jdPayState["result_msg"].ToString();

                JsonData jdPayStateMsg = JsonMapper.ToObject(result_msg);
                if (jdPayStateMsg != null)
                {
                    string extInfo = jdPayStateMsg["ysdkExtInfo"].ToString();
                    string[] infoArray = extInfo.Split(':');
                    // ysdkExtInfo is colon-separated and the fifth field is taken: "a:b:c:d:12345"
                    // gives orderID "12345", and fewer than five fields throws.
                    string orderID = infoArray[4];     // 后台订单号

                    // Written into the parsed object so the reported JSON carries the order ID
                    // alongside the SDK's own fields.
                    jdPayStateMsg["orderID"] = orderID;

                    string json_str = jdPayStateMsg.ToJson();

                    Debug.Log("OnPayStateResult,RechargeOrderState,json_str:" + json_str);
                    
                    // The same JSON goes to the server and to the local store under orderID.
                    PlayerClientCellInvoker.RechargeOrderState(Player.LocalPlayer, json_str);

                    SdkManagerHelper.SavePayStateResult(json_str, orderID);
                }
            }
        }
    }
    #endregion
}
