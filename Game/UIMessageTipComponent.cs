/*
 * A popup panel with OK, cancel, back and pass buttons that forwards each click to the OnOk,
 * OnClose and OnPass callbacks its owner assigns. It also has a switch that toggles
 * AIDecisionManager.DisableAutoAttackInManualMode. AddReference must run before AddEventListener,
 * because the listeners are bound to the button objects that AddReference finds. The OK and pass
 * paths destroy the WND_MessageTip window through cWndManager, but only when their callback is
 * set. Cancel, back and the cover background only invoke OnClose and leave closing to that
 * callback.
 */
using UnityEngine;
using Client;

public class UIMessageTipComponent : BaseWinPanel
{
    private GameObject _okBtn;
    private GameObject _cancelBtn;
    private GameObject _testBtn;
    private GameObject _backBtn;
    /// <summary>
    /// Cancel, back and the cover background all invoke this one callback, so while it is null
    /// those three clicks do nothing.
    /// </summary>
    public UIDelegate.Dele OnClose;
    public UIDelegate.Dele OnOk;
    public UIDelegate.Dele OnPass;

    private UISprite _switchBg;
    private UILabel _switchLab;
    private GameObject _switchMark;
    private GameObject _switchBtn;
    /// <summary>
    /// After AddReference this always holds the inverse of DisableAutoAttackInManualMode. For
    /// example, a flag of true seeds true, the initial _SetSwitchBtn flips it to false, a click
    /// flips it to true again, and the flag is then written as false.
    /// </summary>
    private bool _switchState;

    public override void Show()
    {
        base.Show();
        cWndManager.Instance.OpenScaleWnd(gameObject);
        UICommon.SetLabFormate(gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _okBtn = transform.Find("OkBtn").gameObject;
        _cancelBtn = transform.Find("CancelBtn").gameObject;
        _testBtn = transform.Find("TestBtn").gameObject;
        _backBtn = transform.Find("BackBtn").gameObject;
        // The pass button exists only when battle skipping is enabled in GameStart.
        _testBtn.SetActive(GameStart.EnablePassBattle);

        _switchBtn = transform.Find("Content/SwitchBtn").gameObject;
        _switchMark = _switchBtn.transform.Find("CheckMark").gameObject;
        _switchBg = _switchBtn.transform.Find("Background").GetComponent<UISprite>();
        _switchLab = _switchBtn.transform.Find("Label").GetComponent<UILabel>();
        // _SetSwitchBtn flips the state it reads, so it is seeded with the current flag and called
        // once with zero duration to settle the visuals.
        _switchState = AIDecisionManager.DisableAutoAttackInManualMode;
        _SetSwitchBtn(0);
        transform.Find("Content/Label").GetComponent<UILabel>().text = _GetTextName(697);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_okBtn).onClick = _OkBtnOnClick;
        UIEventListener.Get(_cancelBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(_testBtn).onClick = _TestBtnOnClick;
        UIEventListener.Get(_backBtn).onClick = _CloseBtnOnClick;
        // Tapping the dimmed cover outside the dialog counts as a cancel.
        UIEventListener.Get(transform.Find("Cover/Background").gameObject).onClick = _CloseBtnOnClick;
        UIEventListener.Get(_switchBtn).onClick = _SwitchBtnOnClick;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        if (OnClose != null)
        {
            OnClose();
        }
    }

    private void _OkBtnOnClick(GameObject go)
    {
        if (GameStart.EnableNewUserGuide)
        {
            UIDataMgr.Ins.Guide.CloseGuideByInBattle();
        }
        // These task flags are reset on every OK click, even when OnOk is null and the window
        // stays open.
        UIDataMgr.Ins.Task.StartCheck = false;
        UIDataMgr.Ins.Task.TaskComplete = false;
        if (OnOk != null)
        {
            // The window is destroyed before OnOk runs, so the callback must not rely on this
            // component still being open.
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, true);
            OnOk();
        }
    }

    private void _TestBtnOnClick(GameObject go)
    {
        // Unlike OK, the callback runs while the window still exists and is destroyed only
        // afterwards, so OnPass may still use this component.
        if (OnPass != null)
        {
            OnPass();
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, true);
        }
    }

    public void SetText(string text)
    {
    }

    #region 刷怪开关
    void _SwitchBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _SetSwitchBtn(0.3f);
        // _SetSwitchBtn has already flipped _switchState, so the stored flag becomes the inverse
        // of the new state.
        AIDecisionManager.DisableAutoAttackInManualMode = !_switchState;
    }

    void _SetSwitchBtn(float duration)
    {
        // Toggles _switchState and animates the mark; duration 0 snaps without animation.
        TweenPosition tw = _switchMark.GetComponent<TweenPosition>();
        tw.duration = duration;
        // A true state turns false, plays the mark tween forward and moves the label to x 20. A
        // false state turns true, plays the tween in reverse and moves the label to x −20.
        if (_switchState)
        {
            _switchState = false;
            _switchBg.spriteName = "WeiSuoPing";
            _switchLab.text = _GetTextName(77240);
            _switchLab.transform.localPosition = new Vector3(20, -2, 0);
            tw.PlayForward();
            return;
        }
        _switchState = true;
        _switchBg.spriteName = "SuoPing";
        _switchLab.text = _GetTextName(77241);
        _switchLab.transform.localPosition = new Vector3(-20, -2, 0);
        tw.PlayReverse();
        return;
    }
    #endregion
}
