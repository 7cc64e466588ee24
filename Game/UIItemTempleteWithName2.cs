/*
 * Binds an item icon prefab by finding its child label and sprites by name and hiding the plain
 * icon. After the base binding, it picks a colour record from the item's colour type and uses it
 * to set the effect and background sprites and to colour the name. AddReference must run before
 * _Bind, because _BindColor uses the label and effect sprite it stores.
 */
using UnityEngine;

/// <summary>
/// Icon variant whose effect and background sprites and name colour all come from the colour table
/// entry for the item.
/// </summary>
public class UIItemTempleteWithName2 : UIItemTemplete
{
    protected UILabel _nameLabel;
    protected UISprite _itemEffectSripte;
    protected UISprite _itemBGSprite;

    /// <summary>
    /// Reuses the component already on the object, or adds one if there is none.
    /// </summary>
    public static UIItemTempleteWithName2 Get(GameObject go)
    {
        UIItemTempleteWithName2 temp = go.transform.GetComponent<UIItemTempleteWithName2>();
        if (temp == null)
        {
            temp = go.AddComponent<UIItemTempleteWithName2>();
        }
        return temp;
    }

    public override void AddReference()
    {
        base.AddReference();
        // Label and EffectBG are looked up without null checks, so the prefab must contain both
        // children.
        _nameLabel = transform.Find("Label").GetComponent<UILabel>();
        _itemEffectSripte = transform.Find("EffectBG").GetComponent<UISprite>();
        Transform itemBG = transform.Find("ItemBG");
        _itemBGSprite = itemBG != null ? itemBG.GetComponent<UISprite>() : null;
    }

    protected override void _InitIcon()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _iconSprite.gameObject.SetActive(false);
        _chipSprite = transform.Find("SuiPianIcon").GetComponent<UISprite>();
    }

    protected override void _Bind()
    {
        base._Bind();
        _BindColor();
    }

    protected virtual int _GetColorType()
    {
        return ItemTypeManager.Instance.GetColorType(_GetCommonItemStruct());
    }

    protected override string _GetName()
    {
        string temp = base._GetName();


        return temp;
    }

    protected virtual void _BindColor()
    {
        // Colour type 0 falls back to entry 1, so every item has a colour record.
        int colorType = _GetColorType();
        if (colorType == 0)
        {
            colorType = 1;
        }

        ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(colorType);
        ItemDataBase item = _GetCommonItemStruct();
        // Hero items take a rank sprite built from the record's Rank, while all other items use
        // the record's Icon.
        if (item.ItemType == ResValueType.RES_VALUE_HERO)
        {
            _itemEffectSripte.spriteName = LocalPlayerControler.Instance.GetRankSpriteName(1, colorStruct.Rank);
            // ItemBG is optional in this prefab layout, hence the null checks.
            if (_itemBGSprite != null)
            {
                _itemBGSprite.spriteName = LocalPlayerControler.Instance.GetRankSpriteName(1, colorStruct.Rank);
            }
        }
        else
        {
            _itemEffectSripte.spriteName = colorStruct.Icon;
            if (_itemBGSprite != null)
            {
                _itemBGSprite.spriteName = colorStruct.Icon;
            }
        }
        
        // Uses colour markup, so ColorFormatStr "ff0000" and name "Sword" give "[ff0000]Sword[-]",
        // where [-] closes the colour.
        _nameLabel.text = string.Format("[{0}]{1}[-]", colorStruct.ColorFormatStr, _GetName());
    }

    protected virtual void _BindNameLabel()
    {
        int colorType = _GetColorType();
        if (colorType == 0)
        {
            colorType = 1;
        }
    }
}
