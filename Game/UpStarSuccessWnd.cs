/*
 * A window controller for the star-up result. AddReference finds the UpStarSuccessCpt on the
 * root's "Anchors" child, adds one if it is missing, and registers it as a sub-panel. Comp exposes
 * that component, and SetActive toggles its GameObject.
 */
using UnityEngine;

public class UpStarSuccessWnd : ViewController
{
    private UpStarSuccessCpt _comp;

    public UpStarSuccessWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
    {
    }

    public UpStarSuccessCpt Comp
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

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UpStarSuccessCpt>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UpStarSuccessCpt>();
        AddSubPanel(_comp);
    }

    /// <summary>
    /// _comp stays null until AddReference has run, so calling this earlier throws.
    /// </summary>
    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
