/*
 * Hosts the mail view: AddReference takes the UINewMailComponent on the "Anchors" child, adding
 * one if none exists, and registers it as a sub panel so the base window drives its life cycle.
 */
using UnityEngine;

public class UINewMailWnd : ViewController
{
    private UINewMailComponent _comp;

    public UINewMailWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UINewMailComponent Comp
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UINewMailComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UINewMailComponent>();
        }
        AddSubPanel(_comp);
    }


}
