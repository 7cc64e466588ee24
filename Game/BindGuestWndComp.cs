/*
 * Turns the device-based guest account into a named account. The UI parts are public fields.
 * AddReference sets the length hints and empties the inputs, and AddEventListener wires the
 * buttons and the input-change events that show or hide those hints. OnBtnOkClick checks the user
 * name, password and confirmation, builds a request dictionary, and starts AnsyBindGuest. That
 * coroutine posts the request as JSON to the login server's "reg" address. On success it clears
 * the stored guest device id, records the new account on the login window, saves it, stores the
 * returned token, and returns to the login sub-panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Text;

using LitJson;
using HayUtil;
using Object = UnityEngine.Object;

/// <summary>
/// AddReference writes to these public fields without looking them up, so they must be assigned in
/// the scene or prefab before it runs.
/// </summary>
public class BindGuestWndComp : BaseSubPanelComp
{
    public UILabel LblTitle;
    public GameObject BtnBack;

    public GameObject BtnCancel;
    public UILabel LblBtnCancel;

    public GameObject BtnOk;
    public UILabel LblBtnOk;

    public UIInput UserNameInput;
    public UILabel LblUserNameTag;

    public UIInput PasswordInput;
    public UILabel LblPasswordTag;

    public UIInput PasswordConfirmInput;
    public UILabel LblPasswordConfirmTag;

    public UILabel LblUserNameInputPrompt;
    public UILabel LblPasswordInputPrompt;
    public UILabel LblPasswordConInputPrompt;

    public override void AddReference()
    {
        base.AddReference();

        // Each hint label shows the length rule while its input is empty, and the change handlers
        // below hide it once the player types.
        LblUserNameInputPrompt.text = "6-20个英文或数字";
        LblPasswordInputPrompt.text = "6-20个英文或数字";
        LblPasswordConInputPrompt.text = "6-20个英文或数字";

        // The inputs start empty so that they agree with the hint labels, which are meant to be
        // visible only over empty inputs.
        UserNameInput.value = string.Empty;
        PasswordInput.value = string.Empty;
        PasswordConfirmInput.value = string.Empty;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BtnOk).onClick = OnBtnOkClick;
        UIEventListener.Get(BtnCancel).onClick = OnBtnCancelClick;
        // Back and Cancel share one handler, so both play the click sound and return to the login
        // sub-panel.
        UIEventListener.Get(BtnBack).onClick = OnBtnCancelClick;

        EventDelegate.Add(UserNameInput.onChange, OnUserNameInputChange);
        EventDelegate.Add(PasswordInput.onChange, OnPasswordInputChange);
        EventDelegate.Add(PasswordConfirmInput.onChange, OnPasswordConfirmInputChange);
    }

    /// <summary>
    /// Each change handler shows its hint only while the matching input is empty. Typing one
    /// character hides it, and deleting it again brings it back.
    /// </summary>
    void OnUserNameInputChange()
    {
        LblUserNameInputPrompt.gameObject.SetActive(string.IsNullOrEmpty(UserNameInput.value));
    }
    void OnPasswordInputChange()
    {
        LblPasswordInputPrompt.gameObject.SetActive(string.IsNullOrEmpty(PasswordInput.value));
    }
    void OnPasswordConfirmInputChange()
    {
        LblPasswordConInputPrompt.gameObject.SetActive(string.IsNullOrEmpty(PasswordConfirmInput.value));
    }

    /// <summary>
    /// The checks run in order: user name empty, too short, too long, then the same three for the
    /// password, then the confirmation. The first failure shows a message and returns before any
    /// request is built. Only the character count is tested, so a 5-character name is rejected as
    /// too short, 6 and 20 are accepted, and 21 is rejected as too long.
    /// </summary>
    void OnBtnOkClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        var userName = UserNameInput.value;
        var cUserName = userName.Length;
        if (cUserName == 0)
        {
            UICommon.ShowMessage("请输入账号");
            return;
        }

        if (cUserName < 6)
        {
            UICommon.ShowMessage("账号过短，请输入6-20个英文或数字");
            return;
        }

        if (cUserName > 20)
        {
            UICommon.ShowMessage("账号过长，请输入6-20个英文或数字");
            return;
        }

        var password = PasswordInput.value;
        var cPassword = password.Length;

        if (cPassword == 0)
        {
            UICommon.ShowMessage("请输入密码");
            return;
        }

        if (cPassword < 6)
        {
            UICommon.ShowMessage("密码过短，请输入6-20个英文或数字");
            return;
        }

        if (cPassword > 20)
        {
            UICommon.ShowMessage("密码过长，请输入6-20个英文或数字");
            return;
        }


        // The confirmation must equal the password exactly. On a mismatch the message shown is
        // text entry 179.
        var passwordConfirm = PasswordConfirmInput.value;
        if (password != passwordConfirm)
        {
            UICommon.ShowMessage(_GetTextName(179));
            return;
        }

        // Dictionary.Add throws on a repeated key, and each key below is added exactly once.
        Dictionary<string, string> registerDic = new Dictionary<string, string>();

        registerDic.Add("username", userName);

        // The password is passed through LoginWndHelper.GetMD5 before it goes into the request.
        // The plain password travels separately to the coroutine, which stores it on the login
        // window after success.
        registerDic.Add("pass", LoginWndHelper.GetMD5(password));

        // GetGuestAccount is called with its default argument, so reading the device id here
        // writes nothing to the keychain or PlayerPrefs.
        registerDic.Add("device", LoginWnd.GetGuestAccount());

        registerDic.Add("channel", "9");

        registerDic.Add("yk", "1");

        registerDic.Add("regtype", "0");



        registerDic.Add("idfa", SdkManagerNew.Instance.Idfa);
        registerDic.Add("bundleid", SdkManagerNew.Instance.BundleID);
        registerDic.Add("sdkname", SdkManagerNew.Instance.GetSdkName());
        // The server chosen on the login window is sent as a decimal string.
        registerDic.Add("serverid", AllWndInstance.Instance.LoginWndInstance.SelectedServer.ToString());
        registerDic.Add("version", SdkManagerNew.Instance.AppVersion);

        StartCoroutine(AnsyBindGuest(registerDic, password));
    }

    void OnBtnCancelClick(GameObject go)
    {

        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }


    /// <summary>
    /// Serializes the whole dictionary to one JSON string and sends it as the single form field
    /// "utww". Because a WWWForm is supplied, WWW sends a POST. The waiting window opens before the
    /// request and closes right after the yield, so it is closed on every outcome below.
    /// </summary>
    IEnumerator AnsyBindGuest(Dictionary<string, string> regDic, string userPassWd)
    {
        string amigoURL = VersionChecker.instance.mLoginServerAddr + "reg";

        string json = JsonMapper.ToJson(regDic);
        WWWForm form = new WWWForm();
        form.AddField("utww", json);

        UICommon.OpenWaitingWnd(0f, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
        WWW www = new WWW(amigoURL, form);

        yield return www;

        UICommon.CloseWaitingWnd();

        // On a transport failure or error text the player sees a retry notice and the coroutine
        // ends without changing any stored state.
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tipStringTemp = "请检查网络，稍后重试";
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipStringTemp);
            yield break;
        }
        else
        {
            string result = Encoding.UTF8.GetString(www.bytes);

            Dictionary<string, object> jsonData = null;
            // A body that cannot be parsed as a JSON object is treated the same as a network
            // failure.
            try
            {
                jsonData = JsonMapper.ToObject<Dictionary<string, object>>(result);
            }
            catch
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string tipStringTemp = "请检查网络，稍后重试";
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipStringTemp);
                yield break;
            }

            // Success requires a "status" key whose string form is "1". A missing key or any other
            // value takes the failure branch.
            if (jsonData.ContainsKey("status") && jsonData["status"].ToString() == "1")
            {
                HayUtil.Debug.Log("游客账号绑定成功!");
                UICommon.ShowMessage("游客账号绑定成功");

                // Both stored copies of the guest device id that GetGuestAccount reads are
                // emptied: the keychain value and the "deviceUniqueIdentifier" PlayerPrefs entry.
                IosCommonMgrComp.SetDUIToKeyChainExternal(string.Empty);

                PlayerPrefs.SetString("deviceUniqueIdentifier", string.Empty);
                PlayerPrefs.Save();

                // The account name is taken from the request dictionary, and the password stored
                // is the plain one passed in, not the MD5 value that was sent.
                AllWndInstance.Instance.LoginWndInstance.RegisterAccount = regDic["username"];
                AllWndInstance.Instance.LoginWndInstance.RegisterPassWord = userPassWd;

                LoginWndHelper.SaveToPlayerPrefs(false);

                // The Dictionary indexer throws KeyNotFoundException if a success response has no
                // "token" key.
                string token = jsonData["token"].ToString();

                SdkManagerNew.Instance.SetToken(token);

                AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);

            }
            else
            {
                // The failure branch reads "ErrorCode" for the log and shows the server's "Msg"
                // text to the player.
                HayUtil.Debug.LogError("游客绑定失败!" + jsonData["ErrorCode"]);

                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string tipString = jsonData["Msg"].ToString();
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
            }
        }
        yield return null;
    }
}
