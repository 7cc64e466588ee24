/*
 * Controller for the treasure window: AddReference finds or attaches the ReLingZangCpt on the
 * "Anchors" child and registers it as a sub-panel. The tabs reach this window's controller through
 * Comp. Open, Back and Close only defer to the base class.
 */
using UnityEngine;

public class ReLingZangWnd : ViewController
{
    private ReLingZangCpt _comp;

    public ReLingZangWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) 
    { 
    }

    /// <summary>
    /// This stays null until AddReference has run.
    /// </summary>
    public ReLingZangCpt Comp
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

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// The component lives on the "Anchors" child and is added at runtime if the prefab lacks it.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ReLingZangCpt>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ReLingZangCpt>();
        }
        AddSubPanel(_comp);
    }
    public void SetActive(bool bActive)
    {
        // This toggles the whole "Anchors" object, so both tabs hide or show together.
        _comp.gameObject.SetActive(bActive);
    }
    
}
