/*
 * Full-screen cover that fades the BG sprite in and out with iTween, and can play an intro of a
 * moving picture with three staggered labels. Each fade stops any iTween on this object and drives
 * the alpha through named update and complete callbacks, so a new fade replaces the running one.
 * The joystick is disabled while the screen is being covered and enabled again once it is cleared.
 */
using UnityEngine;

public class UICoverComponent : BaseSubPanelComp
{
    public UISprite BG;
    public UITexture pic;
    public UITexture t1;
    public UITexture t2;
    public UITexture t3;

    /// <summary>
    /// Passed to every tween started after IgnoreTimeScale sets it.
    /// </summary>
    private bool _ignoreTimeScale = false;

    private float _FlowTime = 1f;

    private float _width;
    private float _height;

    public UICoverComponent()
    {

    }

    public override void Show()
    {
        base.Show();
        _FlowInIning(0f);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The UI width comes from the camera aspect and the root's manual height. With 16:9 and
        // 720 the width is 1280, so the picture is 1290 by 1080 and sits at Y 360.
        _width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
        _height = cWndManager.mUIRootAgentRef.manualHeight;
        pic.SetDimensions((int)(_width + 10), (int)(_height * 1.5f));
        pic.transform.localPosition = new Vector3(0, _height / 2, 0);
        pic.gameObject.SetActive(false);
        t1.gameObject.SetActive(false);
        t2.gameObject.SetActive(false);
        t3.gameObject.SetActive(false);
        // The cover starts transparent; Show resets it the same way.
        _FlowInIning(0f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BG.gameObject).onClick = _BGOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void FlowOutStart(float flowTime, float delayTime = 0f)
    {
        _FlowOutStart(flowTime, delayTime);
    }

    public void FlowInStart(float time, float delayTime = 0f)
    {
        _SetJoyStickState(false);
        _FlowInStart(time, delayTime);
    }

    public void AbsolutelyFlowOut()
    {
        _SetJoyStickState(true);
        // Stops any running fade first, so its callbacks cannot change the state set here.
        iTween.Stop(gameObject);
        _FlowOuting(1f);
    }

    public void AbsolutelyFlowIn()
    {
        _SetJoyStickState(false);
        iTween.Stop(gameObject);
        _FlowInIning(1f);
    }

    public void Black()
    {
        // Black and Clean set the BG alpha at once and leave the picture and labels as they are.
        _SetJoyStickState(false);
        iTween.Stop(gameObject);
        BG.alpha = 1f;
    }

    public void Clean()
    {
        _SetJoyStickState(true);
        iTween.Stop(gameObject);
        BG.alpha = 0f;
    }

    private void _SetJoyStickState(bool state)
    {
        if (state)
        {
            JoystickSystem.Enable();
            JoystickSystem.Show();
        }
        else
        {
            JoystickSystem.Disable();
            JoystickSystem.Hide();
        }
    }

    private void _BGOnClick(GameObject go)
    {
        
    }

    private void _FlowInStart(float flowTime, float delayTime)
    {
        iTween.Stop(gameObject);
        // A zero or negative duration becomes one second.
        if (flowTime <= 0f)
        {
            flowTime = 1f;
        }
        _FlowTime = flowTime;

        // iTween calls _FlowInIning with values from 0 to 1, then _FlowInInEnd, which pins the
        // alpha at exactly 1.
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", 0f, 
                                               "to", 1f, 
                                               "delay",delayTime,
                                               "time",flowTime, 
                                               "easetype",iTween.EaseType.linear,
                                               "onupdatetarget", gameObject,
                                               "onupdate","_FlowInIning",
                                               "oncompletetarget", gameObject,
                                               "oncomplete", "_FlowInInEnd",
                                               "ignoretimescale",_ignoreTimeScale}));
    }

    private void _FlowInIning(float value)
    {
        BG.alpha = value;
    }

    private void _FlowInInEnd()
    {
        _FlowInIning(1f);
    }

    private void _FlowOutStart(float flowTime, float delayTime)
    {
        iTween.Stop(gameObject);
        if (flowTime <= 0f)
        {
            flowTime = 1f;
        }
        _FlowTime = flowTime;
        // Runs the same 0-to-1 value; _FlowOuting inverts it, so the BG, picture and labels fade
        // together from opaque to clear.
        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", 0f, 
                                               "to", 1f, 
                                               "delay",delayTime,
                                               "time",flowTime, 
                                               "easetype",iTween.EaseType.linear,
                                               "onupdatetarget", gameObject,
                                               "onupdate","_FlowOuting",
                                               "oncompletetarget", gameObject,
                                               "oncomplete", "_FlowOutIngEnd",
                                               "ignoretimescale",_ignoreTimeScale}));
    }

    private void _FlowOuting(float value)
    {
        BG.alpha = 1f - value;

        pic.alpha = 1f - value;
        t1.alpha = 1f - value;
        t2.alpha = 1f - value;
        t3.alpha = 1f - value;
    }

    private void _FlowOutIngEnd()
    {
        // At the end the joystick comes back, and the picture and labels are deactivated, ready
        // for the next ShowLabel.
        _SetJoyStickState(true);
        _FlowOuting(1f);
        pic.gameObject.SetActive(false);
        t1.gameObject.SetActive(false);
        t2.gameObject.SetActive(false);
        t3.gameObject.SetActive(false);
    }

    public void ShowLabel(float fadeInTime, float fadeInDelayTime, float backMoveDelay, float backMoveDuration, float showLabelDelay, float showLabelDuration, float showLabelInterval)
    {
        pic.gameObject.SetActive(true);
        pic.alpha = 0;
        pic.transform.localPosition = new Vector3(0, _height / 2, 0);
        // MoveTo takes a world position, so the local target is converted through the parent. The
        // target is raised by the picture height minus the screen height, which is 360 with the
        // numbers above.
        iTween.MoveTo(pic.gameObject, iTween.Hash("position", pic.transform.parent.TransformPoint(pic.transform.localPosition + new Vector3(0, pic.height - _height, 0)), "time", backMoveDuration, "easetype", iTween.EaseType.linear));
       
        // Because this stops all iTweens on this object, a BG fade still running is cut off; the
        // picture's move runs on its own object and continues.
        _PicFlowInStart(fadeInTime, fadeInDelayTime);

        AutoTweenAlpha tween = t1.GetComponent<AutoTweenAlpha>();
        tween.delay = showLabelDelay;
        tween.duration = showLabelDuration;
        tween = t2.GetComponent<AutoTweenAlpha>();
        // The labels start one interval apart: with a delay of 1 and an interval of 0.5, they
        // begin at 1, 1.5 and 2.
        tween.delay = showLabelDelay + showLabelInterval;
        tween.duration = showLabelDuration;
        tween = t3.GetComponent<AutoTweenAlpha>();
        tween.delay = showLabelDelay + showLabelInterval + showLabelInterval;
        tween.duration = showLabelDuration;
        // The tween settings are written before the labels are activated.
        t1.gameObject.SetActive(true);
        t2.gameObject.SetActive(true);
        t3.gameObject.SetActive(true);
    }

    private void _PicFlowInStart(float flowTime, float delayTime)
    {
        iTween.Stop(gameObject);
        if (flowTime <= 0f)
        {
            flowTime = 1f;
        }

        iTween.ValueTo(gameObject, iTween.Hash(new object[] { "from", 0f, 
                                               "to", 1f, 
                                               "delay",delayTime,
                                               "time",flowTime, 
                                               "easetype",iTween.EaseType.linear,
                                               "onupdatetarget", gameObject,
                                               "onupdate","_PicFlowInIning",
                                               "oncompletetarget", gameObject,
                                               "oncomplete", "_PicFlowInInEnd",
                                               "ignoretimescale",_ignoreTimeScale}));
    }

    private void _PicFlowInIning(float value)
    {
        pic.alpha = value;
    }

    private void _PicFlowInInEnd()
    {
        _PicFlowInIning(1f);
    }

    public bool Cover
    {
        get
        {
            // True whenever the BG is not fully clear, including part way through a fade.
            return BG.alpha != 0 ? true : false;
        }
    }

    public bool IgnoreTimeScale
    {
        set
        {
            _ignoreTimeScale = value;
        }
    }
}
