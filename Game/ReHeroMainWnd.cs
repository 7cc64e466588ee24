/*
 * Hosts the hero main window's ReHeroMainCpt component, which is found or attached under the
 * root's "Anchors" child and registered as a sub-panel. Closing this window also destroys the
 * resident hero wing window when that window is open.
 */
using UnityEngine;

public class ReHeroMainWnd : ViewController
{
    private ReHeroMainCpt _comp;

    public ReHeroMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public ReHeroMainCpt Comp => _comp;

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
        if (AllWndInstance.Instance.HeroWingWnd.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroWing, true);
        }

    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ReHeroMainCpt>();
        if (_comp == null)
        {
            // Attaching the component when the prefab lacks it gives Comp and AddSubPanel a
            // non-null component.
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ReHeroMainCpt>();
        }
        AddSubPanel(_comp);
    }
}
