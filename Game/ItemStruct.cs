/*
 * Defines the item template record and static helpers that convert between resource value types
 * and item IDs. GetItemIdByType turns a ResValueType code plus an id into an item ID, and
 * GetItemType(UIItemTempleteData) maps the same fixed IDs back, so the two tables must be changed
 * together. GetItemNameByType and GetItemDescByType choose a lookup table by numeric type code and
 * pass the resulting text ID to UICommon.GetTextName.
 */
using System.Xml.Serialization;
using System;

public class ItemStruct : ViSealedData
{
    static readonly uint ATTR_MAX = 6;
    static readonly uint LOOT_MAX = 5;

    public struct AttrNode
    {
        public int AttrID;
        public int AttValue;
    }
    
    public int NameLocalID;
    public int NoteLocalID;
    public int m_viewType;
    public string m_Icon;
    public ViEnum32<ItemType> m_Type;
    public int m_ReqLevel;
    public ViForeignKey32<ResourceStruct> m_kLootView = new ViForeignKey32<ResourceStruct>();
    public int m_Stack;
    public int m_EffectValue;
    
    public int m_Rank;
    
    public int m_SoldPrice;
    
    public int m_ComposeId;
    
    public string m_Describe;
	
    public int m_NeedItem;
    public int m_uitextID;
    public int m_YuanBao;
    public int m_EnchantExp;
    public int m_EnchantWeight;
    public int m_ResourceDesc;
    public string m_MultiEffectValue;

    public string GetIcon(byte occupation)
    {
        return m_Icon;
    }

    public string GetName(byte occupation)
    {
        return Name;
    }

    public string GetNote(byte occupation)
    {
        return Note;
    }

    /// <summary>
    /// Rank 0 becomes color 1 and every other rank is returned as is, so rank 0 gives 1 and rank 4
    /// gives 4.
    /// </summary>
    public int GetColor()
    {
        if (m_Rank == 0)
            return 1;
        return m_Rank;
    }

    public bool IsCanUse
    {
        get 
        {
            return true;
        }
    }

    /// <summary>
    /// Tests type against each ResValueType in turn, and the first match decides the result. For
    /// example, RES_VALUE_JINBI returns 9000003 whatever id is; a type with no branch returns id
    /// unchanged.
    /// </summary>
    public static int GetItemIdByType(int id, int type)
    {
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_JINBI))
            return 9000003;
		
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_YUANBAO))
            return 9010003;
		
		if (type == Convert.ToInt32(ResValueType.RES_VALUE_TOWER_COIN))
			return 9010004;
		
		if (type == Convert.ToInt32(ResValueType.RES_VALUE_TILI))
			return 9000005;
		
		if (type == Convert.ToInt32(ResValueType.RES_VALUE_TEAM_EXP))
			return 9000006;
		
		if (type == Convert.ToInt32(ResValueType.RES_VALUE_DAQIANBI))
			return 9000004;
		
		if (type == Convert.ToInt32(ResValueType.RES_VALUE_EXPEDITION_COIN))
			return 9010005;

        if (type == Convert.ToInt32(ResValueType.RES_VALUE_ENERGY))
            return 9010007;

        if (type == Convert.ToInt32(ResValueType.RES_VALUE_WHEEL_COUNT))
            return 9010008;
        // The only branch that looks id up: it reads ItemId from the treasure map data for id
        // through UIDataMgr.Ins, which must be available.
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_TREASURE))
            return UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(id).ItemId;
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_ARENA_SCORE))
            return 9010009;
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_ELEMENT_COUNT))
            return 9010011;
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_ELEMENT_SCORE))
            return 9010010;
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_SOULSTONE))
            return 9010006;
        // Chooses by id: 2 gives 80010, 3 gives 80020, and any other id, 0 and 1 included, gives
        // 80030.
        if (type == Convert.ToInt32(ResValueType.RES_VALUE_JIUGONGGE))
        {
            if (id == 2)
            {
                return 80010;
            }
            else if (id == 3)
            {
                return 80020;
            }
			else
			{
				return 80030;
			}
        }
        return id;
    }

    /// <summary>
    /// Keeps 102, 105, 106, 108, 109 and 110 unchanged and turns every other value into 101, so
    /// GetItemType(107) returns 101 while GetItemType(108) returns 108.
    /// </summary>
    public static int GetItemType(int type)
    {
        if (type == 102)
            return type;
        if (type == 105)
            return type;
        if (type == 106)
            return type;
        if (type == 109)
            return type;
        if (type == 108)
            return type;
        if (type == 110)
            return type;
        return 101;
    }

    /// <summary>
    /// Reverse of GetItemIdByType: OriginType is tested first, then data.Id is compared with each
    /// fixed ID, and the first match wins.
    /// </summary>
    public static ResValueType GetItemType(UIItemTempleteData data)
    {
        // An OriginType of 107 is decided before any Id test, so such an item reports
        // RES_VALUE_TREASURE even if its Id matches a currency ID below.
        if (data.OriginType == 107)
            return ResValueType.RES_VALUE_TREASURE;
        if (data.Id == 9000003)
            return ResValueType.RES_VALUE_JINBI;
        if (data.Id == 9010003)
            return ResValueType.RES_VALUE_YUANBAO;
        if (data.Id == 9010004)
            return ResValueType.RES_VALUE_TOWER_COIN;
        if(data.Id == 9000005)
            return ResValueType.RES_VALUE_TILI;
        if(data.Id == 9000006)
            return ResValueType.RES_VALUE_TEAM_EXP;
        if(data.Id == 9000004)
            return ResValueType.RES_VALUE_DAQIANBI;
        if (data.Id == 9010004)
            return ResValueType.RES_VALUE_TOWER_COIN;
        if (data.Id == 9010005)
            return ResValueType.RES_VALUE_EXPEDITION_COIN;
        if (data.Id == 9010007)
            return ResValueType.RES_VALUE_ENERGY;
        if (data.Id == 9010008)
            return ResValueType.RES_VALUE_WHEEL_COUNT;
        if(data.Id == 9010009)
            return ResValueType.RES_VALUE_ARENA_SCORE;
        if(data.Id == 9010011)
            return ResValueType.RES_VALUE_ELEMENT_COUNT;
        if(data.Id == 9010010)
            return ResValueType.RES_VALUE_ELEMENT_SCORE;
        if (data.Id == 9010006)
            return ResValueType.RES_VALUE_SOULSTONE;
        // These ids cover every one GetItemIdByType returns for this type, plus 80000.
        if (data.Id == 80000 || data.Id == 80010 || data.Id == 80020 || data.Id == 80030)
            return ResValueType.RES_VALUE_JIUGONGGE;
        // No known ID matched, so the Type field is cast straight to ResValueType; a C# enum cast
        // accepts values that are not defined members.
        return (ResValueType)data.Type;
    }

    /// <summary>
    /// Picks the source by type code: 106 equip data, 107 treasure map, 108 dominate stone level
    /// indexed by id, 110 nameplate info, and anything else the ItemStruct table.
    /// </summary>
    public static string GetItemNameByType(int id, int type)
    {
        if (type == 106)
        {
            return UICommon.GetTextName(ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data(id).NameID);
        }
        else if(type == 107)
        {
            return UICommon.GetTextName(UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(id).Name);
        }
        else if (type == 108)
        {
            return UICommon.GetTextName(UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[id].Stone_Name);
        }
        else if (type == 110)
        {
            return UICommon.GetTextName(UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID(id).NameID);
        }
        return UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(id).NameLocalID);
    }
    /// <summary>
    /// Same dispatch as GetItemNameByType but shorter, so types 108 and 110 fall through to the
    /// ItemStruct lookup by id.
    /// </summary>
    public static string GetItemDescByType(int id, int type)
    {
        if (type == 106)
        {
            return UICommon.GetTextName(ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data(id).NameID);
        }
        else if (type == 107)
        {
            // For a treasure, the map's ItemId is resolved first and that item's NoteLocalID is
            // used.
            return UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(id).ItemId).NoteLocalID);
        }
        return UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(id).NoteLocalID);
        
    }

    /// <summary>
    /// True only for the four listed ItemType values, each converted to int and compared with
    /// m_Type.Value.
    /// </summary>
    public bool CanUseItem()
    {
        return m_Type.Value == Convert.ToInt32(ItemType.REWARD_ITEM)|| 
            m_Type.Value == Convert.ToInt32(ItemType.LEVEL_REWARD_ITEM) ||
            m_Type.Value == Convert.ToInt32(ItemType.ZHEN_ITEM) ||
            m_Type.Value == Convert.ToInt32(ItemType.CHIP_QI_ITEM);
    }
    public bool IsExchangeItem()
    {
        return m_Type.Value == Convert.ToInt32(ItemType.EXCHANGE_ITEM);
    }
}
