/*
 * Drives the two-button confirm sub-panel of the login window. SetData fills the labels and stores
 * one-shot OK and cancel callbacks plus a flag, and the handlers wired in AddEventListener consume
 * them. Each callback is cleared right after it runs, so SetData must be called again before the
 * panel's next use.
 */
using UnityEngine;

public class LoginWndConfirmWndComp : BaseSubPanelComp
{
    public UILabel LblTitle; // 标题
    public GameObject BtnClose; // 关闭按钮
    public GameObject BtnCancel; // 取消按钮
    public UILabel LblBtnCancel; // 取消按钮文字
    public GameObject BtnOk; // 确认按钮
    public UILabel LblBtnOk; // 确认按钮文字
    public UILabel LblContent; // 内容

    // 点击确认时，缓存回调
    [HideInInspector]
    public UIDelegate.Dele BtnOkCallback;

    // 点击取消时，缓存回调
    [HideInInspector]
    public UIDelegate.Dele BtnCancelCallback;

    // 点击取消时，是否不关闭当前窗口
    [HideInInspector]
    public bool IsBtnCancelDontCloseWnd;

    /// <summary>
    /// Close and cancel both go to OnBtnCloseClick; handlers are assigned, not added, so calling
    /// this again replaces rather than stacks them.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        var eventListener = UIEventListener.Get(BtnClose);
        eventListener.onClick = OnBtnCloseClick;
        eventListener.onClickInterval = 0.58f;

        eventListener = UIEventListener.Get(BtnCancel);
        eventListener.onClick = OnBtnCloseClick;
        eventListener.onClickInterval = 0.58f;

        eventListener = UIEventListener.Get(BtnOk);
        eventListener.onClick = OnBtnOkClick;
        eventListener.onClickInterval = 0.58f;
    }

    /// <summary>
    /// With the dont-close flag set, only the cancel callback runs and the panel stays up, and a
    /// null callback makes it a no-op; otherwise the login sub-panel opens first and the callback
    /// runs after that switch.
    /// </summary>
    private void OnBtnCloseClick(GameObject go)
    {
        if (IsBtnCancelDontCloseWnd)
        {
            if (BtnCancelCallback != null)
            {
                BtnCancelCallback();
                BtnCancelCallback = null;
            }
        }
        else
        {
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
            if (BtnCancelCallback != null)
            {
                BtnCancelCallback();
                BtnCancelCallback = null;
            }
        }
    }
    /// <summary>
    /// With no OK callback the button opens the bind-guest sub-panel, the path ShowBindGuestBox
    /// relies on by passing null.
    /// </summary>
    private void OnBtnOkClick(GameObject go)
    {
        if (BtnOkCallback != null)
        {
            BtnOkCallback();
            BtnOkCallback = null;
        }
        else
        {
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.bindGuestWndComp.PanelIndex);
        }
    }

    /// <summary>
    /// Empty or null label arguments keep the default bind-prompt texts.
    /// </summary>
    public void SetData(string content, UIDelegate.Dele ok_callback = null, UIDelegate.Dele cancel_callback = null,
        bool is_btn_cancel_dont_close = false, string btn_ok_name = "", string btn_cancel_name = "", string title_name = "")
    {
        LblContent.text = content;
        BtnOkCallback = ok_callback;
        BtnCancelCallback = cancel_callback;
        IsBtnCancelDontCloseWnd = is_btn_cancel_dont_close;
        if (string.IsNullOrEmpty(btn_ok_name))
        {
            LblBtnOk.text = "立即绑定";
        }
        else
        {
            LblBtnOk.text = btn_ok_name;
        }

        if (string.IsNullOrEmpty(btn_cancel_name))
        {
            LblBtnCancel.text = "下次再说";
        }
        else
        {
            LblBtnCancel.text = btn_cancel_name;
        }

        if (string.IsNullOrEmpty(title_name))
        {
            LblTitle.text = "绑定提示";
        }
        else
        {
            LblTitle.text = title_name;
        }
    }
}
