/*
 * Window controller for the inscription detail panel. AddReference takes the UISelfPlateComponent
 * on the Anchors child of the window root, adding one if none exists. It registers that component
 * as a sub panel so callers can reach SetPlateData through Comp.
 */
using UnityEngine;

//自定义铭牌属性界面
public class UISelfPlateWnd : ViewController
{
    UISelfPlateComponent _comp;

    public UISelfPlateComponent Comp
    {
        get
        {
            return _comp;
        }
    }


    public UISelfPlateWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UISelfPlateComponent>();
        if (_comp == null)
        {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISelfPlateComponent>();
        }

        AddSubPanel(_comp);
    }
}
