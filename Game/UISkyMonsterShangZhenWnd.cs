/*
 * Window controller that finds the comp under "Anchors", registers it as a sub-panel, and forwards
 * member refreshes and auto-ready calls, skipping them until AddReference has run.
 */
using UnityEngine;

public class UISkyMonsterShangZhenWnd : ViewController
{
    private UISkyMonsterShangZhenComp mComp;

    public UISkyMonsterShangZhenWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        mComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyMonsterShangZhenComp>();
        AddSubPanel(mComp);
    }

    public void RefreshByMember(int index)
    {
        if (mComp != null)
        {
            mComp.RefreshPlayerViewByIndex(index);
        }
    }

    public void AutoSetHero()
    {
        if (mComp != null)
        {
            mComp.AutoSetHero();
        }
    }

    public UISkyMonsterShangZhenComp Comp
    {
        get
        {
            return mComp;
        }
    }
}
