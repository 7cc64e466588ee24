/*
 * Window controller for a single mail; it binds a UIMailDataComponent on the Anchors child and
 * forwards mail data to it.
 */
using UnityEngine;

public class UIMailDataWnd : ViewController
{
    private UIMailDataComponent _comp;

    public UIMailDataWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { 
         
    }

    public UIMailDataComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }


    public override void AddReference()
    {
        // Reuses a component already on the prefab and adds one only when none is there.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMailDataComponent>();
        if (_comp == null)
            _comp = (WndRootGameobject.transform.Find("Anchors")).gameObject.AddComponent<UIMailDataComponent>(); 
        AddSubPanel(_comp); 
    }

    public void SetMailData(MailProperty mail)
    {
        // Calls made before AddReference are dropped, not queued.
        if (_comp != null)
        {
            _comp.SetMailData(mail);
        }
    }
}
