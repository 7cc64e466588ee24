/*
 * A window controller for the message tip that finds or attaches a UIMessageTipComponent under
 * "Anchors" and adds it as a sub panel. Its ShowMessage overloads pass text to the component and
 * assign all three callbacks on each call, so no handler from an earlier message survives.
 * AddReference must have run before any ShowMessage, since _comp is null until then.
 */
using UnityEngine;

public class UIMessageTipWnd : ViewController
{
    private UIDelegate.Dele _closeDele;
    private UIMessageTipComponent _comp;
    public UIMessageTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMessageTipComponent>();
        // GetComponent returns null when the prefab lacks the component, so one is added at
        // runtime and later calls reuse it.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMessageTipComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// OnPass is reset here, so no pass handler from an earlier call remains attached.
    /// </summary>
    public void ShowMessage(string content, UIDelegate.Dele okDele, UIDelegate.Dele cancelDele)
    {
        _comp.SetText(content);
        _comp.OnOk = okDele;
        _comp.OnClose = cancelDele;
        _comp.OnPass = null;
    }

    public void ShowMessage(string content, UIDelegate.Dele okDele)
    {
        _comp.SetText(content);
        _comp.OnOk = okDele;
        // Without a cancel callback, closing just destroys the message window.
        _comp.OnClose = _CloseBtnOnClick;
        _comp.OnPass = null;
    }

    /// <summary>
    /// Only this overload sets a pass handler, and the pass button is still shown only when
    /// GameStart.EnablePassBattle is on.
    /// </summary>
    public void ShowMessage(string content, UIDelegate.Dele okDele, UIDelegate.Dele cancelDele, UIDelegate.Dele passDele)
    {
        _comp.SetText(content);
        _comp.OnOk = okDele;
        _comp.OnClose = cancelDele;
        _comp.OnPass = passDele;
    }

    /// <summary>
    /// Destroys the same WND_MessageTip module that the component's OK and pass paths destroy.
    /// </summary>
    private void _CloseBtnOnClick()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, true);
    }
}
