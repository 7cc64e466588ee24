/*
 * Window controller for the battle statistics view. AddReference finds or adds the
 * UIShowBattleResultDataComponent on the root's "Anchors" child and registers it as a sub-panel.
 * Comp exposes that component, for example so SetData can be called on it.
 */
using UnityEngine;

public class UIShowBattleResultDataWnd : ViewController
{
    private UIShowBattleResultDataComponent _comp;

    public UIShowBattleResultDataWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIShowBattleResultDataComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // An existing component on the prefab is reused; otherwise one is added.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIShowBattleResultDataComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIShowBattleResultDataComponent>();
        }
        AddSubPanel(_comp);
    }
}
