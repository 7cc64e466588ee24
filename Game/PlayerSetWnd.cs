/*
 * Window controller for the player settings screen, whose AddReference fetches or adds the
 * PlayerSetCompont on the root's "Anchors" child.
 */
using UnityEngine;


public class PlayerSetWnd : ViewController
{
    PlayerSetCompont _comp;
    public PlayerSetCompont Comp { get { return _comp; } }
    public PlayerSetWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }
    public override void Open()
    {
        base.Open();
    }
    public override void AddReference()
    {
       
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<PlayerSetCompont>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<PlayerSetCompont>();
        }
        // Registering the component as a sub-panel ties it to this window.
        AddSubPanel(_comp);
    }
}
