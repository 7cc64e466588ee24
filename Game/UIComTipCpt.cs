/*
 * Runs the common confirm dialog. Init caches the labels and buttons and wires their clicks;
 * SetData takes a CommonTipStruct and lays out zero, one or two buttons. The click handlers close
 * the window and run the callbacks stored in that struct. Confirm either closes at once or, for
 * non-critical close types, registers OnWaitForClose with UIDataMgr so the dialog closes later;
 * _ClientClose clears those registrations. Optional extras are a 15 second auto close, a check box
 * whose callback runs on every close path when ticked, and a second label refreshed each second
 * from SkyMonsterModel.
 */
using UnityEngine;

public class UIComTipCpt : BaseWinPanel 
{
    private UILabel _titleLab;
    private UILabel _contentLab;
    private UILabel _okLab;
    private UILabel _closeLab;
    private UIToggle _checkBox;
    private GameObject _returnBtn;
    private GameObject _sureBtn;
    private UILabel _jingliLab;
    private GameObject _backBtn;
    private GameObject _sprite;
    private CommonTipStruct _data = new CommonTipStruct();
    
    /// <summary>
    /// Button positions: left and right for two buttons, centered for one.
    /// </summary>
    private readonly Vector3 _leftPos = new Vector3(-112, -97, 0);
    private readonly Vector3 _rightPos = new Vector3(112, -97, 0);
    private readonly Vector3 _centerPos = new Vector3(0, -97, 0);
    
    #region 继承父类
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
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    #endregion

    
    public void SetLabelsText(string title, string ok_btn, string cancel_btn)
    {
        // Works only after Init; before that _titleLab is still null and the call does nothing.
        if (_titleLab != null)
        {
            _titleLab.text = title;
            _okLab.text = ok_btn;
            _closeLab.text = cancel_btn;
        }
    }

    //添加设置文本样式方法，为兼容打包请求的测试服兑换码界面
    public void SetContentLabelStyle(UIWidget.Pivot set_pivot, int spacing_y)
    {
        // Changes the content label's pivot and line spacing and moves the label; does nothing
        // before Init.
        if (_contentLab != null)
        {
            _contentLab.pivot = set_pivot;
            _contentLab.transform.localPosition = new Vector3(0, _contentLab.transform.localPosition.y, _contentLab.transform.localPosition.x);
            _contentLab.spacingY = spacing_y;
        }
    }

    #region 初始化
    private void Init()
    {
        _titleLab = GetElement<UILabel>(this.gameObject, "Title/LabelTitle");

        GameObject centerPanel = GetGo(this.gameObject, "Center");
        _contentLab = GetElement<UILabel>(centerPanel, "Content");
        _checkBox = GetElement<UIToggle>(centerPanel, "CheckBox");

        _returnBtn = GetGo(centerPanel, "Return");
        UIEventListener.Get(_returnBtn).onClick = OnClickReturn;
        _closeLab = GetElement<UILabel>(_returnBtn, "Label");

        _sureBtn = GetGo(centerPanel, "Sure");
        UIEventListener.Get(_sureBtn).onClick = OnClickSure;
        UIEventListener.Get(_sureBtn).onClickInterval = 0.68f;
        _okLab = GetElement<UILabel>(_sureBtn, "Label");

        _backBtn = GetGo(centerPanel, "BackBtn");
        // The back button and the background sprite both close through _Close, which runs the
        // check and close callbacks.
        UIEventListener.Get(_backBtn).onClick = _Close;
        
        _sprite = GetGo(this.gameObject, "Sprite");
        UIEventListener.Get(_sprite).onClick = _Close;
        _jingliLab = GetElement<UILabel>(centerPanel, "BuyTelvarelLiContent");
        _jingliLab.gameObject.SetActive(false);
    }

    public void HideBG()
    {
        // With these handlers removed, the visible buttons are the only way to dismiss the dialog.
        UIEventListener.Get(_sprite).onClick = null;
        UIEventListener.Get(_backBtn).onClick = null;
        _backBtn.SetActive(false);
    }

    public void SetData (CommonTipStruct data, bool autoClose, bool checkBox = false)
    {
        if (autoClose)
        {
            // Invoke looks the method up by name, so renaming AutoClose silently stops the auto
            // close.
            Invoke("AutoClose", 15.0f);//15s of auto close the box.
        }
        
        // _data refers to the caller's object rather than a copy, so the OnClose change below is
        // visible to the caller too.
        _data = data;
        _titleLab.text = data.Tittle;
        _contentLab.text = data.Content;
        
        
        _okLab.text = data.OkName;
        _closeLab.text = data.CloseName;
        
        if (data.BtnNum == 1)
        {
            _returnBtn.SetActive(false);
            _sureBtn.SetActive(true);
            _sureBtn.transform.localPosition = _centerPos;
            // With one button, dismissing through the back button, the background or the auto
            // close also runs the OK callback.
            _data.OnClose = _data.OnOk;
        }
        else if (data.BtnNum == 0)
        {
            _returnBtn.SetActive(false);
            _sureBtn.SetActive(false);
        }
        else 
        {
            _returnBtn.SetActive(true);
            _returnBtn.transform.localPosition = _leftPos;
            _sureBtn.SetActive(true);
            _sureBtn.transform.localPosition = _rightPos;
        }

        if (!data.ShowCloseBtn)
        {
            // The back button is only hidden here and never shown again in this method.
            _backBtn.SetActive(false);
        }

        _checkBox.gameObject.SetActive(checkBox);
        // The content sits higher, at y 39, when the check box is shown, and at y 20 otherwise.
        _contentLab.transform.localPosition = new Vector3(-192, checkBox ? 39 : 20, 0);
    }

    public void SetTelvarelLiData(string content)
    {
        _jingliLab.gameObject.SetActive(true);
        _jingliLab.text = content;
        _contentLab.transform.localPosition = new Vector3(-192, 56, 0);
        // Cancelling first keeps repeated calls from stacking several refresh loops; the first
        // refresh runs at once and then every second.
        CancelInvoke("RefreshContent");
        InvokeRepeating("RefreshContent",0,1.0f);
    }

    void RefreshContent()
    { 
        if (_jingliLab.gameObject.activeSelf)
        {
            // Once the refresh runs, the content passed to SetTelvarelLiData is replaced by the
            // recover values from SkyMonsterModel.
            _jingliLab.text = string.Format("{0}\n{1}", UIDataMgr.Ins.SkyMonsterModel.RecoverPerValue, UIDataMgr.Ins.SkyMonsterModel.RecoverAllValue);
        }
    }
    #endregion

    #region 点击响应
    /// <summary>
    /// The window is destroyed before the cancel and check callbacks run.
    /// </summary>
    private void OnClickReturn(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        
        if (_data.OnCancle != null)
        {
            _data.OnCancle();
        }

        if (_data.OnCheck != null && _checkBox.value)
        {
            _data.OnCheck();
        }
    }

    private void OnClickSure(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        
        // Critical closes at once; any other close type waits for UIDataMgr to call
        // OnWaitForClose. The OK and check callbacks below run right away in both cases.
        if(_data.CloseWndType == CloseWndType.Critical)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        }
        else
        {
            UIDataMgr.Ins.RegisterForConfirmUI(_data.CloseWndType,OnWaitForClose);
        }
        
        if (_data.OnOk != null)
        {
            _data.OnOk();
        }

        if (_data.OnCheck != null && _checkBox.value)
        {
            _data.OnCheck();
        }
    }

    private void OnWaitForClose()
    {
        // The window may already be closed when the wait ends, so it is closed only if still open;
        // the extra callback runs either way.
        if (AllWndInstance.Instance.ComTipIns.IsOpen())
        {
            SoundManager.Instance.PlayBtnScrollCloseSound();
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        }
        if (_data != null && _data.OnWaitForCloseCallback != null)
        {
            _data.OnWaitForCloseCallback();
        }
    }

    protected override void _ClientClose()
    {
        base._ClientClose();
        // Dropping the registrations here keeps a pending wait from firing after the window is
        // gone.
        UIDataMgr.Ins.ClearRegisters();
    }

    void AutoClose()
    {
        _Close(null);
    }

    void _Close(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Order on dismiss: the check callback if ticked, then OnClose, then the window is
        // destroyed.
        if (_data.OnCheck != null && _checkBox.value)
        {
            _data.OnCheck();
        }

        if (_data.OnClose != null)
        {
            _data.OnClose();
        }

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);

    }
    
    #endregion
    
}
