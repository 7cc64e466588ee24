/*
 * Base for item widgets whose data is an ItemDataBase. _GetIcon and _GetName read the stored data
 * and resolve it through the config tables by ItemType and ItemTemplate, with an overridable
 * lookup for each table. ItemDataBase holds the type, template id and grey flag. CombineItemData
 * adds required and owned counts and compares by template id. PackageItemDataBase adds an id,
 * slot, class type and count. The lifecycle overrides only forward to the base class.
 */
using UnityEngine;

public class UIItemTempleteBase : UIAttributeTemplete<object>
{ 
    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void SetData(object data)
    {
        base.SetData(data);
    }

    protected override void _Bind()
    {
        base._Bind();
    }

    /// <summary>
    /// 根据Item结构类型显示名称
    /// </summary>
    protected virtual string _GetName()
    {
         return ItemTypeManager.Instance.GetItemName(_GetCommonItemStruct());
    }

    protected virtual ItemDataBase _GetCommonItemStruct()
    {
        // The as cast yields null when _data is not an ItemDataBase.
        return (_data as ItemDataBase);
    }
    protected virtual string _GetIcon() {
        ItemDataBase commonItem = _GetCommonItemStruct();
        // Each listed type returns the icon name from its own table, or an empty string when the
        // lookup finds nothing. Types not listed fall through to the fixed name jinbi70.
        switch (commonItem.ItemType) {
            case ResValueType.RES_VALUE_ITEM:
                ItemStruct item = _GetItemStruct(commonItem.ItemTemplate);
                if (item!=null)
                {
                    // Item icons depend on the local player's occupation.
                    return item.GetIcon(_GetJobID());
                }
                return string.Empty;
            case ResValueType.RES_VALUE_MASTER_EQUIP:
                // Master equipment is looked up by slot, taken from ItemTemplate, and by rank. The
                // cast requires the data to be an ItemHeadData.
                DominateEquip dominateEquip = _GetMasterEquipData( commonItem.ItemTemplate, (commonItem as ItemHeadData).rank );
                if( dominateEquip != null )
                {
                    return dominateEquip.Icon;
                }
                return string.Empty;

            case ResValueType.RES_VALUE_DOMINATE_STONE:
                DominateStoneLevelData stoneData = _GetDominateStoneLevelData(commonItem.ItemTemplate);
                if (stoneData != null)
                {
                    return stoneData.Stone_ICON;
                }
                return string.Empty;
            case ResValueType.RES_VALUE_MASTER_PLATE:
                // Nameplate icons are found by strength id, which is taken from ItemTemplate.
                IntensifyData nameplateData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID(commonItem.ItemTemplate);
                if (nameplateData != null) {
                    return nameplateData.Pic;
                }
                else {
                    return string.Empty;
                }
            case ResValueType.RES_VALUE_HERO:
                HeroStruct heroStruct = _GetHeroStruct(commonItem.ItemTemplate);
                if (heroStruct != null)
                {
                    return heroStruct.IconName;
                }
                return string.Empty;
            case ResValueType.RES_VALUE_BEAST:
                MonsterBasic structMonster = _GetMonsterStruct(commonItem.ItemTemplate);
                if (structMonster != null)
                {
                    return structMonster.IconName;
                }
                return string.Empty;	
        }
        
		return  "jinbi70";
    }

    //根据ID获取填充数据
    protected virtual ItemStruct _GetItemStruct(int itemTemplete)
    {
        return ViSealedDB<ItemStruct>.Data(itemTemplete);
    }

    protected virtual EquipData _GetEquipData(int id) {
        return ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data(id);
    }

    protected virtual DominateEquip _GetMasterEquipData(int slot, int rank)
    {
        // Indexes by slot first, then by rank.
        return UIDataMgr.Ins.UIMasterData.DominateEquipDatas[slot][rank];
    }

    protected virtual DominateStoneLevelData _GetDominateStoneLevelData( int id ) {
        return UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[id];
    }

    /// <summary>
    /// 武器CODE
    /// </summary>
    /// <param name="itemTemplete"></param>
    /// <returns></returns>
    protected virtual ArtiFactStruct _GetWeaponStruct(int itemTemplete)
    {
        return ViSealedDB<ArtiFactStruct>.Data(itemTemplete);
    }

    protected virtual HeroStruct _GetHeroStruct(int itemTemplete)
    {
        return ViSealedDB<HeroStruct>.Data(itemTemplete);
    }

    protected virtual BeastStruct _GetBeastStruct(int itemTemplete)
    {
        return ViSealedDB<BeastStruct>.Data(itemTemplete);
    }

    protected virtual MonsterBasic _GetMonsterStruct(int itemTemplete)
    {
        return ViSealedDB<MonsterBasic>.Data(itemTemplete);
    }


    protected byte _GetJobID()
    {
        // Occupation of the local player, used to pick job-specific icons.
        return Player.LocalPlayer.Property.Occupation.Value;
    }

    public object GetData()
    {
        // Returns the stored object itself, not a copy.
        return _data;
    }
}

public class ItemDataBase
{
    public ResValueType ItemType;
    public int ItemTemplate;
    /// <summary>
    /// When true, widgets use gray atlases or shaders for this item.
    /// </summary>
    public bool grey;
}



public class CombineItemData : ItemDataBase
{
    public int RequiredNum;//适用装备箱合成的物品
    public int OwnNum;//摆摊物品专属

    public CombineItemData()
    {
        // Combine entries start as plain items.
        ItemType = ResValueType.RES_VALUE_ITEM;
    }

    //override
    public override bool Equals(object other)
    {
        // Two entries are equal when other is a CombineItemData with the same ItemTemplate.
        // Counts, grey and type are ignored.
        if (!(other is CombineItemData))
        {
            return false;
        }

        var concreteOther = other as CombineItemData;
        return this.ItemTemplate == concreteOther.ItemTemplate;
    }

    //override
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    //operator ==
    public static bool operator ==(CombineItemData lhs, CombineItemData rhs)
    {
        // Returns true when both are null or both are the same object, and false when only one is
        // null. Otherwise it compares ItemTemplate, so two entries for template 5 with different
        // counts are equal.
        return ReferenceEquals(lhs, rhs) || (!ReferenceEquals(lhs, null) && !ReferenceEquals(rhs, null) && lhs.ItemTemplate == rhs.ItemTemplate);
    }

    //operator !=
    public static bool operator !=(CombineItemData lhs, CombineItemData rhs)
    {
        return !(lhs == rhs);
    }
}

public class PackageItemDataBase :  ItemDataBase
{
    public ulong ID;//Guid
    public ushort SlotType;//位置号
    public PackageShowTypeEnum ClassType;//配置库中定义的类型
    public int Num;//数量

}
