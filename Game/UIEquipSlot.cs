/*
 * Drives one equipment slot. Init looks up the slot's labels and sprites, treats YuanIcon and Name
 * as optional, and hooks the icon click. SetData stores a ReceiveDataItemProperty, and _Bind reads
 * its template from ViSealedDB to fill the name, an icon for the local player's occupation and a
 * rank background. SetItemData instead shows the icon of a given ItemStruct from the gray item
 * atlas. Clicks are sent out through OnIconClick with this slot's GameObject and the current data.
 * Init must run before the other calls, since they use the references it sets.
 */
using UnityEngine;

public class UIEquipSlot : MonoBehaviour
{
    public UIDelegate.BoolDele<EquipSlotType> OnIsHaveItems;
    public UIDelegate.BoolDele<EquipSlotType> OnIsLevelArrived;
    public UIDelegate.BoolDele<EquipSlotType> OnIsEnableCombine;
    public UIDelegate.Dele<GameObject, ReceiveDataItemProperty> OnIconClick;

    protected UILabel _enableTagLabel;//可合成tag
    protected EquipSlotType _slotID;//物品槽
    private UISprite _colorSprite;
    protected UISprite _yuanIconSprite;
    private UILabel _nameLabel;
    protected ReceiveDataItemProperty _data;

    public EquipSlotType SlotID
    {
        get{ return _slotID;}
    }
    public void Init()
    {
        _enableTagLabel = transform.Find("EnableLabel").GetComponent<UILabel>(); 
        _colorSprite = transform.Find("ColorSprite").GetComponent<UISprite>(); 
        // The combine tag starts hidden, and SetData hides it again after each bind.
        _enableTagLabel.gameObject.SetActive(false);
        if (transform.Find("YuanIcon")!=null)
        {
            _yuanIconSprite = transform.Find("YuanIcon").GetComponent<UISprite>();
        }
        if (transform.Find("Name") != null)
        {
            _nameLabel = transform.Find("Name").GetComponent<UILabel>();    
        }       
        
        // Runs after the optional lookups, so the click handler is attached only when a YuanIcon
        // child exists.
        _AddEvent();
    }
    //装备在装备槽里
    public void SetItemData(ItemStruct data)
    {

        // Uses _yuanIconSprite without a null check, so this call needs a YuanIcon child.
        _yuanIconSprite.gameObject.SetActive(true);
        _yuanIconSprite.spriteName = string.Format("{0}{1}", data.m_Icon,"_yuan");
        _yuanIconSprite.atlas=AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item);
        _colorSprite.spriteName = "skillRankBg_0";
    }
    public void _SetNameLabel(string name)
    {
        // Needs a Name child, since _nameLabel stays null without one.
        _nameLabel.text = name;
    }
    
    protected virtual bool _IsLevelarrived()
    {
        return false;
    }

    public void SetData(ReceiveDataItemProperty data)
    {
        _data = data;
        _Bind();
        _enableTagLabel.gameObject.SetActive(false);
    }
    protected void _Bind()
    {
        byte jon=Player.LocalPlayer.Property.Occupation.Value;
        ItemStruct itemData=ViSealedDB<ItemStruct>.Data(_data.Template.Value);
        // The icon name depends on the local player's occupation.
        string icon=itemData.GetIcon(jon);
        if (_nameLabel != null)
        {
            _nameLabel.text = UICommon.GetTextName(itemData.NoteLocalID);
        }

        if (_yuanIconSprite != null)
        {
            _yuanIconSprite.gameObject.SetActive(true);
            // The sprite name is the icon name with _yuan appended, e.g. icon A gives A_yuan.
            _yuanIconSprite.spriteName = string.Format("{0}{1}", icon, "_yuan");
            _yuanIconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        }
       
        int color= ViSealedDB<ItemStruct>.Data(_data.Template.Value).GetColor();
        // A color of 0 is read as 1, so the ColorStruct table is never queried with id 0.
        if (color==0)
        {
            color=1;
        }
        // The background sprite name comes from the color's Rank, e.g. rank 3 gives skillRankBg_3.
        _colorSprite.spriteName = string.Format("skillRankBg_{0}", ViSealedDB<ColorStruct>.Data(color).Rank);
    }

    protected bool _IsWeapon(ItemStruct item)
    {
        return false;
    }
    private void _AddEvent()
    {
        if (_yuanIconSprite!=null)
        {
            // Assigning onClick replaces any earlier handler on the icon.
            UIEventListener.Get(_yuanIconSprite.gameObject).onClick = new UIEventListener.VoidDelegate(_IconOnClick);	
        }
    }
    private void _PlaySelectSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }

    private void _IconOnClick(GameObject go)
    {
        // The sound plays only when OnIconClick has a listener.
        if (OnIconClick != null)
        {
            _PlaySelectSound();
            OnIconClick(this.gameObject,_data);
        }
    }
    private bool _IsTheSlotType(ItemStruct item)
    {
        return false;
    }

    protected virtual bool _IsEnableCombineItem()
    {
        return false;
    }
}
