/*
 * Opens the hero fate panel: finds the UIBloodNewComponent on the window root, hands it the hero
 * id left in DataBuffer and lets it build its list.
 */
using UnityEngine;

public class UIBloodNewWnd:ViewController
{
    private UIBloodNewComponent _comp;

    public UIBloodNewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        this.mWndModule = model;
        this.WndName = wndName;
        this.PrefabResName = prefabName;
      
    }
    public UIBloodNewComponent Comp
    {
        get { return _comp; }
    }
    public override void Open()
    {
        base.Open();
    }
    public override void AddReference()
    {
        this._comp = WndRootGameobject.GetComponent<UIBloodNewComponent>();
        if (null != this._comp)
        {
            // The id is removed once read. SetHeroId must come before AddItem, which uses it.
            int int_HeroId = DataBuffer.Instance.GetData<int>("HERO_INFO_TID");
            DataBuffer.Instance.RemoveData("HERO_INFO_TID");
            this._comp.SetHeroId(int_HeroId);
            this._comp.AddItem();
        }
        else
        {
            Debug.LogError("UIBloodNewComponent is null.");
        }

        AddSubPanel(_comp);
    }
}
