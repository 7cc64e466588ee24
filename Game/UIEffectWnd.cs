/*
 * Window wrapper for effect playback. AddReference finds or adds the UIEffectComponent on the
 * Anchors child and registers it as a sub panel, and PlayEffect forwards to it.
 */
using UnityEngine;
using WndModuleDefine;

/// <summary>
/// 播放特效界面
/// </summary>
public class UIEffectWnd : ViewController
{
    private UIEffectComponent _hudComp;
    public UIEffectComponent HudComp
    {
        get
        {
            return _hudComp;
        }
    }

    public UIEffectWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEffectComponent>();
        if (_hudComp == null)
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEffectComponent>();
        AddSubPanel(_hudComp);
    }

    /// <summary>
    /// 播放特效,delayTime表示多少秒后开始播放，lastTime表示播放几秒后结束
    /// </summary>
    /// <param name="effectName"></param>
    /// <param name="delayTime"></param>
    /// <param name="lastTime"></param>
    public void PlayEffect(string effectName, float delayTime, float lastTime)
    {
        // Calls made before AddReference has created the component are dropped.
        if (_hudComp != null)
            _hudComp.PlayEffect(effectName, delayTime, lastTime);
    }

    public void StartFlowOut(float time)
    {
        if (_hudComp != null)
        {
        }
    }
 }
