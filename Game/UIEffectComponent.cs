/*
 * Plays a named child effect after a delay, keeps it visible for a set time, then hides it and
 * destroys its resident window. Two iTween value tweens from 0 to 1 serve only as timers. The
 * first lasts the delay and ends by activating the effect; the second lasts _lastTime and ends by
 * deactivating it and closing. For example, PlayEffect("Fx", 0.5f, 2f) shows Fx at 0.5 seconds and
 * closes the window at 2.5 seconds.
 */
using UnityEngine;

/// <summary>
/// 播放特效组件
/// </summary>
public class UIEffectComponent : BaseSubPanelComp
{
    GameObject _effectObj;
    UISprite _BGSprite;

    float _delayTime = 1f;
    float _lastTime = 1f;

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

        _BGSprite = transform.Find("Background").GetComponent<UISprite>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_BGSprite.gameObject).onClick = _BGOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    public void PlayEffect(string effectName, float delayTime, float lastTime)
    {
        // _lastTime is set before the child lookup, so an unknown effect name returns silently but
        // still changes the stored duration.
        _lastTime = lastTime;
        Transform tf = transform.Find(effectName);
        if (tf == null)
            return;

        _effectObj = tf.gameObject;
        _DelayTimeStart(delayTime, lastTime);
    }

    private void _BGOnClick(GameObject go)
    {
    }

    #region 动画，还是用iTween方便

    void _DelayTimeStart(float delayTime, float lastTime)
    {
        if (delayTime <= 0)
            _delayTime = 1;
        // A non-positive lastTime is replaced with 1, so the effect then stays visible for one
        // second.
        if (lastTime <= 0)
            _lastTime = 1;


        // The tween runs on this object in scaled time, and its update and completion callbacks
        // are found by method name, so renaming _DelayTimeProcess or _DelayTimeEnd disconnects
        // them.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f,
                                  "to", 1f,
                                  "time", delayTime,
                                  "easetype", iTween.EaseType.easeInCirc,
                                  "onupdatetarget", gameObject,
                                  "onupdate", "_DelayTimeProcess",
                                  "oncompletetarget", gameObject,
                                  "oncomplete", "_DelayTimeEnd",
                                  "ignoretimescale", false));
    }

    void _DelayTimeProcess(float value)
    { }

    void _DelayTimeEnd()
    {
        _FlowInStart();

    }
    //开始出现
    void _FlowInStart()
    {
        NGUITools.SetActive(_effectObj, true);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f,
                                  "to", 1f,
                                  "time", _lastTime,
                                  "easetype", iTween.EaseType.easeInCirc,
                                  "onupdatetarget", gameObject,
                                  "onupdate", "_FlowInIning",
                                  "oncompletetarget", gameObject,
                                  "oncomplete", "_FlowInInEnd",
                                  "ignoretimescale", false));
    }
    //出现ing
    void _FlowInIning(float value)
    {

    }
    //出现End
    void _FlowInInEnd()
    {
        // Stops any tweens still running on this object before hiding the effect and destroying
        // the window.
        iTween.Stop(gameObject);
        NGUITools.SetActive(_effectObj, false);
        _CloseWnd();
    }

    #endregion
    void _CloseWnd()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT, true);
    }
}
