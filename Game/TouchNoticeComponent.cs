/*
 * Shows a short notice popup that closes itself. SetContent writes the coloured text, opens the
 * panel with a scale effect, and schedules ShowNoticeCd after 1.5 seconds. ShowNoticeCd runs
 * OnClose, shrinks the panel to zero scale, and deactivates the WND_TouchNotice resident window. A
 * click on the BG object cancels the timer and does the same at once. AddReference must run before
 * AddEventListener, because the BG object is found there.
 */
using UnityEngine;
using ProtoBuf;


public class TouchNoticeComponent : BaseSubPanelComp
{   
    private float _MaxProgress = 760;

    public UIDelegate.Dele OnClose;

    private GameObject _BGObject;
    private float _targetValue;
    private UILabel _descriptionLabel;
    private UILabel _titleLabel;
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Called by name through Invoke and CancelInvoke, so renaming it breaks those string
    /// references.
    /// </summary>
    void ShowNoticeCd()
    {
        if (OnClose != null)
       {
            OnClose();
       }
        this.gameObject.transform.localScale = Vector3.zero;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice,true);
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _descriptionLabel = this.transform.Find("Desc/Content").GetComponent<UILabel>();
        _titleLabel = this.transform.Find("Desc/Title").GetComponent<UILabel>();
        // BG is looked up under the parent, so it sits beside this panel rather than inside it.
        _BGObject = transform.parent.Find("BG").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_BGObject).onClick = _CloseBtnOnClick;
    }

    void Update()
    {
        
        UIFrameCheck.StopProcess();
    }

    public void SetTitle(string title)
    {
        _titleLabel.text = title;
    }

    public void SetContent(string content)
    {
       // NGUI colour markup: [ffffff] starts white text and [-] ends the colour.
       _descriptionLabel.text = string.Format("[ffffff]{0}[-]", content);
        cWndManager.Instance.OpenScaleWnd(this.gameObject);

        // Cancelling first makes a new message restart the 1.5 second countdown. Without it, an
        // earlier timer would close the newer message early.
        CancelInvoke("ShowNoticeCd");
        Invoke("ShowNoticeCd", 1.5f);
    }

    public void SetContent(string content,string color)
    {
        // The colour is a bare hex code inserted into the tag: content "Hi" with color "ff0000"
        // gives "[ff0000]Hi[-]".
        _descriptionLabel.text = string.Format("[{1}]{0}[-]", content,color);
        cWndManager.Instance.OpenScaleWnd(this.gameObject);

        CancelInvoke("ShowNoticeCd");
        Invoke("ShowNoticeCd", 1.5f);
    }


    public void SetDelegate(UIDelegate.Dele okDele)
    {
        // Replaces any previous close callback rather than adding to it.
        OnClose = okDele; 
    }
    private void _CloseBtnOnClick(GameObject go )
    {
        ViDebuger.Note("_CloseBtnOnClick");
        // Stops the pending timer so OnClose does not run a second time after a manual close.
        CancelInvoke("ShowNoticeCd");

        if (OnClose != null)
        {
            OnClose();
        }

        this.gameObject.transform.localScale = Vector3.zero;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, true);
    }

    public void CancelInvokeDeactive()
    {
        CancelInvoke("ShowNoticeCd");
    }
}
