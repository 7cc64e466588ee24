/*
 * Shows three currency readouts on a sub panel: YuanBao on GoldWidget, Silver on SilverWidget and
 * Power on ActionWidget. AddReference looks up the three child widgets by name, so it must run
 * before AddEventListener, which would otherwise dereference null fields. AddEventListener reuses
 * the AssetComponent on each widget or adds one, then binds it to a money type and the main
 * window. RemoveEventListener detaches only the components this class added.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAssetComponent : BaseSubPanelComp
{
    private GameObject GoldWidget;
    private GameObject SilverWidget;
    private GameObject ActionWidget;
    /// <summary>
    /// Lists only the AssetComponents created here. Components already on a widget are bound but
    /// not listed, so RemoveEventListener does not touch them.
    /// </summary>
    private List<AssetComponent> assetComps = new List<AssetComponent>();

    public static UIAssetComponent Get(GameObject go)
    {
        // Returns the existing component on the object, or adds one, so repeated calls never stack
        // duplicates.
        UIAssetComponent component = go.transform.GetComponent<UIAssetComponent>();
        if (component == null)
        {
            component = go.AddComponent<UIAssetComponent>();
        }
        return component;
    }

    public override void AddReference()
    {
        base.AddReference();

        // If a child with this name is missing, Find returns null and the .gameObject access
        // throws.
        GoldWidget = this.transform.Find("GoldWidget").gameObject;
        SilverWidget = this.transform.Find("SilverWidget").gameObject;
        ActionWidget = this.transform.Find("ActionWidget").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        AssetComponent script = GoldWidget.GetComponent<AssetComponent>();
        // init runs only on a newly added component. A component that already exists gets only
        // SetData.
        if (script == null)
        {
            script = GoldWidget.AddComponent<AssetComponent>();
            script.init();
            assetComps.Add(script);
        }
        // SetData runs on every call, so calling AddEventListener again rebinds all three widgets.
        script.SetData((int)EMoneyType.YuanBao, AllWndInstance.Instance.MainWndInstance);
        script = SilverWidget.GetComponent<AssetComponent>();
        if (script == null)
        {
            script = SilverWidget.AddComponent<AssetComponent>();
            script.init();
            assetComps.Add(script);
        }
        script.SetData((int)EMoneyType.Silver, AllWndInstance.Instance.MainWndInstance);
        script = ActionWidget.GetComponent<AssetComponent>();
        if (script == null)
        {
            script = ActionWidget.AddComponent<AssetComponent>();
            script.init();
            assetComps.Add(script);
        }
        script.SetData((int)EMoneyType.Power, AllWndInstance.Instance.MainWndInstance);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        foreach (AssetComponent item in assetComps)
        {
            item.RemoveEventListener();
        }
    }

}
