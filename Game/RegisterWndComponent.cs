/*
 * Collects the account and password for a new registration. AddReference finds the inputs and
 * buttons by fixed child paths, and AddEventListener then wires the two buttons, so it must run
 * after AddReference. Clicking register checks the fields locally, then passes the credentials and
 * the device identifier to GameApplication.Login with the register login type. Back returns to the
 * login window's main subpanel.
 */
using UnityEngine;

/// <summary>
/// Register subpanel: account, password and its repeat; checked here, then registered by the game
/// client's login with the register login type (LoginResult.REGISTER_OK answers it).
/// </summary>
public class RegisterWndComponent : BaseSubPanelComp
{
    private UIInput _userNameInput;
    private UIInput _passwordInput;
    private UIInput _passwordAgainInput;
    private GameObject _goEnterButton;
    private GameObject _goBtnBack;

    public override void AddReference()
    {
        base.AddReference();
        _userNameInput = transform.Find("WndTitle/UserName/Input").GetComponent<UIInput>();
        _passwordInput = transform.Find("WndTitle/Password/Input").GetComponent<UIInput>();
        _passwordAgainInput = transform.Find("WndTitle/PasswordAgain/Input").GetComponent<UIInput>();
        _goEnterButton = transform.Find("WndTitle/ButtonRegister").gameObject;
        _goBtnBack = transform.Find("BtnBack").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_goEnterButton).onClick = _OnRegisterClicked;
        UIEventListener.Get(_goBtnBack).onClick = _OnBackClicked;
    }

    private void _OnRegisterClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The checks run in order and stop at the first failure, so only one message is shown. An
        // empty repeat field with a filled password fails at the mismatch check.
        if (string.IsNullOrEmpty(_userNameInput.value))
        {
            UICommon.ShowMessage("请输入账号");
            return;
        }
        if (string.IsNullOrEmpty(_passwordInput.value))
        {
            UICommon.ShowMessage("请输入密码");
            return;
        }
        if (_passwordInput.value != _passwordAgainInput.value)
        {
            UICommon.ShowMessage("两次输入的密码不一致");
            return;
        }
        GameApplication.Instance.Login(_userNameInput.value, _passwordInput.value, (byte)ViRPCLoginType.LOGIN_REGISTER, SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
    }

    private void _OnBackClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Returns by the login component's panel index, the same target the server list subpanel
        // uses after a pick.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
