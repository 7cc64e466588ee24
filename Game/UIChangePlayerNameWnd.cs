/*
 * Window controller for the rename dialog. AddReference takes the UIChangePlayerNameCpt on the
 * Anchors child, adding one if none is there, and registers it as a sub panel. SetName forwards a
 * name to it and does nothing before AddReference has run.
 */
using UnityEngine;

/*改名*/

public class UIChangePlayerNameWnd : ViewController
{
    private UIChangePlayerNameCpt _comp;
    public UIChangePlayerNameCpt Comp
    {
        get { return _comp; }
    }

    public UIChangePlayerNameWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChangePlayerNameCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChangePlayerNameCpt>();
        }
        this.AddSubPanel(_comp);
    }

    public void SetName(string name)
    {
        if (_comp==null)
        {
            return;
        }
        _comp.SetName(name);
    }
  
}
