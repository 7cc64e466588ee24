/*
 * Sets up the sky monster result window. When references are added, it finds the root's "Anchors"
 * child, reuses or attaches a UISkyMonsterResultCpt there, and registers it as a sub-panel exposed
 * through Comp.
 */
using UnityEngine;

public class UISkyMonsterResultWnd : ViewController
{
    private UISkyMonsterResultCpt _comp;

    public UISkyMonsterResultWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UISkyMonsterResultCpt Comp
    {
        get { return _comp; }
    }

    #region ViewController

    public override void Open()
    {

        base.Open();
    }

    #endregion

    //那些是界面的子界面
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyMonsterResultCpt>();
        // GetComponent yields null when "Anchors" lacks the component, so one is added instead.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkyMonsterResultCpt>();
        }
        AddSubPanel(_comp);
    }
}
