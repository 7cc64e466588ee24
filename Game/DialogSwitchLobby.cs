/*
 * A sub-panel with two toggles, External and Internal, each holding an address label, plus OK and
 * cancel buttons. AddReference runs the base lookup and then finds every part by child path, and
 * AddEventListener wires the two buttons. Both the OK and the cancel handler switch the login
 * window back to its login sub-panel.
 */
using UnityEngine;

public class DialogSwitchLobby : BaseSubPanelComp
{
    private UIToggle _CheckBoxExternal;
    private UIToggle _CheckBoxInternal;
    private UILabel _externalAddress;
    private UILabel _internalAddress;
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
        _CheckBoxExternal = transform.Find("Options/External").GetComponent<UIToggle>();
        _CheckBoxInternal = transform.Find("Options/Internal").GetComponent<UIToggle>();
        _externalAddress = transform.Find("Options/External/UILabel").GetComponent<UILabel>();
        _internalAddress = transform.Find("Options/Internal/UILabel").GetComponent<UILabel>();
        _goSubmitButton = transform.Find("btnOk").gameObject;
        // The path is spelled "btnCancle" and must match the child's name exactly, or Find returns
        // null and .gameObject throws.
        _goCancelButton = transform.Find("btnCancle").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_goSubmitButton).onClick = _OnSubmitButtonClicked;
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
    }

    void _OnSubmitButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    void _OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
