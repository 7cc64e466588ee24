/*
 * Window controller that binds a UIFriendComponent to the prefab's "Anchors" child and registers
 * it as a sub-panel, exposing it through Comp.
 */
using UnityEngine;

public class UIFriendWnd : ViewController
{
    private UIFriendComponent _comp;
    public UIFriendWnd(
            WndModuleDefine.WNDMODULE model,
            string wndName,
            string prefabName)
          : base(model, wndName, prefabName)
    {
    }

    public UIFriendComponent Comp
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

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFriendComponent>();

        // When the prefab lacks the component, one is added at runtime, so Comp is set once
        // AddReference has run.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFriendComponent>();
        }

        AddSubPanel(_comp);
    }
}
