/*
 * Extends the item template with a name label, a rank frame sprite, a background ("Di") sprite and
 * a fragment marker sprite. AddReference finds these children and assigns the common atlas. _Bind
 * then runs the base binding followed by _BindColor, which picks the frame by item type, derives
 * the background name from the frame name and writes a colour-tagged name. The frame and
 * background names it picks are cached so the grey and reset methods can swap them out and restore
 * them later.
 */
using UnityEngine;

public class UIItemTempleteWithName : UIItemTemplete {

    protected UILabel _nameLabel;
    protected UISprite _itemFrameSripte;
    private string _itemFrameSpriteName;
    private string _itemDiSpriteName;
    protected UISprite _itemBGSprite;
    private UISprite _suiPianSprite;
    
    private string _itemName;

    public UIAtlas commonAtlas;
    public UIAtlas commonGreyAtlas;

    /// <summary>
    /// Obtains the instance through UIItemTempleteFactory rather than GetComponent.
    /// </summary>
    public static UIItemTempleteWithName Get(GameObject go)
    {
        return UIItemTempleteFactory.GetItemTemplete<UIItemTempleteWithName>(go);
    }

    public override void AddReference()
    {
        base.AddReference();
        _nameLabel = transform.Find("Label").GetComponent<UILabel>();
        // Label position and font size are fixed here, so every instance shows its name at the
        // same offset under the icon.
        _nameLabel.transform.localPosition = new Vector3(0, -74f, 0);
        _nameLabel.fontSize = 23;
        // The frame, background and fragment sprites are looked up under _itemObj, not under this
        // transform, and all start on commonAtlas.
        _itemFrameSripte = (_itemObj.transform.Find("RankBg")).GetComponent<UISprite>();
        _itemFrameSripte.atlas = commonAtlas;
        _itemBGSprite = (_itemObj.transform.Find("Di")).GetComponent<UISprite>();
        _itemBGSprite.atlas = commonAtlas;
        _suiPianSprite = (_itemObj.transform.Find("SuiPianIcon")).GetComponent<UISprite>();
        _suiPianSprite.atlas = commonAtlas;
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
        ItemDataBase item = _GetCommonItemStruct();
        // Grey items switch only the fragment marker to the grey atlas; the frame and background
        // turn grey through the -1 rank passed below.
        _suiPianSprite.atlas = item.grey ? commonGreyAtlas : commonAtlas;
        _itemFrameSripte.transform.localPosition = (Vector3.zero);
        // Position and size are reset on every bind because the beast branch enlarges the frame to
        // 110x118, and a reused template would otherwise keep that size.
        _itemFrameSripte.SetDimensions(110, 110);
        if (item.ItemType == ResValueType.RES_VALUE_HERO)
        {
            _itemFrameSripte.gameObject.SetActive(true);
            _suiPianSprite.gameObject.SetActive(false);
            // A rank of -1 is passed for grey items, so the sprite name comes from the grey case
            // of the rank lookup instead of the hero's rank.
            _itemFrameSripte.spriteName = UICommon.GetHeroSprNameByRank(item.grey ? -1 : (((HeroItemData)item).rank), SystemType.beast);
        }
        else if (item.ItemType == ResValueType.RES_VALUE_BEAST)
        {
            _itemFrameSripte.gameObject.SetActive(true);
            _suiPianSprite.gameObject.SetActive(false);
            _itemFrameSripte.spriteName = "LingShouKuang";
            _itemFrameSripte.SetDimensions(110, 118);
        }
        else if (item.ItemType == ResValueType.RES_VALUE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(((ItemHeadData)item).ItemTemplate);
            // The fragment marker is shown when the template's view type is 3 or its type equals
            // CHIP_QI_ITEM; otherwise it is hidden.
            if (itemStruct.m_viewType == 3 || itemStruct.m_Type.Value == System.Convert.ToInt32(ItemType.CHIP_QI_ITEM))
            {
                _suiPianSprite.gameObject.SetActive(true);
            }
            else
            {
                _suiPianSprite.gameObject.SetActive(false);

            }

            _itemFrameSripte.spriteName = UICommon.GetItemSprNameByRank(item.grey ? -1 : (((HeroItemData)item).rank));
        }

        else if (item.ItemType == ResValueType.RES_VALUE_MASTER_EQUIP)
        {
            _suiPianSprite.gameObject.SetActive(false);
            // The colour comes from DominateEquipDatas, indexed first by the item template and
            // then by its rank.
            _itemFrameSripte.spriteName = UICommon.GetEquipSprNameByRank(UIDataMgr.Ins.UIMasterData.DominateEquipDatas[((ItemHeadData)item).ItemTemplate][((ItemHeadData)item).rank].Color);
        }
        else if (item.ItemType == ResValueType.RES_VALUE_DOMINATE_STONE)
        {
            _suiPianSprite.gameObject.SetActive(false);
            _itemFrameSripte.spriteName = UICommon.GetItemSprNameByRank(item.grey ? -1 : (((ItemHeadData)item).rank));
        }
        else if (item.ItemType == ResValueType.RES_VALUE_MASTER_PLATE)
        {
            _suiPianSprite.gameObject.SetActive(false);
            _itemFrameSripte.spriteName = UICommon.GetItemSprNameByRank(item.grey ? -1 : (((ItemHeadData)item).rank));
        }
        else
        {
            _suiPianSprite.gameObject.SetActive(false);
            // Any type not listed above gets the frame for rank -1.
            _itemFrameSripte.spriteName = UICommon.GetItemSprNameByRank(-1);
        }
        // Cached so that ResetItemFrameSprite can restore the frame after SetItemFrameSpriteGrey.
        _itemFrameSpriteName = _itemFrameSripte.spriteName;
        if (item.ItemType != ResValueType.RES_VALUE_BEAST)
        {
            // The background name is the second underscore-separated part of the frame name plus
            // "Di", so a frame named "A_B" gives "BDi". The frame name must contain an underscore.
            // Beasts skip this step because "LingShouKuang" has none, so for them the previous
            // background and the cached _itemDiSpriteName are kept.
            _itemBGSprite.spriteName = _itemFrameSripte.spriteName.Split('_')[1] + "Di";
            _itemDiSpriteName = _itemBGSprite.spriteName;
        }

        _itemName = _GetName();

        // Each branch wraps the name in a colour prefix and the NGUI "[-]" closing tag, then
        // returns. Types without a branch here, such as master plates, keep whatever text the
        // label had before.
        if (item.ItemType == ResValueType.RES_VALUE_BEAST)
        {
            string colorStr = UICommon.GetNameColorByRank(((HeroItemData)item).rank, SystemType.beast);
            _nameLabel.text = string.Format("{0}{1}[-]", colorStr, _itemName);
            return;
        }
        
        else if (item.ItemType == ResValueType.RES_VALUE_ITEM)
        {
            _nameLabel.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(((ItemHeadData)item).rank, SystemType.item), _itemName);
            return;
        }

        else if (item.ItemType == ResValueType.RES_VALUE_MASTER_EQUIP)
        {
            _nameLabel.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(UIDataMgr.Ins.UIMasterData.DominateEquipDatas[((ItemHeadData)item).ItemTemplate][((ItemHeadData)item).rank].Color, SystemType.item), _itemName);
            return;
        }

        else if (item.ItemType == ResValueType.RES_VALUE_DOMINATE_STONE)
        {
            _nameLabel.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(((ItemHeadData)item).rank, SystemType.item), _itemName);
            return;
        }

        else if (item.ItemType == ResValueType.RES_VALUE_HERO)
        {
            _nameLabel.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(((ItemHeadData)item).rank, SystemType.item), _itemName);
            return;
        }
    }

    /// <summary>
    /// Computes the colour type and treats 0 as 1.
    /// </summary>
    protected virtual void _BindNameLabel()
    {
        int colorType = _GetColorType();
        if (colorType == 0)
        {
            colorType = 1;
        }
    }

    public void SetItemFrameSpriteGrey()
    {
        // The grey frame is the first underscore part of the cached frame name plus "_Hui", so
        // "A_B" becomes "A_Hui". This needs a prior _BindColor to have set _itemFrameSpriteName.
        _itemFrameSripte.spriteName = _itemFrameSpriteName.Split('_')[0] + "_Hui";
    }
    
    public void ResetItemFrameSprite()
    {
        _itemFrameSripte.spriteName = _itemFrameSpriteName;
    }

    public void SetItemDiSpriteGrey()
    {
        _itemBGSprite.spriteName = "HuiDi";
    }

    public void ResetItemDiSprite()
    {
        // Restores the background chosen by the last _BindColor; SetItemDiSpriteGrey replaced it
        // with "HuiDi".
        _itemBGSprite.spriteName = _itemDiSpriteName;
    }

    public string GetItemName()
    {
        return _itemName;
    }
}
