/*
 * Controller for the task window: after base setup it finds the "Anchors" child of the window
 * root, takes its UITaskComp or adds one if it is absent, and registers it as a sub-panel that
 * Comp exposes.
 */
using UnityEngine;

public class UITaskController : ViewController
{
    private UITaskComp _Comp;

    public UITaskController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName)
    {

    }
    
    public UITaskComp Comp
    {
        get { return this._Comp; }
    }

    public override void Open()
    {
        base.Open();
    }


    public override void AddReference()
    {
        base.AddReference();

        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITaskComp>();

        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITaskComp>();
        }
        AddSubPanel(_Comp);
    }
}
