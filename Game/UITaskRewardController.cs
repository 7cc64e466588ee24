/*
 * Controller for the task reward window: after base setup it finds the "Anchors" child of the
 * window root, takes its UITaskRewardComp or adds one if it is absent, and registers it as a
 * sub-panel that Comp exposes.
 */
using UnityEngine;

public class UITaskRewardController : ViewController
{

    private UITaskRewardComp _Comp;

    public UITaskRewardController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
        
    }
    public UITaskRewardComp Comp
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

        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITaskRewardComp>();

        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITaskRewardComp>();
        }
        AddSubPanel(_Comp);
    }
}
