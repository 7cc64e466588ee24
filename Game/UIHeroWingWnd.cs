/*
 * Opens the hero wing window for the current hero: AddReference looks up the hero's HeroStruct
 * into the static mHeroStruct that UIHeroWingComp reads for prefab, scale and wing data, then
 * finds or adds UIHeroWingComp under Anchors, registers it as a sub-panel and reports the open
 * state. Close releases the three sub-panels and reports closed; Destroy frees atlases held as
 * static fields of HeroWingBaseComp.
 */
using UnityEngine;
using WndModuleDefine;
using HayUtil;



public class UIHeroWingWnd : ViewController
{
    public static HeroStruct mHeroStruct = null;
	public UIDelegate.Dele<bool> OnWingWndOpenState;
    private UIHeroWingComp _comp;

    public UIHeroWingWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    ///  描述	激活、升星、升级窗口的加载方法
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        // With no current hero, the static mHeroStruct keeps whatever value it held before.
        if (UIDataMgr.Ins.HeroDataMgr.CurHeroInfo != null)
        {
            mHeroStruct = ViSealedDB<HeroStruct>.GetData(UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.PlayerProperty.TemplateId);
            
            // A missing template stops setup before the sub-panel is added and before
            // OnWingWndOpenState is raised.
            if (mHeroStruct == null)
            {
                HayUtil.Debug.LogError("UIHeroWingComp,RefreshHeroInfoViewByStarLevel,TemplateId:" +  UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.PlayerProperty.TemplateId);
                return;
            }
        }

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroWingComp>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroWingComp>();
        }

        AddSubPanel(_comp);
		if (OnWingWndOpenState != null) 
		{
			OnWingWndOpenState(true);
		}
    }

    public override void Close()
    {
        base.Close();
        if (_comp != null)
        {
            if (_comp.ActiveComp != null)
            {
                _comp.ActiveComp.Release();
            }

            if (_comp.UpStarComp != null)
            {
                _comp.UpStarComp.Release();
            }

            if (_comp.UpLevelComp != null)
            {
                _comp.UpLevelComp.Release();
            }
        }
		if (OnWingWndOpenState != null) 
		{
			OnWingWndOpenState(false);
		}
    }

    public override void Destroy()
    {
        base.Destroy();
        // These atlases are static, so they are destroyed here and set to null so that later null
        // checks see them as gone.
        if (HeroWingBaseComp.greyAtlas != null)
        {
            UnityEngine.Object.Destroy(HeroWingBaseComp.greyAtlas.gameObject);
            HeroWingBaseComp.greyAtlas = null;
        }
        if (HeroWingBaseComp.normalAtlas != null)
        {
            UnityEngine.Object.Destroy(HeroWingBaseComp.normalAtlas.gameObject);
            HeroWingBaseComp.normalAtlas = null;
        }
        if (HeroWingBaseComp.greyAtlasCommon != null)
        {
            UnityEngine.Object.Destroy(HeroWingBaseComp.greyAtlasCommon.gameObject);
            HeroWingBaseComp.greyAtlasCommon = null;
        }
    }
}
