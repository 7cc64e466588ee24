/*
 * Window wrapper whose AddReference finds the UIDigTreasureInfoComponent on the Anchors child,
 * adds one when absent and registers it as a sub panel; Comp stays null until then.
 */
using UnityEngine;
using WndModuleDefine;

public class UIDigTreasureInfoWnd : ViewController
{
    private UIDigTreasureInfoComponent _comp;
    public UIDigTreasureInfoComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public UIDigTreasureInfoWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDigTreasureInfoComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDigTreasureInfoComponent>();
        AddSubPanel(_comp);
    }

}
