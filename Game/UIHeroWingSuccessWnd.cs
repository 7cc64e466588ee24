/*
 * Drives the wing success window: AddReference finds the HeroWingUpSucessComp under Anchors, and
 * Refresh copies the page type, hero data, previous level or star and close callback into it
 * before redrawing; Refresh does nothing until that component is found.
 */
using UnityEngine;
using WndModuleDefine;


public class UIHeroWingSuccessWnd : ViewController
{
    private HeroWingUpSucessComp mComp;
    public UIHeroWingSuccessWnd(WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }
    public HeroWingUpSucessComp Comp
    {
        get { return mComp; }
    }
    public override void AddReference()
    {
        base.AddReference();
        mComp = WndRootGameobject.transform.Find("Anchors").GetComponent<HeroWingUpSucessComp>();
    }

    public void Refresh(UIHeroWingComp.ePageType page_type, ReceiveDataHeroProperty receive, int last_level, UIDelegate.Dele callback = null)
    {
        if (mComp != null)
        {
            mComp.mPageType = page_type;
            mComp.mReceiveData = receive;
            mComp.mLastLevel = last_level;
            mComp.OnCloseCallback = callback;
            mComp.Refresh();
        }
    }
}
