/*
 * A sub-panel form with user name, password and email inputs and submit and cancel buttons.
 * AddReference runs the base lookup and then finds each input's UIInput and each button by child
 * path. AddEventListener wires the two clicks. Submit first requires all three fields to hold
 * text, and cancel switches the login window back to its login sub-panel.
 */
using UnityEngine;

public class BindEmailWndComponent : BaseSubPanelComp
{
    private UIInput _inputUserName;
    private UIInput _inputPassword;
    private UIInput _inputEmail;
    private GameObject _goSubmitButton;
    private GameObject _goCancelButton;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _inputUserName = transform.Find("UserName/Input").GetComponent<UIInput>();
        _inputPassword = transform.Find("Password/Input").GetComponent<UIInput>();
        _inputEmail = transform.Find("Email/Input").GetComponent<UIInput>();
        _goSubmitButton = transform.Find("SubmitButton").gameObject;
        _goCancelButton = transform.Find("CancelButton").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // 确认按钮
        UIEventListener.Get(_goSubmitButton).onClick = _OnSubmitButtonClicked;
        // 取消按钮
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
  }

    /// <summary>
    /// Reads each input's label text rather than its value. It returns false as soon as any of the
    /// three is null or empty, and returns true only when all three hold text.
    /// </summary>
    bool _CheckInputCompleteness()
    {
        if ( string.IsNullOrEmpty(_inputUserName.label.text) || string.IsNullOrEmpty(_inputPassword.label.text) || string.IsNullOrEmpty(_inputEmail.label.text))
            return false;
        return true;
    }
    
    void _OnSubmitButtonClicked(GameObject go)
    {
        // 必须输入完整的账号、密码和邮箱
        if (false == _CheckInputCompleteness())
            return;
    }

    void _OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
