/*
 * Window controller for the hero base-stat panel: AddReference finds the HeroBasicInfoComponent on
 * the Anchors child, adds one if the prefab lacks it, and registers it as a sub-panel; Comp hands
 * it to callers.
 */
using WndModuleDefine;
using UnityEngine;

public class HeroBasicInfoWnd : ViewController
{

    private HeroBasicInfoComponent _comp;

    public HeroBasicInfoWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public HeroBasicInfoComponent Comp
    {
        get{
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<HeroBasicInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<HeroBasicInfoComponent>();
        }
        AddSubPanel(_comp);
    }
}
