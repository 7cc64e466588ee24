/*
 * A controller for the second-day reward window. After base setup, it takes the
 * UICiDengJiangLiComp on the root's "Anchors" child, adding one if absent, and registers it as a
 * sub panel exposed through Comp.
 */
using UnityEngine;
public class UICiDengJiangLiController : ViewController
{
    private UICiDengJiangLiComp _Comp;
    public UICiDengJiangLiController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UICiDengJiangLiComp Comp
    {
        get { return _Comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();

        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICiDengJiangLiComp>();
        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICiDengJiangLiComp>();
        }
        AddSubPanel(_Comp);
    }
}
