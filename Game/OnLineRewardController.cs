/*
 * Window controller for the online reward window: it finds or creates the OnLineRewardComponent on
 * the window's Anchors child, registers it as a sub-panel, and stores a red-point flag.
 */
using UnityEngine;

/// <summary>
/// 在线奖励活动控制器
/// </summary>
public class OnLineRewardController : ViewController
{
    private OnLineRewardComponent _comp;
    private bool m_OnLineRedPoint;
    public OnLineRewardController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) { }

    public OnLineRewardComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // The Anchors child must exist. An existing component is reused and otherwise one is
        // added, so Comp is set once this method returns.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<OnLineRewardComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<OnLineRewardComponent>();
        }
        AddSubPanel(_comp);
    }

    public bool OnLineRedPoint
    {
        get
        {
            return m_OnLineRedPoint;
        }

        set
        {
            m_OnLineRedPoint = value;
        }
    }
}
