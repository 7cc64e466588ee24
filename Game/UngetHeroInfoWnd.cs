/*
 * Hosts the hero detail panel; on AddReference it finds the panel component on the window root's
 * "Anchors" child, adds one if it is missing, and registers it as a sub-panel.
 */
using UnityEngine;

public class UngetHeroInfoWnd : ViewController
{
    private UngetHeroInfoCpt _comp;
    public UngetHeroInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }
    /// <summary>
    /// Returns null until AddReference has run.
    /// </summary>
    public UngetHeroInfoCpt Comp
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
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UngetHeroInfoCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UngetHeroInfoCpt>();
        }
        AddSubPanel(_comp);
    }
}
