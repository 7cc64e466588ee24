/*
 * Hosts the monster hunt view: AddReference finds the UIMonsterHuntComponent on the "Anchors"
 * child, adds one there if none exists, and registers it as this window's sub panel, which Comp
 * then exposes.
 */
using UnityEngine;

public class UIMonsterHuntWnd : ViewController
{
    private UIMonsterHuntComponent _comp;

    public UIMonsterHuntWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UIMonsterHuntComponent Comp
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMonsterHuntComponent>();
        if(_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMonsterHuntComponent>();
        }

        AddSubPanel(_comp);
    }
}
