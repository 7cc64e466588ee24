/*
 * Panel for typing and sending a GM command line. AddReference finds the Input field and the
 * SendBtn child, and Show then focuses and clears the input. Sending hands the typed text to the
 * local player and closes the GM window.
 */
using UnityEngine;

public class GMComponent : BaseSubPanelComp
{
    private UIInput _gmInput;
    private GameObject goSendBtn;

    public override void Show()
    {
        base.Show();
        _Show();
    }

    public override void AddReference()
    {
        _gmInput = transform.Find("Input").GetComponent<UIInput>();
        // The -1000 z offset places the panel in front of other UI on the same plane.
        transform.localPosition = new Vector3(0, 0f, -1000);
        goSendBtn = transform.Find("SendBtn").gameObject;
        goSendBtn.SetActive(true);
    }

    public override void AddEventListener()
    {
        UIEventListener.Get(goSendBtn).onClick = OnClickSendBtn;
    }

    void OnClickSendBtn(GameObject go)
    {
        SendGM();
    }



    public void SendGM()
    {
        if (Player.LocalPlayer != null)
        {
            Player.LocalPlayer.OnGMExec(_gmInput.value);
        }
        // The window is closed even when there is no local player and nothing was sent.
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GM, true);
    }

    public void ShowLastGM()
    {
        // Refills the input with the local player's previous command.
        _gmInput.value = Player.LocalPlayer.LastGm;
    }

    private void _Show()
    {
        _gmInput.isSelected = true;
        _gmInput.value = string.Empty;
        _gmInput.inputType = UIInput.InputType.Standard;
    }
}
