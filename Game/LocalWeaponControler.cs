/*
 * Tracks, for each artifact in the sealed artifact table, whether the local player holds enough
 * pieces to combine it, and answers those queries. Start(Player) attaches two callback handles to
 * the player's resource list and item list nodes. Any change in either list rebuilds the whole map
 * through _StartCombinedStatus. Create must run before Instance returns anything but null, and End
 * ends both callback handles.
 */
using System.Collections.Generic;

/// <summary>
/// 本地武器的处理逻辑
/// </summary>
class LocalWeaponControler
{
    /// <summary>
    /// Maps an artifact ID to true when the player has enough pieces for it. The map is emptied and
    /// refilled on every resource or item update, so it only ever reflects the latest update.
    /// </summary>
    public Dictionary<uint, bool> EnabledCombinedStatusDic = new Dictionary<uint, bool>();

    
    //拼图合成状态
    private Dictionary<ulong, bool> _WeaponCombinedStatusDic = new Dictionary<ulong, bool>();
    //武器升级状态
    private Dictionary<ulong, bool> _WeaponLevelUPEnabledDic = new Dictionary<ulong, bool>();
    //武器突破状态
    private Dictionary<uint, bool> _WeaponStarUPEnabledStatusDic = new Dictionary<uint, bool>();
    //武器强化状态
    private Dictionary<uint, bool> _WeaponMagicUpEnabledStatusDic = new Dictionary<uint, bool>();

    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _itemCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    #region standard

    static LocalWeaponControler _instance = null;
    public static LocalWeaponControler Instance
    {
        get { return LocalWeaponControler._instance; }
    }

    public static void Create()
    {
        // Each call replaces the stored instance; Instance stays null until the first call.
        _instance = new LocalWeaponControler();
    }

    public void Start()
    { 

    }

    public void Start(Player entity)
    {
        // Both ResValueList and ItemList are cast with "as" to ViReceiveDataNode, so they must be
        // of that type or the following CallbackList access throws.
        PlayerReceiveProperty  pProp = entity.Property;
        (pProp.ResValueList as ViReceiveDataNode).CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
        (pProp.ItemList as ViReceiveDataNode).CallbackList.Attach(_itemCallback, _OnItemUpdate);
    }

    public void End()
    { 
        _coinUpdateCallBack.End();
        _itemCallback.End();
    }
    #endregion

    #region public function


    //整体是否可以合成武器
    public bool IsEnoughCombin()
    {
        // True only when at least one artifact has enough pieces.
        if (!EnabledCombinedStatusDic.ContainsValue(true))
            return false;
        return true;
    }

    //单个武器是否可以合成
    public bool IsEnoughCombin(uint key)
    {
        // Unknown IDs, including ID 0, which the rebuild never records, give false instead of
        // throwing KeyNotFoundException.
        if (!EnabledCombinedStatusDic.ContainsKey(key))
        {
            return false;
        }
        return EnabledCombinedStatusDic[key];
    }

    //检查单个武器是否可以升级
    public bool IsEnoughLevelUp(uint key)
    {
        return false;
    }

    #endregion

    #region 
    //检查武器拼图是否足够
    private void _StartCombinedStatus()
    {
        // Clearing first means artifacts that no longer qualify or no longer exist lose their old
        // entries.
        _ClearStatus();

        int count = ViSealedDB<ArtiFactStruct>.Datas.Count;
        for (int i = 0; i < count; ++i)
        {
            uint key = (uint)ViSealedDB<ArtiFactStruct>.Datas[i].ID;
            if (key == 0)
                continue;

            if (_WeaponCombinedStatusDic.ContainsKey(key))
                continue;

            // Each artifact is judged on its own. If two table rows share an ID, the later row's
            // result overwrites the earlier one.
            bool bResult = _IsChipEnoughToCombinWeapon(key);
            EnabledCombinedStatusDic[key] = bResult;
        }
    }

    private void _ClearStatus()
    { 
        _WeaponCombinedStatusDic.Clear();
        EnabledCombinedStatusDic.Clear();
    }

    private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _StartCombinedStatus();
    }

    public void _OnItemUpdate(uint eventID, ViReceiveDataNode node, object val)
    {
        _StartCombinedStatus();
    }

    //武器拼图是否足够
    private bool _IsChipEnoughToCombinWeapon(uint key)
    {
        ArtiFactStruct data = ViSealedDB<ArtiFactStruct>.Data(key);
        int itemCount = Player.LocalPlayer.GetItemCount(data.Piece.Data.ID);
        // Every artifact uses the same threshold: the Count of entry 1 in NeedItemNums, taken from
        // the consumption record looked up with 1. For example, if that Count is 30, holding 29
        // pieces gives false and holding 30 gives true.
        return itemCount >= this._GetArtiFactConsumpTionStructByLevel(1).ArtiFactPiecesRequest.NeedItemNums[1].Count;
    }

    //按等级获取武器消耗数据
    private ArtiFactConsumpTionStruct _GetArtiFactConsumpTionStructByLevel(int id)
    {
        ArtiFactConsumpTionStruct data = ViSealedDB<ArtiFactConsumpTionStruct>.Data(id);
        return data;
    }
    #endregion
}
