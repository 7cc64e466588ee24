/*
 * Window controller for the hero display. AddReference takes the UIHeroShowComponent on the
 * Anchors child, adding one if absent, and registers it as a sub panel; Comp exposes it so callers
 * can pass hero data.
 */
using UnityEngine;
using HayUtil;

public class UIHeroShowWnd : ViewController
{
    private UIHeroShowComponent _comp;

    public UIHeroShowWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    public UIHeroShowComponent Comp { get { return _comp; } }
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroShowComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroShowComponent>();
        }

        AddSubPanel(_comp);
    }
}
