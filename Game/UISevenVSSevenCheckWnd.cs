/*
 * Controller for the SevenVSSeven check window. AddReference reuses or attaches a
 * UISevenVSSevenCheckComponent on the "Anchors" child and registers it as a sub-panel. Comp
 * exposes that component and stays null until AddReference has run.
 */
using UnityEngine;

public class UISevenVSSevenCheckWnd : ViewController
{
    UISevenVSSevenCheckComponent _comp = null;

    public UISevenVSSevenCheckWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UISevenVSSevenCheckComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISevenVSSevenCheckComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISevenVSSevenCheckComponent>();
        }

        AddSubPanel(_comp);
    }
}
