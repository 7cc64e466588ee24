/*
 * Runs a waiting overlay made of a spinning icon, a background sprite and a description panel, all
 * of which start hidden. Show reveals them after 0.6 s and starts a 20-second coroutine that calls
 * OnClose. SetTime replaces those timers with a close after a given time and a reveal chosen by
 * style. OnClose is the caller's hook, and the automatic close also clears it and destroys the
 * waiting window. The timers are Invoke calls and coroutines keyed by method-name strings, so
 * those strings must match the method names exactly.
 */
using System.Collections;
using UnityEngine;

 
public class UIWaitingComponent : BaseSubPanelComp
{
    /// <summary>
    /// The icon rotates by SpeedAnger × 0.003 degrees about z each frame; the default gives −1.5°
    /// per frame.
    /// </summary>
    public float SpeedAnger = -500f;

    [HideInInspector]
    public eWaitingWndStyleType StyleType;

    [HideInInspector]
    public float IconDelayShowTime = 0f;

    private GameObject _BGObject;
    private UILabel _descriptionLabel;
    private UILabel _titleLabel;
    private UISprite _icon;
    private UILabel _lblDesc;
    private GameObject _BgSprite;

    private GameObject _Desc;

    public UIDelegate.Dele OnClose;

    public UIWaitingComponent()
    {
    }

    public void SetType(eWaitingWndStyleType type)
    {
        StyleType = type;
    }

    public override void Show()
    {
        base.Show();
        // Every Show resets the icon delay to 0.88 s, overriding any earlier value, and restarts
        // the 20-second coroutine.
        IconDelayShowTime = 0.88f;
        ToCancelInvokeAll();
        StopCoroutine("ShowNoticeCd");
        StartCoroutine("ShowNoticeCd");

        if (this.IsInvoking("OnDefaultHandleShow"))
        {
            this.CancelInvoke("OnDefaultHandleShow");
        }

        // The parts stay hidden for 0.6 s after Show, and Hide cancels this, so a wait shorter
        // than that never shows them.
        Invoke("OnDefaultHandleShow", 0.6f);
    }

    IEnumerator ShowNoticeCd()
    {
        // After 20 s OnClose is called. Unlike OnAutoCloseWnd, this neither clears OnClose nor
        // closes the window.
        yield return new WaitForSeconds(20);
        if (OnClose != null)
        {
            OnClose();
        }
    }

    public override void Hide()
    {
        base.Hide();
        StopCoroutine("ShowNoticeCd");
        ToCancelInvokeAll();
    }

    public override void AddReference()
    {
        base.AddReference();
        _descriptionLabel = transform.Find("Desc/Content").GetComponent<UILabel>();
        _titleLabel = transform.Find("Desc/Title").GetComponent<UILabel>();
        _BGObject = transform.Find("BG").gameObject;
        _icon = transform.Find("Desc/Icon").GetComponent<UISprite>();
        _lblDesc = transform.Find("Desc/DescContainer/LblDesc").GetComponent<UILabel>();
        _lblDesc.text = UICommon.GetTextName(90710090);
        _BgSprite = transform.Find("BG/BG").gameObject;
        _Desc = transform.Find("Desc").gameObject;

        // The parts start hidden; Show's delayed OnDefaultHandleShow or a call to SetTime reveals
        // them.
        _icon.gameObject.SetActive(false);
        _BgSprite.gameObject.SetActive(false);
        _Desc.gameObject.SetActive(false);
    }

    private void OnDefaultHandleShow()
    {
        if (_icon != null)
        {
            _icon.gameObject.SetActive(true);
        }
        if (_BgSprite != null)
        {
            _BgSprite.gameObject.SetActive(true);
        }
        if (_Desc != null)
        {
            _Desc.gameObject.SetActive(true);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    /// <summary>
    /// Cancels the fallback and any timers from Show, including the delayed showing of the parts, and
    /// shows them by the style instead: ShowIconAtOnce at once, ShowIconWithWaitTime after
    /// IconDelayShowTime (only if that ends before the close time), DontShowIcon never. A time of 0
    /// or less leaves no automatic close.
    /// </summary>
    public void SetTime(float time, eWaitingWndStyleType type = eWaitingWndStyleType.ShowIconAtOnce)
    {
        StyleType = type;
        StopCoroutine("ShowNoticeCd");
        ToCancelInvokeAll();
        if (type == eWaitingWndStyleType.ShowIconAtOnce)
        {
            OnDefaultHandleShow();
        }
        if (time > 0f)
        {
            Invoke("OnAutoCloseWnd", time);
            if (type == eWaitingWndStyleType.DontShowIcon)
            {
                _icon.gameObject.SetActive(false);
                _BgSprite.gameObject.SetActive(false);
                _Desc.gameObject.SetActive(false);
            }
            else if (type == eWaitingWndStyleType.ShowIconWithWaitTime)
            {
                _icon.gameObject.SetActive(false);
                _BgSprite.gameObject.SetActive(false);
                _Desc.gameObject.SetActive(false);
                if (IconDelayShowTime < time)
                {
                    Invoke("OnShowIconCallback", IconDelayShowTime);
                }
            }
        }
        else if (type == eWaitingWndStyleType.ShowIconWithWaitTime)
        {
            Invoke("OnShowIconCallback", IconDelayShowTime);
        }
    }

    private void OnShowIconCallback()
    {
        if (_icon != null)
            _icon.gameObject.SetActive(true);
        if (_BgSprite != null)
        {
            _BgSprite.gameObject.SetActive(true);
        }
        if (_Desc != null)
        {
            _Desc.gameObject.SetActive(true);
        }
    }

    private void OnAutoCloseWnd()
    {
        // Acts only while the waiting window is open. OnClose fires once and is cleared before the
        // resident window is destroyed.
        if (AllWndInstance.Instance.WaitingWndInstance.IsOpen())
        {
            if (OnClose != null)
            {
                OnClose();
                OnClose = null;
            }
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);
        }
    }

    private void ToCancelInvokeAll()
    {
        if (this.IsInvoking("OnAutoCloseWnd"))
        {
            this.CancelInvoke("OnAutoCloseWnd");
        }

        if (this.IsInvoking("OnShowIconCallback"))
        {
            this.CancelInvoke("OnShowIconCallback");
        }
        if (this.IsInvoking("OnDefaultHandleShow"))
        {
            this.CancelInvoke("OnDefaultHandleShow");
        }
    }

    /// <summary>
    /// Hides the base Update. The rotation isn't scaled by frame time, so the spin speed follows
    /// the frame rate.
    /// </summary>
    private new void Update()
    {
        UIFrameCheck.StopProcess();
        if (_icon != null && _icon.gameObject.activeSelf)
        {
            _icon.transform.localEulerAngles += new Vector3(0f, 0f, this.SpeedAnger * 0.003f);
        }
    }

    public void SetTitle(string title)
    {
        _titleLabel.text = title;
    }

    public void SetContent(string content)
    {
        // Uses NGUI colour markup: the content is wrapped in [RRGGBB]…[-], green by default. The
        // overload's color argument is a bare hex code such as FF0000.
        this._descriptionLabel.text = string.Format("[00FF00]{0}[-]", content);
    }
    
    public void SetContent(string content,string color)
    {
        this._descriptionLabel.text = string.Format("[{1}]{0}[-]", content,color);
    }

    public void SetDesc(string str)
    {
        _lblDesc.text = str;
    }

    public void SetDelegate(UIDelegate.Dele okDele)
    {
        // Replaces any earlier callback. The automatic close clears it, so a later wait needs
        // SetDelegate again.
        OnClose = okDele;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        ViDebuger.Note("_CloseBtnOnClick");
        if (OnClose != null) OnClose();
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, true);
    }
}
