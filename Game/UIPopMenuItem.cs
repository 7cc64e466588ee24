/*
 * Renders one pop-up menu entry and reports its type through the delegate when clicked. The icon
 * atlas depends on whether the entry's window is open at the player's level, as read from the
 * first PlayerOpenDatalist record.
 */
using UnityEngine;
using System;

public class UIPopMenuItem : BaseSubPanelComp
{
    private UIDelegate.Dele<int> _onDele;

    private MenuItemStruct _type;
    private UISprite _icon;
    private UILabel _nameLabel;

    public override void AddReference()
    {
        base.AddReference();
        _icon = transform.Find("Icon").GetComponent<UISprite>();
        // Later overridden by SetDimensions(70, 70) in SetData.
        _icon.width = 58;
        _icon.height = 58;
        _nameLabel = transform.Find("Label").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.gameObject).onClick = _OnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public static UIPopMenuItem Get(GameObject obj)
    {
        UIPopMenuItem comp = obj.GetComponent<UIPopMenuItem>();
        if (comp == null)
        {
            comp = obj.AddComponent<UIPopMenuItem>();
        }

        return comp;
    }

    public void SetDele(UIDelegate.Dele<int> dele)
    {
        _onDele = dele;
    }

    public void SetData(MenuItemStruct data)
    {
        _type = data;
        // Uses atlas type 1 for an open function and 2 for a closed one; the sprite name is the
        // same in both cases.
        if (FunctionIsOpen((WndModuleDefine.WNDMODULE)data.Type.Value))
        {
            _icon.atlas = AllWndInstance.Instance.MainWndInstance.Comp.GetAtlasByType(1);
        }
        else
        {
            _icon.atlas = AllWndInstance.Instance.MainWndInstance.Comp.GetAtlasByType(2);
        }
        _icon.spriteName = data.Icon;
        _icon.SetDimensions(70, 70);
        _nameLabel.text = data.Name;
    }

    private void _OnClick(GameObject go)
    {
        // Without a delegate, the click does nothing.
        if (_onDele != null)
        {
            _onDele((int)_type.Type);
        }
    }

    private bool FunctionIsOpen(WndModuleDefine.WNDMODULE wndType)
    {
        bool state = true;
        // Only WND_BEASTLIST is gated, by open entry 19; every other module counts as open.
        switch (wndType)
        {
            case WndModuleDefine.WNDMODULE.WND_BEASTLIST:
                state = GetOpenStatueById(19);
                break;
        }
        return state;
    }


    private bool GetOpenStatueById(int id)
    {
        bool state = true;
        // Scans every entry of record 0; an entry with this id whose PlayerLevel is above the
        // player's level marks the function closed. Example: player level 10 against PlayerLevel
        // 15 gives false, and no matching entry leaves it true.
        for (int i = 0; i < ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list.Count; i++)
        {
            if (ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].ID == id)
            {
                int mlv = ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].PlayerLevel;
                if (Player.LocalPlayer.Property.Level.Value < mlv)
                {
                    state = false;
                    break;
                }
            }
        }
        return state;
    }
}
