/*
 * Window controller for the compact chat. AddReference takes the MainUIChatComp at
 * "AnchorBottomLeft/ChatContainer" and registers it as a sub-panel.
 */
using UnityEngine;
using WndModuleDefine;


public class UISmallChatWnd : ViewController
{
    private MainUIChatComp _comp;

    public UISmallChatWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public MainUIChatComp Comp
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
        _comp = WndRootGameobject.transform.Find("AnchorBottomLeft/ChatContainer").GetComponent<MainUIChatComp>();
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Visibility is forwarded only once the component has been found; before AddReference these
    /// calls do nothing.
    /// </summary>
    public void ShowSelf()
    {
        if (_comp != null)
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
