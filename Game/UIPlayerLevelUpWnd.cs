/*
 * Window wrapper that finds or adds the UIPlayerLevelUpComponent on its Anchors child, registers
 * it as a sub-panel and forwards show, hide and state queries to it.
 */
using UnityEngine;

public class UIPlayerLevelUpWnd : ViewController
{
    public UIPlayerLevelUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    private UIPlayerLevelUpComponent _comp;

    public UIPlayerLevelUpComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // A component already on the prefab's Anchors object is reused, and one is added only when
        // none exists.
        _comp =
            WndRootGameobject.transform.Find("Anchors").GetComponent<UIPlayerLevelUpComponent>();

        if (_comp == null)
        {
            _comp =
                WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPlayerLevelUpComponent>();
        }

        AddSubPanel(_comp);
    }


    public void ShowWnd()
    {
        if (_comp != null)
        {
            _comp.ShowWnd();
        }
    }

    public void HideWnd()
    {
        if (_comp != null)
        {
            _comp.HideWnd();
        }
    }

    public bool IsShowEnable()
    {
        return _comp.IsShowEnable();
    }

    /// <summary>
    /// Visible means the AnchorCenter child is active, which ShowWnd sets and HideWnd clears.
    /// </summary>
    public bool IsEnable()
    {
        return Comp.transform.Find("AnchorCenter").gameObject.activeSelf;
    }
}
