/*
 * A sub-panel of the login window that routes the player to other account panels: email binding,
 * password change, password retrieval, or back to login. AddReference calls the base lookup first
 * and then finds the four button objects by child name under this transform. AddEventListener also
 * calls the base first and then attaches one click handler to each button. Every handler asks the
 * login window to open another sub-panel by that panel's PanelIndex, so this panel keeps no
 * account data of its own.
 */
using UnityEngine;

public class AccountManageWndComponent : BaseSubPanelComp
{
    private GameObject _goBindEmailButton;
    private GameObject _goModifyPasswordButton;
    private GameObject _goRetrievePasswordButton;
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
        // transform.Find returns null when no child has that exact name, so each of these names
        // must match the prefab or the .gameObject access throws while references are being set
        // up.
        _goBindEmailButton = transform.Find("BindEmailButton").gameObject;
        _goModifyPasswordButton = transform.Find("ModifyPasswordButton").gameObject;
        _goRetrievePasswordButton = transform.Find("RetrievePasswordButton").gameObject;
        _goCancelButton = transform.Find("CancelButton").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assigning onClick replaces any handler already on the button rather than adding another,
        // so repeated wiring does not stack calls.
        UIEventListener.Get(_goBindEmailButton).onClick = _OnBindEmailButtonClicked;
        UIEventListener.Get(_goModifyPasswordButton).onClick = _OnModifyPasswordButtonClicked;
        UIEventListener.Get(_goRetrievePasswordButton).onClick = _OnRetrievePasswordButtonClicked;
        // 取消按钮
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;

    }

    void OnReturnButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    void _OnBindEmailButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.bindEmailComp.PanelIndex);
    }

    void _OnModifyPasswordButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.modifyPasswordComp.PanelIndex);
    }

    void _OnRetrievePasswordButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.retrievePasswordComp.PanelIndex);
    }

    void _OnCancelButtonClicked(GameObject go)
    {
        // Cancel goes back to the login sub-panel, the same target the other panels' cancel
        // buttons use.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
