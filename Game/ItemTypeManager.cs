/*
 * Derives display data for item-like records from ViSealedDB tables: a color row ID, a color-tag
 * format string built from that row, and a name. GetColorType and GetItemName both read
 * data.ItemType. The first casts it to BaseCommonItemEnum and the second compares it with
 * ResValueType. Both fetch rows through the protected virtual lookups, so a subclass can supply
 * rows another way. GetColorStr depends on GetColorType for its row.
 */
using UnityEngine;

using HayUtil;

/// <summary>
/// 图标的统一管理类
/// </summary>
public class ItemTypeManager
{	
    private static ItemTypeManager _mInstance = null;
    public static ItemTypeManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ItemTypeManager();
            }
            return _mInstance;
        }
    }

	#region 方法
	/// <summary>
	/// 获取道具类型
	/// </summary>
	/// <returns>The item type.</returns>
	/// <param name="data">Data.</param>
	public int GetColorType(ItemDataBase data)
	{
        switch ((BaseCommonItemEnum)data.ItemType)
        {
            case BaseCommonItemEnum.Item:
			    return _GetItemStruct(data.ItemTemplate).GetColor();
            case BaseCommonItemEnum.Weapon:
			    // Weapons do not index the color table directly; the artifact's Color value is
			    // mapped to a color row through LocalPlayerControler.
			    return LocalPlayerControler.Instance.GetColorIdOfWeaponColor(_GetWeaponStruct(data.ItemTemplate).Color.Value); 
            case BaseCommonItemEnum.Hero:
                // Hero data must be a HeroItemData or the cast throws; its rank is returned as the
                // color row ID.
                HeroItemData heroItem = (HeroItemData)data;
                int rank = heroItem.rank;
                return rank;
            // JinBi, EXP, Mail and Score share the fixed row 4.
            case BaseCommonItemEnum.JinBi:
            case BaseCommonItemEnum.EXP :
            case BaseCommonItemEnum.Mail:
            case BaseCommonItemEnum.Score:
                return 4;
            case BaseCommonItemEnum.YuanBao:
            case BaseCommonItemEnum.Honour:
                return 7;
            // Any kind not listed falls back to row 1.
            default:
			    return 1;
		}
	}

    /// <summary>
    /// 获取Str
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
	public string GetColorStr(ItemDataBase data)
	{
		int color = GetColorType (data);
		// Row 0 is never looked up, so a hero with rank 0 is shown with row 1.
		if (color == 0) 
		{
			color = 1;
		}
        ColorStruct cs = ViSealedDB<ColorStruct>.Data(color);
		// The result still holds a {0} placeholder, as [format]{0}[-], for the caller to fill with
		// string.Format.
		return string.Format("[{0}]{1}[-]", cs.ColorFormatStr, "{0}");
	}

    /// <summary>
    /// 获取道具的名字
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public string GetItemName(ItemDataBase data)
    {
        switch (data.ItemType)
        {
            case ResValueType.RES_VALUE_ITEM:
                return UICommon.GetTextName(_GetItemStruct(data.ItemTemplate).NameLocalID);
            case ResValueType.RES_VALUE_HERO:
                return UICommon.GetTextName(_GetHeroStruct(data.ItemTemplate).NameID);
            case ResValueType.RES_VALUE_BEAST:
                return _GetBeastStruct(data.ItemTemplate ).Name;
            case ResValueType.RES_VALUE_MASTER_EQUIP:
                // Master equipment reads its name ID from DominateEquipDatas by template and then
                // by rank, so data must be an ItemHeadData.
                return ViSealedDB<UITextStruct>.Data(UIDataMgr.Ins.UIMasterData.DominateEquipDatas[data.ItemTemplate][((ItemHeadData)data).rank].Name).Name;
            case ResValueType.RES_VALUE_DOMINATE_STONE:
                return ViSealedDB<UITextStruct>.Data(UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[data.ItemTemplate].Stone_Name).Name;
            default:
                // Unlisted types give an empty name rather than an error.
                return string.Empty;
        }
    }
    #endregion

    #region Virtual
    protected virtual ItemStruct _GetItemStruct(int itemTemplete)
    {
        return ViSealedDB<ItemStruct>.Data(itemTemplete);
    }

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
    #endregion
}
