/*
 * iOS SDK component that calls natively linked functions and receives their results through public
 * handlers that take strings. Its main flow reports the advertising identifier. CheckIdfa asks
 * native code for it, OnIDFAFetched stores it and sends it over HTTP, and StatisticData sends it
 * again with the local player's role ID. A PlayerPrefs counter caps how often the identifier is
 * requested. The component also resolves share image files under the persistent data path and
 * reacts to share result codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

/// <summary>
/// 苹果通用管理组件
/// </summary>
public class IosCommonMgrComp : SdkMgrComp
{
    private static readonly string DefaultWXShareImageFileMainName = "share";
    private static readonly string DefaultWXShareImageThumbFileMainName = "sharethumb";
    private static readonly string WXShareImageFileExt = ".jpg";

    /// <summary>
    /// Cap for the persisted IDFACount counter; once it is reached, _GetIDFA is no longer called.
    /// </summary>
    public const int IDFAMaxCount = 50;

    [HideInInspector]
    public bool IsNeedAutoLogin = false;

    /// <summary>
    /// "__Internal" binds these to functions linked into the iOS app binary itself.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void setDUIToKeyChainExternal(string deviceUniqueIdentifier);

    [DllImport("__Internal")]
    public static extern string getDUIFromKeyChainExternal();

    [DllImport("__Internal")]
    static extern void _GetIDFA();

    [DllImport("__Internal")]
    static extern void InitOnIOS();


    /// <summary>
    /// Filled lazily by WXShareImagePath.
    /// </summary>
    private static string mWXShareImagePath = null;


    public static void SetDUIToKeyChainExternal(string deviceUniqueIdentifier)
    {
    }

    public static string GetDUIFromKeyChainExternal()
    {
        return string.Empty;
    }

    public static bool CheckDUIToKeyChainExist()
    {
        return false;
    }


    /// <summary>
    /// 分析返回消息
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    protected void ParseMsg(string msg, out Dictionary<string, string> dicMsg)
    {
        // Parses "a=1&b=2" into {a: "1", b: "2"}; null or empty input yields a null dictionary,
        // which callers must check.
        if (msg == null || msg.Length == 0)
        {
            dicMsg = null;
            return;
        }

        dicMsg = new Dictionary<string, string>();

        string[] msg_pair = msg.Split('&');

        for (int i = 0; i < msg_pair.Length; i++)
        {
            // Only the first two '=' parts are used, so "a=1=2" stores "1"; a pair without '='
            // throws, and a repeated key makes Add throw.
            string[] param = msg_pair[i].Split('=');

            dicMsg.Add(param[0], param[1]);
        }
    }

    /// <summary>
    /// 平台名称
    /// </summary>
    public override string GetPlatformName()
    {
        return "ios";
    }

    /// <summary>
    /// 接收低内存警告
    /// </summary>
    /// <param name="code"></param>
    public void ReceiveMemoryWarning(string code)
    {
        // The code is ignored; every warning is forwarded to the resource module.
        ResourceMoudle.ReciveLowMemoryWarningAlert();
    }

    public override void InitSdk()
    {
        base.InitSdk();

        // Guarded by mIsInitialized, so InitOnIOS runs once per component even if InitSdk is
        // called again.
        if (mIsInitialized)
        {
            return;
        }

        mIsInitialized = true;

        InitOnIOS();

        string wx_app_id = "YOUR_WECHAT_APP_ID";  // 微信APP的Key
    }

    /// <summary>
    /// 查看IDFA
    /// </summary>
    public override void CheckIdfa()
    {
        base.CheckIdfa();

        Debug.Log("Calling _GetIDFA");

        // The counter persists across launches; once it reaches IDFAMaxCount, the native request
        // is skipped.
        if (PlayerPrefs.GetInt("IDFACount", 0) < IDFAMaxCount)
        {
            _GetIDFA();
        }
    }

    /// <summary>
    /// 统计数据
    /// </summary>
    public override void StatisticData()
    {
        base.StatisticData();
        OnRoleCreated();// 这里主动统计角色生成
    }

    /// <summary>
    /// 角色生成
    /// </summary>
    public void OnRoleCreated()
    {
        // Sends only after OnIDFAFetched has stored an identifier; before that, the role report is
        // dropped.
        if (!string.IsNullOrEmpty(mIdfa))
        {
            StartCoroutine(SendIDFARoleFetched_Coroutine());
        }
    }

    /// <summary>
    /// 获取IDFA
    /// </summary>
    /// <param name="res"></param>
    public void OnIDFAFetched(string res)
    {
        // Counted on every callback, including failed ones, so repeated failures also use up the
        // cap.
        PlayerPrefs.SetInt("IDFACount", PlayerPrefs.GetInt("IDFACount", 0) + 1);

        if (string.IsNullOrEmpty(res))
        {
            Debug.LogError("Couldn't get IDFA or BundleID!");
            return;
        }
        // Expects at least two '&'-separated parts and keeps only the first, so "ABC&app" gives
        // "ABC".
        string[] receive = res.Split('&');

        if (receive == null || receive.Length < 2)
        {
            Debug.LogError("Couldn't get IDFA or BundleID!");
            return;
        }

        mIdfa = receive[0];
        if (string.IsNullOrEmpty(mIdfa))
        {
            // An empty identifier is still reported, as "unknown".
            mIdfa = "unknown";
        }

        StartCoroutine(OnIDFAFetched_Coroutine());
    }

    /// <summary>
    /// 获取IDFA协程
    /// </summary>
    /// <returns></returns>
    IEnumerator OnIDFAFetched_Coroutine()
    {
        if (string.IsNullOrEmpty(mIdfa) || string.IsNullOrEmpty(BundleID))
        {
            yield break;
        }

        // idfaAddr is prepended as it is, with no separator added before checkidfa.
        string sendUrl = string.Format("{0}checkidfa?idfa={1}&bundleid={2}&deviceid={3}&ver={4}", VersionChecker.instance.idfaAddr, mIdfa, BundleID, SystemInfo.deviceUniqueIdentifier, AppVersionString);  // AppVersion
        Debug.Log("IDFA url < " + sendUrl + " >");

        using (WWW www = new WWW(sendUrl))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("WWW IDFA Error " + www.error);
            }
            else
            {
                string strLog = "Successfully sent IDFA!";
                if (www.text.Contains("succeed"))
                {
                    strLog += "<succeed>";
                    // A reply containing "succeed" sets the counter to the cap, so the identifier
                    // is not requested again on this device.
                    PlayerPrefs.SetInt("IDFACount", IDFAMaxCount);
                }
                Debug.Log(strLog);
            }
        }
    }

    /// <summary>
    /// 获取IDFA角色
    /// </summary>
    /// <returns></returns>
    IEnumerator SendIDFARoleFetched_Coroutine()
    {
        // Needs both a fetched identifier and a local player with properties; otherwise nothing is
        // sent.
        if (string.IsNullOrEmpty(mIdfa) || Player.LocalPlayer == null || Player.LocalPlayer.Property == null)
        {
            yield break;
        }

        string sendUrl = string.Format("{0}idfain?idfa={1}&bundleid={2}&deviceid={3}&ver={4}&roleid={5}", VersionChecker.instance.idfaAddr, mIdfa, BundleID, SystemInfo.deviceUniqueIdentifier, AppVersionString, Player.LocalPlayerID); 
        Debug.Log("IDFARole url < " + sendUrl + " >");

        using (WWW www = new WWW(sendUrl))
        {
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("WWW SendIDFA Error " + www.error);
            }
            else
            {
                Debug.Log("Successfully sent IDFARole!");
            }
        }
    }



    /// <summary>
    /// 分享微信奖励
    /// </summary>
    public override void ShareToWX(int share_type)
    {
        Debug.Log("IosCommonMgrComp,ShareToWX,else");
    }

    /// <summary>
    /// 分享图片到微信
    /// </summary>
    /// <param name="share_type"></param>
    /// <param name="_wxShareImageMainName">分享图片主文件名</param>
    /// <param name="_wxSharethumbImageMainName">分享缩略图片主文件名</param>
    public override void ShareSpecialImageToWX(int share_type, string _wxShareImageMainName = "share", string _wxSharethumbImageMainName = "sharethumb")
    {
        Debug.Log("IosCommonMgrComp,ShareSpecialImageToWX,else");
    }

    private static string GetValidWZShareImageFileMainName(string _shareImageMainName)
    {
        // Makes sure the default share.jpg exists in the persistent path, copying it from
        // streaming assets before any name is checked.
        if (!System.IO.File.Exists(WXShareImagePath + DefaultWXShareImageFileMainName + WXShareImageFileExt))
        {
            System.IO.File.Copy(SourceDefaultShareImageFile, WXShareImagePath + DefaultWXShareImageFileMainName + WXShareImageFileExt);
        }

        if (string.IsNullOrEmpty(_shareImageMainName))
        {
            return DefaultWXShareImageFileMainName;
        }

        // A requested name is returned only if its .jpg exists, so "event" without event.jpg falls
        // back to "share".
        if (!System.IO.File.Exists(WXShareImagePath + _shareImageMainName + WXShareImageFileExt))
        {
            return DefaultWXShareImageFileMainName;
        }

        return _shareImageMainName;
    }

    private static string GetValidWZSharethumbImageFileMainName(string _sharethumbImageMainName)
    {
        // Same default-image copy as the main-image variant; the fallback name here is the thumb
        // name.
        if (!System.IO.File.Exists(WXShareImagePath + DefaultWXShareImageFileMainName + WXShareImageFileExt))
        {
            System.IO.File.Copy(SourceDefaultShareImageFile, WXShareImagePath + DefaultWXShareImageFileMainName + WXShareImageFileExt);
        }

        if (string.IsNullOrEmpty(_sharethumbImageMainName))
        {
            return DefaultWXShareImageThumbFileMainName;
        }

        if (!System.IO.File.Exists(WXShareImagePath + _sharethumbImageMainName + WXShareImageFileExt))
        {
            return DefaultWXShareImageThumbFileMainName;
        }

        return _sharethumbImageMainName;
    }

    // 默认分享图片的全路径和文件名
    private static string SourceDefaultShareImageFile
    {
        get
        {
            return ResourceModuleAux.DirectStreamingAssetsPath + DefaultWXShareImageFileMainName + WXShareImageFileExt;
        }
    }

    // 默认分享缩略图片的全路径和文件名
    private static string SourceDefaultShareThumbImageFile
    {
        get
        {
            return ResourceModuleAux.DirectStreamingAssetsPath + DefaultWXShareImageThumbFileMainName + WXShareImageFileExt;
        }
    }

    /// <summary>
    /// 微信分享路径
    /// </summary>
    private static string WXShareImagePath
    {
        get
        {
            // Cached on first use; the trailing slash lets callers append name and extension
            // directly, giving persistentDataPath/share.jpg.
            if (string.IsNullOrEmpty(mWXShareImagePath))
            {
                mWXShareImagePath = Application.persistentDataPath + "/";
            }
            return mWXShareImagePath;
        }
    }

 
    /// <summary>
    /// 微信分享回调
    /// </summary>
    /// <param name="code"></param>
    private void ShareResp(string code)
    {
        HayUtil.Debug.Log("ShareResp,code:" + code);

        // Code "0" closes the share window's parent and requests the reward when a target is set;
        // "-100" shows a notice that the platform is not installed; other codes are ignored.
        if (code == "0")
        {
            if (AllWndInstance.Instance.WeiXinShareWnd.GetParent() != null)
            {
                AllWndInstance.Instance.WeiXinShareWnd.GetParent().Back();
            }

            if (UIWeiXinShareWndComp.TargetID > 0)
            {
                PlayerClientCellInvoker.GainShareReward((Player.LocalPlayer as Player), UIWeiXinShareWndComp.TargetID);
            }

        }
        else if (code == "-100")
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("","微信平台未安装");
        }
    }


}
