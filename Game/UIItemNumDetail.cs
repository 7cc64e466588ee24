/*
 * Shows an ItemStruct's icon and reports clicks on it. Init hides the icon and clears it. SetData
 * stores the item, shows the icon for the local player's occupation and hooks the click. A click
 * plays a UI sound and passes the item to OnIconClick. Init must run first, because SetData uses
 * the sprite that Init finds.
 */
using UnityEngine;

public class UIItemNumDetail : BaseSubPanelComp
{

    public UIDelegate.Dele<ItemStruct> OnIconClick;
    protected ItemStruct _data;
    private UISprite _iconSprite;//装备图片

    public virtual void Init()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _iconSprite.spriteName = string.Empty;
        _iconSprite.gameObject.SetActive(false);
    }

    public virtual void SetData(ItemStruct data)
    {
        _data = data;
        _Bind();
        // onClick is set by assignment, so calling SetData repeatedly keeps a single handler.
        _AddEvent();
    }

    protected virtual void _Bind()
    {
        _iconSprite.gameObject.SetActive(true);
        byte jon=Player.LocalPlayer.Property.Occupation.Value;
        string icon=_data.GetIcon(jon);
        // Logs the occupation and the chosen icon name.
        ViDebuger.Note("jobid:"+jon+",iconName:"+icon);
        _iconSprite.spriteName = icon;
    }
    private void _AddEvent()
    {
        UIEventListener.Get(_iconSprite.gameObject).onClick = new UIEventListener.VoidDelegate(_IconOnClick);
    }

    private void _IconOnClick(GameObject go)
    {
        if (OnIconClick != null)
        {
            _PlaySelectSound();
            OnIconClick(_data);
        }
    }

    private void _PlaySelectSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }
}
