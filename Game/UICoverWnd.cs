/*
 * Window controller for the screen cover. AddReference finds the UICoverComponent under "Anchors",
 * attaching one if it is absent, and registers it as a sub-panel. Its fade, black and clean calls
 * forward to that component and do nothing before it exists.
 */
using UnityEngine;
using WndModuleDefine;

public class UICoverWnd : ViewController
{
    private UICoverComponent _coverComp;

    public UICoverWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// Gives callers the cover component directly, for calls the window does not forward, such as
    /// ShowLabel.
    /// </summary>
    public UICoverComponent HudComp
    {
        get { return _coverComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        //找到集成组件
        _coverComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICoverComponent>();
        if (_coverComp == null)
        {
            _coverComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICoverComponent>();
        }
        AddSubPanel(_coverComp);
    }

    public void StartFlowIn(float time, float delayTime = 0f)
    {
        if (_coverComp != null)
        {
            _coverComp.FlowInStart(time, delayTime);
        }
    }

    public void StartFlowOut(float time, float delayTime = 0f)
    {
        if (_coverComp != null)
        {
            _coverComp.FlowOutStart(time, delayTime);
        }
    }

    public void Black()
    {
        if (_coverComp != null)
        {
            _coverComp.Black();
        }
    }

    public void Clean()
    {
        if (_coverComp != null)
        {
            _coverComp.Clean();
        }
    }
}
