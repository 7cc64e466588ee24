/*
 * Window controller for the lucky wheel. AddReference attaches or reuses a UILuckyWheelCpt on the
 * Anchors child and registers it as a sub panel; the other overrides only call the base class.
 */
using UnityEngine;

public class UILuckyWheelWnd : ViewController
{
    private UILuckyWheelCpt _comp;

    public UILuckyWheelWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { 
         
    }

    public UILuckyWheelCpt Comp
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILuckyWheelCpt>();
        if (_comp == null)
            _comp = (WndRootGameobject.transform.Find("Anchors")).gameObject.AddComponent<UILuckyWheelCpt>(); 
        AddSubPanel(_comp); 
    }

    /// <summary>
    /// Requires AddReference to have run, since _comp is null before then.
    /// </summary>
    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
