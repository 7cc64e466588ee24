/*
 * Handles the change-password sub-panel: AddReference finds the two buttons and four inputs by
 * child path, AddEventListener wires the buttons, and the submit handler runs three checks in
 * order, stopping silently at the first failure. Passing all checks clears the inputs; cancel
 * returns to the login sub-panel and also clears them.
 */
using System;
using System.Security.Cryptography;
using LitJson;
using UnityEngine;

public class ModifyPasswordWndComponent : BaseSubPanelComp
{
    private GameObject _goSubmitButton;
    private GameObject _goCancelButton;

    private UIInput _userNameInput;
    private UIInput _oldPasswordInput; 
    private UIInput _newPasswordInput; 
    private UIInput _newPasswordConfirmInput; 


    #region Public Method
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region Override Method

    public override void AddReference()
    {
        base.AddReference();

        // Child paths must match the prefab; a missing child makes Find return null and this setup
        // throw.
        _goSubmitButton = transform.Find("SubmitButton").gameObject;
        _goCancelButton = transform.Find("CancelButton").gameObject;

        _userNameInput = transform.Find("UserName/Input").GetComponent<UIInput>();
        _oldPasswordInput = transform.Find("OldPassword/Input").GetComponent<UIInput>();
        _newPasswordInput = transform.Find("NewPassword/Input").GetComponent<UIInput>();
        _newPasswordConfirmInput = transform.Find("NewPasswordConfirm/Input").GetComponent<UIInput>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_goSubmitButton).onClick = _OnSubmitButtonClicked;
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
    }
    #endregion

    #region Private Method

    private bool _CheckInputCompleteness()
    {
        // Reads each input's label text; any single empty field fails the whole check.
        if (string.IsNullOrEmpty(_userNameInput.label.text)
            || string.IsNullOrEmpty(_oldPasswordInput.label.text)
            || string.IsNullOrEmpty(_newPasswordInput.label.text)
            || string.IsNullOrEmpty(_newPasswordConfirmInput.label.text))
        {
            return false;
        }
        return true;
    }

    private bool _CheckNewPasswordLength()
    {
        // Needs at least six characters: a five-character password fails.
        if (_newPasswordInput.label.text.Length > 5)
        {
            return true;
        }

        return false;
    }

    private bool _CheckNewPasswordConfirm()
    {
        // Equals here is ordinal and case-sensitive, so Abc and abc do not match.
        if (_newPasswordInput.label.text.Equals(_newPasswordConfirmInput.label.text))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region Event

    /// <summary>
    /// A failed check returns with no message and leaves the inputs as typed.
    /// </summary>
    private void _OnSubmitButtonClicked(GameObject go)
    {
        if (!_CheckInputCompleteness())
        {
            return;
        }

        if (!_CheckNewPasswordLength())
        {
            return;
        }

        if (!_CheckNewPasswordConfirm())
        {
            return;
        }
        _ClearInput();
    }

    // 返回登陆界面;
    private void _OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
        _ClearInput();
    }

    private void _ClearInput()
    {
        _userNameInput.label.text = string.Empty;
        _oldPasswordInput.label.text = string.Empty;
        _newPasswordInput.label.text = string.Empty;
        _newPasswordConfirmInput.label.text = string.Empty;
    }

    #endregion
}
