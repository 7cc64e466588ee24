/*
 * Window controller for the full chat panel. AddReference takes the UIChatMainComp on
 * "Anchor-BottomLeft" and registers it as a sub-panel.
 */
using UnityEngine;
using WndModuleDefine;

public class UIChatMainWnd : ViewController
{
    private UIChatMainComp _comp;

    public UIChatMainWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIChatMainComp Comp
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

    public override void Close()
    {
        base.Close();
    }
    public override void AddReference()
    {
        //找到集成组件
        _comp = WndRootGameobject.transform.Find("Anchor-BottomLeft").GetComponent<UIChatMainComp>();
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Visibility calls are forwarded only once the component has been found, so they do nothing
    /// before AddReference.
    /// </summary>
    public void ShowSelf()
    {
        if(_comp != null)
        {
            _comp.ShowSelf();
        }
    }

    public void HideSelf()
    {
        if (_comp != null)
        {
            _comp.HideSelf();
        }
    }
}
