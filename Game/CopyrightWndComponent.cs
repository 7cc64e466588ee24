/*
 * A sub-panel that sets its Center/Content label to text entry 90500250 once, in AddReference,
 * after the base lookup.
 */
using UnityEngine;

public class CopyrightWndComponent : BaseSubPanelComp
{
    private GameObject backBtn;
    private UILabel copyrightDetail;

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
        backBtn = transform.Find("BtnBack").gameObject;
        copyrightDetail = transform.Find("Center/Content").GetComponent<UILabel>();
        copyrightDetail.text = _GetTextName(90500250);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtn).onClick = _OnCancelButtonClicked;
    }

    void _OnCancelButtonClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
