/*
 * Window controller for the hero awakening popup. AddReference finds or adds the
 * UIHeroWakeUpComponent on the Anchors child and registers it as a sub panel; Comp exposes it for
 * SetData calls.
 */
using UnityEngine;
using HayUtil;

public class UIHeroWakeUpWnd : ViewController
{
    private UIHeroWakeUpComponent _comp;

    public UIHeroWakeUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    public UIHeroWakeUpComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroWakeUpComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroWakeUpComponent>();
        }

        AddSubPanel(_comp);
    }
}
