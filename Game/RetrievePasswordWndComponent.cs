using UnityEngine;

/// <summary>
/// Retrieve-password subpanel, opened from account management: the password is retrieved by the
/// account's web service, which the game client does not reach; the panel only leads back.
/// </summary>
public class RetrievePasswordWndComponent : BaseSubPanelComp
{
    private GameObject _goBtnBack;

    public override void AddReference()
    {
        base.AddReference();
        _goBtnBack = transform.Find("BtnBack").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_goBtnBack).onClick = _OnBackClicked;
    }

    private void _OnBackClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
