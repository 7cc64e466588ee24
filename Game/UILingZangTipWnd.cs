/*
 * Window controller for the treasure tip: AddReference finds the UILingZangTipCpt on the Anchors
 * child, adds one if absent, and registers it as a sub-panel.
 */
using UnityEngine;
using HayUtil;

public class UILingZangTipWnd : ViewController
{
    private UILingZangTipCpt _comp;
    public UILingZangTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public UILingZangTipCpt Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILingZangTipCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILingZangTipCpt>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Toggles only the component's object, not the window root.
    /// </summary>
    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
