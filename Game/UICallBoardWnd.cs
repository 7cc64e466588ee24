/*
 * Controls the announcement board window. AddReference finds the UICallBoardCpt on the "Anchors"
 * child, adds one if it is missing, and registers it as a sub panel. Comp exposes that component,
 * and Open and Close only forward to the base class.
 */
using UnityEngine;

public class UICallBoardWnd : ViewController
{
    private UICallBoardCpt _comp;
    public UICallBoardCpt Comp { get { return _comp; } }

    public UICallBoardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
    : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }
    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICallBoardCpt>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICallBoardCpt>();

        AddSubPanel(_comp);
    }
}
