/*
 * Binds the window to the ReHeroListCpt on the prefab's Anchors child and passes a parameter into
 * it. AddReference must run before Comp, SetParam or ResetParam are used, because _comp stays null
 * until then.
 */
using System;
using UnityEngine;

public class ReHeroListWnd : ViewController, iLockPostion
{
    private ReHeroListCpt _comp;
    public ReHeroListWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public ReHeroListCpt Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ReHeroListCpt>();
        // When the prefab lacks the component it is added at runtime, so Comp is non-null
        // afterwards.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ReHeroListCpt>();
        }
        AddSubPanel(_comp);
    }

    public void SetParam(object param)
    {
        // Convert.ToInt32 turns null into 0 and throws on a non-numeric string.
        Comp.NewGuideTempID1 = Convert.ToInt32(param);
    }

    public void ResetParam()
    {
        Comp.NewGuideTempID1 = -1;
    }
}
