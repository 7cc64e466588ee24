/*
 * Controls the guide window and exposes its GuideComp. AddReference takes the GuideComp on the
 * root's Anchors child, adds one if none exists, and registers it as a sub-panel. Until then the
 * GuideComp property is null.
 */
using UnityEngine;

/// <summary>
///   新手引导背景确认面板
/// 
/// 对应需要维护的面板
/// "Guide/WND_Guide"
///  对应组件 GuideComp
/// </summary>
public class GuideController : ViewController
{
    private GuideComp _GuideComp;


    public GuideComp GuideComp
    {
        get { return _GuideComp; }
    }

    public GuideController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _GuideComp = WndRootGameobject.transform.Find("Anchors").GetComponent<GuideComp>();
        if (_GuideComp == null)
        {
            _GuideComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<GuideComp>();
        }

        AddSubPanel(_GuideComp);
    }

}
