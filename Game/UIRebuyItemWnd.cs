/*
 * Window controller for the rebuy panel. AddReference takes the UIRebuyItemCpt on the Anchors
 * child of the window root, adding one if none exists. It registers that component as a sub panel
 * and exposes it through Comp.
 */
using UnityEngine;

//重购界面
public class UIRebuyItemWnd : ViewController
{
    UIRebuyItemCpt _comp;

    public UIRebuyItemCpt Comp
    {
        get
        {
            return _comp;
        }
    }


    public UIRebuyItemWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {

        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIRebuyItemCpt>();
        if (_comp == null)
        {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRebuyItemCpt>();
        }

        AddSubPanel(_comp);
    }
}
