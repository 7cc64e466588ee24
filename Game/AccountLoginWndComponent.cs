/*
 * Drives the account-and-password sub panel of the login window. It pre-fills the inputs from the
 * login window's registered account, requires both fields to be filled, and then logs in by one of
 * two routes. When SdkManagerNew reports PHP login, a form dictionary holding the hashed password
 * goes to LoginWndHelper.ContinueLogin. Otherwise a waiting window opens and GameApplication.Login
 * is called directly. AddReference must run before AddEventListener, because the listeners attach
 * to button objects that AddReference looks up.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class AccountLoginWndComponent : BaseSubPanelComp
{
    #region member
    private UIInput _userNameInput;
    private UIInput _passwordInput;
    private UIToggle _isRememberPasswordBox;

    private GameObject _goEnterButton;
    private GameObject _goCancelButton;
    private GameObject _goBtnBack;

    private UILabel _lblTitle;
    #endregion


    #region method

    public override void Show()
    {
        base.Show();
        // Each showing starts with no recorded edit; under PHP login the onChange handlers set in
        // AddReference raise the flag again as soon as either input changes.
        isChangePassword = false;
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        // Call the base class's AddReferences():
        base.AddReference();

        _userNameInput = transform.Find("WndTitle/UserName/Input").GetComponent<UIInput>();
        _passwordInput = transform.Find("WndTitle/Password/Input").GetComponent<UIInput>();

        // A guest account and an empty registered account both get blank inputs and blank
        // placeholder text; only a named account is copied in, together with its stored password.
        if (LoginWndHelper.CheckGuest(AllWndInstance.Instance.LoginWndInstance.RegisterAccount))
        {
            _userNameInput.value = string.Empty;
            _passwordInput.value = string.Empty;
            _userNameInput.defaultText = string.Empty;
            _passwordInput.defaultText = string.Empty;


        }
        else
        {
            _userNameInput.value = AllWndInstance.Instance.LoginWndInstance.RegisterAccount;

            if (string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.RegisterAccount))
            {
                _userNameInput.value = string.Empty;
                _passwordInput.value = string.Empty;
                _userNameInput.defaultText = string.Empty;
                _passwordInput.defaultText = string.Empty;

            }
            else
            {
                _passwordInput.value = AllWndInstance.Instance.LoginWndInstance.RegisterPassWord;

            }
        }
        if (SdkManagerNew.Instance.IsLoginByPhp())
        {
            // Assigning a new list replaces any earlier onChange handlers, so each input keeps
            // exactly one handler even if AddReference runs again.
            _userNameInput.onChange = new List<EventDelegate>() { new EventDelegate(() => { isChangePassword = true; }) };
            _passwordInput.onChange = new List<EventDelegate>() { new EventDelegate(() => { isChangePassword = true; }) }; ;
        }
        _goEnterButton = transform.Find("WndTitle/ButtonLogin").gameObject;
        _goCancelButton = transform.Find("WndTitle/ButtonCancel").gameObject;
        _goBtnBack = transform.Find("BtnBack").gameObject;
        _isRememberPasswordBox = transform.Find("LoginCenter/RememberPassword/Checkbox").GetComponent<UIToggle>();
    }

    public override void AddEventListener()
    {
        // Call the base class's AddEventListener( ):
        base.AddEventListener();

        UIEventListener.Get(_goEnterButton).onClick = _OnSubmitButtonClicked;
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
        UIEventListener.Get(_goBtnBack).onClick = _OnCancelButtonClicked;
    }

    /// <summary>
    /// Tests the username label's displayed text rather than the input value, so it reports
    /// incomplete only when the label shows nothing.
    /// </summary>
    private bool _CheckInputCompleteness()
    {
        if (string.IsNullOrEmpty(_userNameInput.label.text))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The pattern matches any run of whitespace, so isPasswordValid passes only a password with
    /// none; "ab c" is rejected and "abc" passes.
    /// </summary>
    Regex regexInvalidPassword = new Regex(@"[^\S]+");
    private bool isPasswordValid(string password)
    {
        if (!regexInvalidPassword.IsMatch(password))
        {
            return true;
        }
        return false;
    }

    private bool isPasswordEmpty(string str)
    {
        return string.IsNullOrEmpty(str);
    }
    private void _OnSubmitButtonClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        string str_UserName = _userNameInput.value;
        // The username is checked before the password, so with both fields empty only the account
        // prompt appears before returning.
        if (string.IsNullOrEmpty(str_UserName))
        {
            UICommon.ShowMessage("请输入账号");
            return;
        }

        string str_password = _passwordInput.value;
        if (string.IsNullOrEmpty(str_password))
        {
            UICommon.ShowMessage("请输入密码");
            return;
        }
        if (SdkManagerNew.Instance.IsLoginByPhp())
        {
            var dic = new Dictionary<string, string>();
            dic.Add("username", str_UserName);
            // Only the MD5 hash of the password goes into the form; the plain password reaches
            // ContinueLogin separately as its third argument.
            dic.Add("pass", LoginWndHelper.GetMD5(str_password));
            dic.Add("device", LoginWnd.GetGuestAccount(false));
            dic.Add("channel", "9");
            dic.Add("yk", "0");
            dic.Add("idfa", SdkManagerNew.Instance.Idfa);
            dic.Add("bundleid", SdkManagerNew.Instance.BundleID);
            dic.Add("sdkname", SdkManagerNew.Instance.GetSdkName());
            dic.Add("serverid", AllWndInstance.Instance.LoginWndInstance.SelectedServer.ToString());
            dic.Add("version", SdkManagerNew.Instance.AppVersion);
            LoginWndHelper.ContinueLogin(this, dic, str_password, false);
        }
        else
        {
            UICommon.OpenWaitingWnd(18, OnLoginWaitingCloseCallback, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
            // The entered credentials stay in LoginWndHelper's static check fields while the
            // waiting window is open; OnLoginWaitingCloseCallback empties them when it closes.
            LoginWndHelper.LOGIN_USERNAME_CHECK = str_UserName;
            LoginWndHelper.LOGIN_PASSWORD_CHECK = str_password;
            GameApplication.Instance.Login(str_UserName, str_password, 4, SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
        }
    }
    private void OnLoginWaitingCloseCallback()
    {
        LoginWndHelper.LOGIN_USERNAME_CHECK = string.Empty;
        LoginWndHelper.LOGIN_PASSWORD_CHECK = string.Empty;
    }
    bool isChangePassword;
    private void _OnCancelButtonClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Both the cancel and the back button return to the panel index of the login window's
        // loginComp.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    #endregion


}
