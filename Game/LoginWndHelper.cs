/*
 * Runs the account side of the login window: it keeps credentials in PlayerPrefs, decides who
 * counts as a guest, posts login and registration requests to the login server, and tracks which
 * servers an account entered. LoginByPhp builds the request fields and hands them to
 * ContinueLogin, whose coroutine stores account, password and token on success and can start the
 * game login. Static flags carry state between steps: IsCheckBindGuest gates the one-time bind
 * prompt, and IsSwitchToLoginWnd lets one successful login skip reopening the login sub-panel
 * before resetting to true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Debug = HayUtil.Debug;

public class LoginWndHelper
{
    public static bool IsFromCreateRoleUI;

    // 当切换账号时，又会走 第三方的回调，此时，不需要再 切换一次 账号名称为 注册账号
    public static bool IsSwitchToLoginWnd = true; // 是否主动切换到登录窗口

    // 临时 存储 账号密码
    public static string LOGIN_USERNAME_CHECK = string.Empty;
    public static string LOGIN_PASSWORD_CHECK = string.Empty;

    // 游客账号判断用的长度
    public static int GuestFlagForCheck = 20;

    /// <summary>
    /// Holds the result of the last CheckServerListWndOpen call.
    /// </summary>
    public static bool IsAutoOpen;

    /// <summary>
    /// Returns true only when the login window is open, the account-login or register sub-panel is
    /// showing and both pending credentials are non-empty; the pair is then moved into
    /// RegisterAccount and RegisterPassWord and cleared, so a second call returns false until they
    /// are set again.
    /// </summary>
    public static bool CheckLoginSuccessState()
    {
        // Login 界面打开时
        if (AllWndInstance.Instance.LoginWndInstance.IsOpen())
        {
            // 账号登录界面显示中
            if ((AllWndInstance.Instance.LoginWndInstance.accountLoginComp != null &&
                 AllWndInstance.Instance.LoginWndInstance.accountLoginComp.IsShow()) ||
                (AllWndInstance.Instance.LoginWndInstance.registerComp != null &&
                 AllWndInstance.Instance.LoginWndInstance.registerComp.IsShow()))
            {
                // 回调中的账号有值，账号密码有值
                if (!string.IsNullOrEmpty(LOGIN_USERNAME_CHECK) && !string.IsNullOrEmpty(LOGIN_PASSWORD_CHECK))
                {
                    AllWndInstance.Instance.LoginWndInstance.RegisterAccount = LOGIN_USERNAME_CHECK;
                    AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = LOGIN_PASSWORD_CHECK;
                    LOGIN_USERNAME_CHECK = string.Empty;
                    LOGIN_PASSWORD_CHECK = string.Empty;
                    // A cleared IsSwitchToLoginWnd suppresses only this one panel switch and is
                    // restored to true, matching the handling at the end of ContinueLogin.
                    if (IsSwitchToLoginWnd)
                    {
                        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(
                            AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
                    }
                    else
                    {
                        IsSwitchToLoginWnd = true; // 恢复切换标记，保持器正确性
                    }

                    return true;
                }
            }
        }
        return false;
    }

    public static bool HasGuestAccount()
    {
        return LoginWndHelper.CheckGuest(AllWndInstance.Instance.LoginWndInstance.RegisterAccount);
    }

    /// <summary>
    /// A guest is recognised by length alone: with GuestFlagForCheck at 20, a 20-character name is
    /// a guest and a 19-character one is not; null never is.
    /// </summary>
    public static bool CheckGuest(string account)
    {
        return account != null && account.Length >= GuestFlagForCheck;
    }

    // 判断是否是游客账号，如果是，给出绑定提示，返回 true，否则返回 false
    public static bool CheckBindGuestPrompt(string account) // 输出提示绑定游客账号
    {
        //is_sdk和apk_lianyun_online平台才弹出绑定游客账号提示；
        if (!PublishVersion.OnlyDisplayOutNetServer || !SdkManagerNew.Instance.IsLoginByPhp())
        {
            // Outside the outer-net build, or when login does not go through the PHP server, no
            // prompt is ever shown.
            return false;
        }
        else
        {
            if (LoginWndHelper.CheckGuest(account))
            {
                // 游客账号
                if (IsCheckBindGuest)
                {
                    // The prompt replaces any waiting indicator, and since ShowBindGuestBox clears
                    // IsCheckBindGuest it appears at most once until the flag is set again;
                    // returning true tells LoginByPhp to stop before sending a request.
                    UICommon.CloseWaitingWnd();
                    ShowBindGuestBox();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    // 判断是否是游客登录
    public static bool isGuestLogin(string account)
    {
        // This test differs from CheckGuest: an empty account, or one equal to the device
        // identifier from GetGuestAccount(false), means guest whatever its length.
        if (string.IsNullOrEmpty(account))
        {
            return true;
        }
        if (account == LoginWnd.GetGuestAccount(false))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gate for the bind prompt; within this class it is only ever cleared, never set.
    /// </summary>
    public static bool IsCheckBindGuest;

    // 通过 php 登录, 时间都 保存在本地
    public static void LoginByPhp(MonoBehaviour mono, bool is_check_bind = true)
    {
        // Builds the login request from RegisterAccount and passes it to ContinueLogin with
        // isAutoLogin true, so a success also starts the game login; mono only hosts the
        // coroutine. Passing is_check_bind false skips the bind prompt, which
        // OnShowBindGuestBoxCallback needs so the prompt does not reappear.
        string userPassWd;
        Dictionary<string, string> regDic;
        if (LoginWndHelper.isGuestLogin(AllWndInstance.Instance.LoginWndInstance.RegisterAccount)) // 游客 + 测试层手机类别
        {
            //sdk的时候，需要检查是否要弹出绑定游客账号提示
            if (is_check_bind && LoginWndHelper.CheckBindGuestPrompt(AllWndInstance.Instance.LoginWndInstance.RegisterAccount))
            {
                return;
            }

            // Guests send the GetGuestPassword value unchanged, and the same value is what
            // ContinueLogin stores on success.
            userPassWd = LoginWnd.GetGuestPassword();

            Debug.Log("游客登录");
            regDic = new Dictionary<string, string>();
            // The username is GetGuestAccount(true) while device is GetGuestAccount(false); the
            // username is what RegisterAccount becomes after a successful login.
            regDic.Add("username", LoginWnd.GetGuestAccount(true)); // 账户
            regDic.Add("pass", userPassWd); // 密码
            regDic.Add("device", LoginWnd.GetGuestAccount(false)); // 设备号
            regDic.Add("channel", "9"); // 渠道
            regDic.Add("yk", "1"); // 是否游客登录，0:不是，1:是
            regDic.Add("idfa", SdkManagerNew.Instance.Idfa); // 如果是 ios 设备，则该项一定要传值
            regDic.Add("bundleid", SdkManagerNew.Instance.BundleID);
            regDic.Add("sdkname", SdkManagerNew.Instance.GetSdkName());
            regDic.Add("serverid", AllWndInstance.Instance.LoginWndInstance.SelectedServer.ToString());
            regDic.Add("version", SdkManagerNew.Instance.AppVersion);
            ContinueLogin(mono, regDic, userPassWd, true);
        }
        else // 账户
        {
            Debug.Log("账号登录" + AllWndInstance.Instance.LoginWndInstance.RegisterAccount);
            regDic = new Dictionary<string, string>();
            regDic.Add("username", AllWndInstance.Instance.LoginWndInstance.RegisterAccount);
            // A stored password p is sent as GetMD5(p), 32 lowercase hex characters, while the
            // unhashed p is passed on and saved on success.
            regDic.Add("pass", LoginWndHelper.GetMD5(AllWndInstance.Instance.LoginWndInstance.RegisterPassWord));
            regDic.Add("device", LoginWnd.GetGuestAccount(false));
            regDic.Add("channel", "9"); // 渠道
            regDic.Add("yk", "0"); // 是否游客登录，0:不是，1:是
            regDic.Add("idfa", SdkManagerNew.Instance.Idfa); // 如果是 ios 设备，则该项一定要传值
            regDic.Add("bundleid", SdkManagerNew.Instance.BundleID);
            regDic.Add("sdkname", SdkManagerNew.Instance.GetSdkName());
            regDic.Add("serverid", AllWndInstance.Instance.LoginWndInstance.SelectedServer.ToString());
            regDic.Add("version", SdkManagerNew.Instance.AppVersion);
            ContinueLogin(mono, regDic, AllWndInstance.Instance.LoginWndInstance.RegisterPassWord, true);
        }
    }

    public static void ShowBindGuestBox()
    {
        // No OK callback makes the OK button open the bind-guest sub-panel; the cancel callback
        // continues the login, and the dont-close flag stops the panel from switching to the login
        // sub-panel before it runs.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(
            AllWndInstance.Instance.LoginWndInstance.loginWndConfirmWndComp.PanelIndex);
        AllWndInstance.Instance.LoginWndInstance.loginWndConfirmWndComp.SetData(
            "[ffe8ca]当前游客账号登录状态，为了您的账号财产安全，建议立即前往绑定正式账号！[-]",
            null, OnShowBindGuestBoxCallback, true);
        IsCheckBindGuest = false;
    }

    private static void OnShowBindGuestBoxCallback()
    {
        // Clears the prompt flag, suppresses the next switch to the login sub-panel and logs in
        // again with the bind check off; the coroutine runs on the confirm panel component, so it
        // is tied to that component's lifetime.
        IsCheckBindGuest = false;
        IsSwitchToLoginWnd = false;
        LoginByPhp(AllWndInstance.Instance.LoginWndInstance.loginWndConfirmWndComp, false);
    }

    private static string AccountSaveKeyFromServer
    {
        // Key under which SaveServerToLocal records which account name owns the saved server list.
        get { return ViConstValueDefine.AccountSaveKey + "FromServer"; }
    }

    public static bool IsSaveAccountServer
    {
        get
        {
            // True when the FromServer key names an account and that name, used directly as a
            // PlayerPrefs key, holds a non-empty server-id list.
            string save_key = LoginWndHelper.AccountSaveKeyFromServer;
            if (PlayerPrefs.HasKey(save_key))
            {
                string account_name = PlayerPrefs.GetString(save_key);
                if (!string.IsNullOrEmpty(account_name) && PlayerPrefs.HasKey(account_name) &&
                    !string.IsNullOrEmpty(PlayerPrefs.GetString(account_name)))
                {
                    if (PlayerPrefs.HasKey(account_name))
                    {
                        string servr_id = PlayerPrefs.GetString(account_name);
                        if (!string.IsNullOrEmpty(servr_id))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }

    private static string desKey = "KEY_HERE";
    /// <summary>
    /// Loads the saved account and DES-decrypts the saved password with desKey; each field is only
    /// overwritten when its key exists.
    /// </summary>
    public static void ReadAccountAndPass()
    {
        if (PlayerPrefs.HasKey(ViConstValueDefine.AccountSaveKey))
        {
            AllWndInstance.Instance.LoginWndInstance.RegisterAccount =
                PlayerPrefs.GetString(ViConstValueDefine.AccountSaveKey);
        }

        if (PlayerPrefs.HasKey(ViConstValueDefine.PasswordSaveKey))
        {
            AllWndInstance.Instance.LoginWndInstance.RegisterPassWord =
                EncryptAndDecrypt.DecryptDES(PlayerPrefs.GetString(ViConstValueDefine.PasswordSaveKey), desKey);
        }
    }

    public static void SaveToPlayerPrefs(bool is_save_server = true)
    {
        // The password is stored DES-encrypted with the same desKey ReadAccountAndPass uses, so
        // the two must stay in step.
        PlayerPrefs.SetString(ViConstValueDefine.AccountSaveKey,
            AllWndInstance.Instance.LoginWndInstance.RegisterAccount);
        PlayerPrefs.SetString(ViConstValueDefine.PasswordSaveKey,
            EncryptAndDecrypt.EncryptDES(AllWndInstance.Instance.LoginWndInstance.RegisterPassWord, desKey));

        // Passing false keeps the previously saved server index and name, which is what login and
        // registration success do.
        if (is_save_server)
        {
            PlayerPrefs.SetInt(ViConstValueDefine.ServerSaveKey, GameApplication.Instance.ServerIdx);
            PlayerPrefs.SetString(ViConstValueDefine.ServerSaveName,
                GameApplication.Instance.ServerName);
        }

        // Writes PlayerPrefs to disk now instead of waiting for application exit.
        PlayerPrefs.Save();
    }

    public static void SaveServerToLocal()
    {
        // for debug
        Debug.Log("SaveServerToLocal,AccountName:" + Player.LocalPlayer.Property.AccountName.Value);

        // With an SDK the player's account name keys the server list, otherwise RegisterAccount
        // does; an empty name stops before anything is written.
        string save_name;
        if (SdkManagerNew.Instance.HasSdk())
        {
            save_name = Player.LocalPlayer.Property.AccountName.Value;
        }
        else
        {
            save_name = AllWndInstance.Instance.LoginWndInstance.RegisterAccount;
        }

        if (string.IsNullOrEmpty(save_name))
        {
            // for debug
            Debug.Log("SaveServerToLocal,string.IsNullOrEmpty(save_key)");
            return;
        }

        // This also records ServerIdx and ServerName as the last server, and runs before the list
        // update so the early return below still keeps them.
        LoginWndHelper.SaveToPlayerPrefs(true); // 保存本次登陆服务器
        PlayerPrefs.SetString(LoginWndHelper.AccountSaveKeyFromServer, save_name);
        string account_str_server_list;
        // The list lives under a key equal to the account name, as colon-separated server ids,
        // oldest first and most recent last.
        if (PlayerPrefs.HasKey(save_name))
        {
            account_str_server_list = PlayerPrefs.GetString(save_name);
        }
        else
        {
            account_str_server_list = string.Empty;
        }

        // Split always yields at least one element, so an absent or empty list arrives as one
        // empty entry and takes the last branch.
        string[] saved_list = account_str_server_list.Split(':');
        int len = saved_list.Length;
        // Full list of ten: if the current server is already last nothing changes; otherwise it
        // moves to the end, or is appended with the oldest entry dropped.
        if (len >= 10) // 保存的数量不能超过 10 个, 不管当前是否已经保存过
        {
            if (GameApplication.Instance.ServerIdx.ToString() == saved_list[9])
            {
                return;
            }

            account_str_server_list = string.Empty;
            bool is_found_saved = false;
            string[] tmp_arr = new string[10];
            // 遇到相同的就不添加进列表中
            int m = 0;
            // Copies every entry except the current server, so when it is found the first nine
            // slots hold the others in order. Example: 1:2:...:10 with current 3 gives
            // 1:2:4:...:10:3.
            for (int n = 0; n < len; n++)
            {
                string v = saved_list[n];
                if (v == GameApplication.Instance.ServerIdx.ToString())
                {
                    is_found_saved = true;
                    continue;
                }
                else
                {
                    tmp_arr[m++] = v;
                }
            }

            // 打算随机变动,这样让链表数据永远都是固定的顺序
            if (is_found_saved)
            {
                tmp_arr[9] = GameApplication.Instance.ServerIdx.ToString();
            }
            else
            {
                // Not found: entries 1 to 9 shift down one slot, dropping the oldest. Example:
                // 1:2:...:10 with current 11 gives 2:3:...:10:11.
                m = 0;
                for (int n = 1; n < len; n++)
                {
                    tmp_arr[m++] = saved_list[n];
                }

                tmp_arr[9] = GameApplication.Instance.ServerIdx.ToString();
            }

            account_str_server_list = string.Empty;
            // Rejoins the slots with colons, skipping empty ones.
            for (int n = 0; n < len; n++)
            {
                string v = tmp_arr[n];
                if (string.IsNullOrEmpty(v))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(account_str_server_list))
                {
                    account_str_server_list = v;
                }
                else
                {
                    account_str_server_list = account_str_server_list + ":" + v;
                }
            }
        }
        else if (len == 0)
        {
            if (string.IsNullOrEmpty(GameApplication.Instance.ServerIdx.ToString()))
            {
                return;
            }

            account_str_server_list = GameApplication.Instance.ServerIdx.ToString();
        }
        else
        {
            // Short list: drops the current server and empty entries, then appends the current
            // server. Example: 3:7:5 with current 7 becomes 3:5:7; an empty list with current 5
            // becomes 5.
            account_str_server_list = string.Empty;
            for (int n = 0; n < len; n++)
            {
                string v = saved_list[n];
                if (v == GameApplication.Instance.ServerIdx.ToString() || string.IsNullOrEmpty(v))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(account_str_server_list))
                {
                    account_str_server_list = v;
                }
                else
                {
                    account_str_server_list = account_str_server_list + ":" + v;
                }
            }

            if (!string.IsNullOrEmpty(GameApplication.Instance.ServerIdx.ToString()))
            {
                if (string.IsNullOrEmpty(account_str_server_list))
                {
                    account_str_server_list = GameApplication.Instance.ServerIdx.ToString();
                }
                else
                {
                    account_str_server_list = account_str_server_list + ":" + GameApplication.Instance.ServerIdx.ToString();
                }
            }
        }

        // for debug
        Debug.Log("SaveServerToLocal,server_list_str:" + account_str_server_list);

        // Only a non-empty list is written, so an existing list is never replaced by an empty one.
        if (!string.IsNullOrEmpty(account_str_server_list))
        {
            PlayerPrefs.SetString(save_name, account_str_server_list);
        }
    }

    // 是否首次自动打开服务器列表
    public static bool CheckServerListWndOpen()
    {
        // Returns true and sets the flag the first time this runs on a device, false afterwards.
        string open_key = "server_list_auto_open_key_test";
        if (!PlayerPrefs.HasKey(open_key) || PlayerPrefs.GetInt(open_key) != 1)
        {
            IsAutoOpen = true;
            PlayerPrefs.SetInt(open_key, 1);
            return true;
        }

        IsAutoOpen = false;
        return false;
    }

    // 从推荐服务器中随机取一个作为默认服务器
    public static ServerData GetDefaultServerData()
    {
        // Picks uniformly among recommended servers; Random.Range with int bounds excludes the
        // maximum, so index runs from 0 to count - 1.
        var list = GetRecommendList();
        int count = list.Count;
        if (count >= 1)
        {
            int index = UnityEngine.Random.Range(0, count);
            return list[index];
        }

        Debug.LogError("GetDefaultServerData,count == 0");
        // An empty list yields the default struct: idx 0, null strings and status Down.
        return default(ServerData);
    }

    // 获得推荐服务器
    public static List<ServerData> GetRecommendList()
    {
        var list = new List<ServerData>();
        // Outer-net builds offer recommended servers, falling back to the single hot server with
        // the highest idx; other builds offer every server in ServerDataDic.
        if (PublishVersion.OnlyDisplayOutNetServer)
        {
            var count = AllWndInstance.Instance.LoginWndInstance.ServerListDownload.Count;
            ServerData temp;
            int temp_idx = 0;
            ServerData hot_max_inx = new ServerData();
            for (int i = 0; i < count; ++i)
            {
                temp = AllWndInstance.Instance.LoginWndInstance.ServerListDownload[i];
                if (temp.isRecommonded)
                {
                    list.Add(temp);
                }
                else if (temp.isHot && temp_idx < temp.idx)
                {
                    // temp_idx starts at 0, so only hot servers with idx above 0 qualify. Example:
                    // hot 3 then hot 7 with nothing recommended yields a list holding only server
                    // 7.
                    temp_idx = temp.idx;
                    hot_max_inx = temp;
                }
                else
                {
                    UnityEngine.Debug.LogError("再次确认过，服务器的状态只会有：推荐、火爆，两种，如果走到 else,即为配置错误，else 里不做容错处理");
                }

            }
            // hot_max_inx.idx stays 0 when no hot candidate was found, so then the list stays
            // empty.
            if (list.Count == 0 && hot_max_inx.idx != 0) // 没有找出推荐服务器
            {
                list.Add(hot_max_inx);
            }
        }
        else // 内网测试
        {
            foreach (var temp in AllWndInstance.Instance.LoginWndInstance.ServerDataDic.Values)
            {
                list.Add(temp);
            }
        }

        return list;
    }

    // 获得曾经进入过的服务器
    public static List<ServerData> GetMineList()
    {
        var retList = new List<ServerData>();
        string key = string.Empty;
        // Reads the list of the account stored under AccountSaveKey; with no such key or an empty
        // account the result is empty.
        if (PlayerPrefs.HasKey(ViConstValueDefine.AccountSaveKey))
        {
            key = PlayerPrefs.GetString(ViConstValueDefine.AccountSaveKey);
            if (string.IsNullOrEmpty(key))
            {
                return retList;
            }
        }
        else
        {
            return retList;
        }

        string str_server = PlayerPrefs.GetString(key);

        // for debug
        Debug.Log("GetMineList,str_server:" + str_server);

        if (string.IsNullOrEmpty(str_server))
        {
            return retList;
        }

        var savedArr = str_server.Split(':');
        if (savedArr.Length <= 0)
        {
            return retList;
        }

        ServerData sd;
        for (var i = 0; i < savedArr.Length; i++)
        {
            var v = savedArr[i];
            if (string.IsNullOrEmpty(v))
            {
                continue;
            }

            // Each id is parsed with Convert.ToInt32 and looked up in ServerDataDic; unknown ids
            // are logged and skipped, so known servers keep the stored oldest-first order.
            if (AllWndInstance.Instance.LoginWndInstance.ServerDataDic.TryGetValue(Convert.ToInt32(v), out sd))
            {
                retList.Add(sd);
            }
            else
            {
                Debug.LogWarning("saved the server id is not in the total server list!");
            }
        }

        return retList;
    }

    public static void ContinueLogin(MonoBehaviour mono, Dictionary<string, string> regDic, string userPassWd,
        bool isAutoLogin = false)
    {
        try
        {
            // The token is cleared before the request so a failed login leaves no earlier token
            // set.
            SdkManagerNew.Instance.SetToken(string.Empty);

            // The catch shows the same network notice the coroutine uses for its own failures.
            mono.StartCoroutine(ContinueLogin(regDic, userPassWd, isAutoLogin));
        }
        catch (Exception ex)
        {
            Debug.LogError("连接PHP:" + ex.Message);
            UICommon.CloseWaitingWnd();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
        }
    }

    private static IEnumerator ContinueLogin(Dictionary<string, string> regDic, string userPassWd,
        bool isAutoLogin)
    {
		// Posts the request dictionary as one JSON string in form field upa to the dologin path
		// under mLoginServerAddr.
		string amigoUrl = VersionChecker.instance.mLoginServerAddr + "dologin";
        var json = JsonMapper.ToJson(regDic);
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("upa", json);
        // The waiting window stays open for the whole request and is closed before any outcome is
        // shown.
        UICommon.OpenWaitingWnd(0f, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
        WWW www = new WWW(amigoUrl, wwwForm);
        yield return www;

        UICommon.CloseWaitingWnd();

        // A transport error and, below, an unparsable body both show the same retry notice and end
        // without touching stored credentials.
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
            yield break;
        }

        string result = System.Text.Encoding.UTF8.GetString(www.bytes);

        Dictionary<string, object> jsonData = null;
        try
        {
            jsonData = JsonMapper.ToObject<Dictionary<string, object>>(result);
        }
        catch (Exception)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
            yield break;
        }

        // Success needs status to read "1" as a string; the token is then read from the same
        // response.
        if (jsonData.ContainsKey("status") && jsonData["status"].ToString() == "1")
        {
            Debug.Log("账号登陆成功!");
            // For guests the stored account is GetGuestAccount(true) from the request;
            // SaveToPlayerPrefs(false) leaves the saved server untouched.
            AllWndInstance.Instance.LoginWndInstance.RegisterAccount = regDic["username"];
            AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = userPassWd;
            SaveToPlayerPrefs(false);

            //在这里设置token,登录token直接赋值，后台重连token必须是游戏内部token;
            string token = jsonData["token"].ToString();
            SdkManagerNew.Instance.SetToken(token);
            if (isAutoLogin)
            {
                // The game login gets the account, a fixed second argument "1" and the new token.
                GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.RegisterAccount, "1",
                    (int) LoginType.LOGIN_BY_USERNAME,
                    SystemInfo.deviceUniqueIdentifier, token, SdkManagerNew.Instance.GetThirdChannel());
            }

            //是否需要切换登录界面，不用切换时，直接默认为true，切换之后，清空状态，并不再切换
            if (IsSwitchToLoginWnd)
            {
                // This is where a flag cleared by OnShowBindGuestBoxCallback takes effect.
                AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(
                    AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
            }
            else
            {
                IsSwitchToLoginWnd = true; // 恢复切换标记，保持器正确性
            }
        }
        else
        {
            Debug.LogError("账号登陆失败!");
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            // On failure the server's Msg text is shown to the player as is.
            string tipString = jsonData["Msg"].ToString();
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }

        yield return null;
    }

    public static void ContinueReg(MonoBehaviour mono, Dictionary<string, string> regDic, string userPassWd)
    {
        try
        {
            SdkManagerNew.Instance.SetToken(string.Empty);
            mono.StartCoroutine(ContinueReg(regDic, userPassWd));
        }
        catch (Exception ex)
        {
            Debug.LogError("连接PHP:" + ex.Message);
            UICommon.CloseWaitingWnd();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
        }
    }

    private static IEnumerator ContinueReg(Dictionary<string, string> regDic, string userPassWd)
    {
		// Mirrors the login coroutine but posts to the reg path under form field utww.
		string amigoUrl = VersionChecker.instance.mLoginServerAddr + "reg";
        var json = JsonMapper.ToJson(regDic);
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("utww", json);
        UICommon.OpenWaitingWnd(0f, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
        WWW www = new WWW(amigoUrl, wwwForm);
        yield return www;
        UICommon.CloseWaitingWnd();

        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
            yield break;
        }

        string result = System.Text.Encoding.UTF8.GetString(www.bytes);
        Dictionary<string, object> jsonData = null;
        try
        {
            jsonData = JsonMapper.ToObject<Dictionary<string, object>>(result);
        }
        catch (Exception)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请检查网络，稍后重试");
            yield break;
        }

        if (jsonData.ContainsKey("status") && jsonData["status"].ToString() == "1")
        {
            Debug.Log("账号注册成功!" + regDic["username"]);
            AllWndInstance.Instance.LoginWndInstance.RegisterAccount = regDic["username"];
            AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = userPassWd;
            SaveToPlayerPrefs(false);
            string token = jsonData["token"].ToString();
            SdkManagerNew.Instance.SetToken(token);

            // Unlike login, success always opens the login sub-panel, ignores IsSwitchToLoginWnd,
            // starts no game login and shows text 168 from UICommon.GetTextName.
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(
                AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tip = UICommon.GetTextName(168);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tip);
        }
        else
        {
            Debug.Log("账号注册失败!");
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tipString = jsonData["Msg"].ToString();
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }

        yield return null;
    }

    public static string GetMD5(string str)
    {
        // Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters.
        var cryHandler = System.Security.Cryptography.MD5.Create();
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(str);
        byte[] md5Byte = cryHandler.ComputeHash(bs);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < md5Byte.Length; i++)
        {
            // ToString("X") drops a leading zero, so PadLeft restores two digits: byte 10 gives A,
            // then 0A, lowercased to 0a at the end.
            sb.Append(md5Byte[i].ToString("X").PadLeft(2, '0'));
        }

        return sb.ToString().ToLower();
    }
}
