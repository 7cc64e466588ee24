/*
 * Keeps one lazily created object for each area of game data behind a single shared instance, and
 * offers a one-shot wait on a local player property for confirm windows. Each getter builds its
 * object on first read. Clean drops most of these objects, calling Clear on a few first, so the
 * next read builds a fresh one; it then asks Lua to run CleanUIDataMng. RegisterForConfirmUI first
 * ends every watcher and then attaches one to the chosen property, and the first change after that
 * runs the stored callback once and forgets it. InitXMLData, guarded by a static flag, preloads
 * tables and caches until one call gets through all of its loads.
 */
using System.Collections.Generic;
using System;
using XLua;

//为了兼容旧代码 增加 LuaCallCSharp属性
[LuaCallCSharp(GenFlag.No)]
public class UIDataMgr
{
    // 主宰装备槽的数目: 槽号1到8 (UIMasterEquipComponent的八个部位, StoneListData按8个槽遍历)
    public const int MAX_MASTER_BATTLE_POWER_NUM = 8;
    /// <summary>
    /// Created on the first read of Ins and kept from then on; Clean resets its contents but never
    /// replaces the instance itself.
    /// </summary>
    private static UIDataMgr _ins = null;
    public static UIDataMgr Ins { get { if (_ins == null) { _ins = new UIDataMgr(); } return _ins; } }

    /// <summary>
    /// The one pending confirm callback, shared by all six watchers. A later registration
    /// overwrites an earlier one, and each handler nulls it after calling it, so it fires at most
    /// once.
    /// </summary>
    UIDelegate.Dele mCallbackForConfirmUI = null;
    private ActivityBusiness _acitivityBusiness = null;
    private ActivityData _activityData = null;
    private TrialData _trialData = null;
    private ArenaData _arenaData = null;
    private UIBeastData _beastData = null;
    private UIHeroData _heroData = null;
    private HeroDataMgr _heroDataMgr = null;
    private LingZangData _lingZang = null;
    private SevenDayBusiness _sevenDayActivity = null;
    private GuideBusiness _Guide = null;
    private Task _task = null;
    private ChatDataMgr _chatDataMgr = null;
    private DailyMainTaskDataMgr _dailyMainTaskMgr = null;
    private UIBankBusiness _bankBusiness = null;
    private UILadderDataMgr _uiLadderDataMgr = null;
    private PrefectSelfData _prefectSelf = null;
    private UIFriendDataMgr _uiFriendDataMgr = null;
    private UILoadingData _uiLoadingData = null;
    private UIGodBlessData _uiGodBless = null;
    private MasterData _uiMasterData = null;
    private TaskBusiness m_TaskBusinessData = null;
    private BeastBusiness m_BeastBusinessData = null;
    private OpenFunctionBusiness m_OpenFunctionData = null;
    private MonsterHuntData m_MonsterHuntData = null;
    private BagData bagData = null;
    private EightDayBusiness m_EightDayData = null;
    private ExpeditionModel _ExpeditionModel = null;
    private MasterTreasureModel _MasterTreasureModel = null;
    private SkyMonsterModel _SkyMonsterModel = null;
    private MonsterRideDataMng _MonsterRideDataMng = null;
    private StoneListData m_StoneListManager = null;
    private UIChargeData _uiChargeData = null;
    private NameplateDataMng _NameplateDataMng = null;
    private LuckyWheelMng _LuckyWheelMng = null;
    private UISevenVSSevenData _uiSevenVSSevenDataMgr = null;
    private TeamData _teamData = null;

    /// <summary>
    /// Watches array updates of ControlList. Like the watchers below, End is called on it before
    /// every Attach and again from the matching Unregister method.
    /// </summary>
    private ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _ControlListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
    /// <summary>
    /// Runs on any ControlList array update, but only the first update after a registration finds a
    /// callback to run; later ones do nothing until a new registration.
    /// </summary>
    private void _OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        ControlType type = (ControlType)(param0.Value);
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    /// <summary>
    /// Stores the callback, ends any earlier attachment of this watcher, then attaches to the local
    /// player's ControlList. Player.LocalPlayer must exist when this is called.
    /// </summary>
    private void RegisterControlList(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _ControlListCallback.End();
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(_ControlListCallback, _OnControlListCallback);
    }
    private void UnregisterControlList()
    {
        // Only this Unregister method also drops the callback. The other five leave it for
        // ClearRegisters or the next registration to overwrite.
        mCallbackForConfirmUI = null;
        _ControlListCallback.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _VipLevelCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Same one-shot pattern as the ControlList handler, triggered by a VIP level change; the node
    /// and the old value are ignored.
    /// </summary>
    private void _OnVipLevelCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    private void RegisterVipLevel(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _VipLevelCallback.End();
        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_VipLevelCallback, _OnVipLevelCallback);
    }
    private void UnregisterVipLevel()
    {
        _VipLevelCallback.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _ResValueListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnResValueListCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    /// <summary>
    /// Any change reported by ResValueList triggers the pending callback.
    /// </summary>
    private void RegisterResValueList(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _ResValueListCallback.End();
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_ResValueListCallback, _OnResValueListCallback);
    }
    private void UnregisterResValueList()
    {
        _ResValueListCallback.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _MissionListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnMissionListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    /// <summary>
    /// Same pattern as the watchers above, attached to MissionList.
    /// </summary>
    private void RegisterMissionList(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _MissionListCallBack.End();
        Player.LocalPlayer.Property.MissionList.CallbackList.Attach(_MissionListCallBack, _OnMissionListCallBack);
    }
    private void UnregisterMissionList()
    {
        _MissionListCallBack.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _TrumpItemListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnTrumpItemListCallbackCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    /// <summary>
    /// Same pattern as the watchers above, attached to TrumpItemList.
    /// </summary>
    private void RegistertTrumpItemList(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _TrumpItemListCallback.End();
        Player.LocalPlayer.Property.TrumpItemList.CallbackList.Attach(_TrumpItemListCallback, _OnTrumpItemListCallbackCallback);
    }
    private void UnregisterTrumpItemList()
    {
        _TrumpItemListCallback.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _ItemListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnItemListCallbackCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mCallbackForConfirmUI != null)
        {
            mCallbackForConfirmUI();
            mCallbackForConfirmUI = null;
        }
    }
    /// <summary>
    /// Same pattern as the watchers above, attached to the general ItemList.
    /// </summary>
    private void RegisterItemList(UIDelegate.Dele callback)
    {
        mCallbackForConfirmUI = callback;
        _ItemListCallback.End();
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemListCallback, _OnItemListCallbackCallback);
    }
    private void UnregisterItemList()
    {
        _ItemListCallback.End();
    }

    /// <summary>
    /// ClearRegisters runs first, so at most one watcher is active at a time. For example,
    /// registering WaitVipLevel and then WaitItemList leaves only the ItemList watcher, holding the
    /// second callback. A type not matched below only clears, and the callback is not stored.
    /// </summary>
    public void RegisterForConfirmUI(CloseWndType type, UIDelegate.Dele callback)
    {
        ClearRegisters();
        if (type == CloseWndType.WaitControlList)
        {
            RegisterControlList(callback);
        }
        else if (type == CloseWndType.WaitVipLevel)
        {
            RegisterVipLevel(callback);
        }
        else if (type == CloseWndType.WaitResValueList)
        {
            RegisterResValueList(callback);
        }
        else if (type == CloseWndType.WaitMissionList)
        {
            RegisterMissionList(callback);
        }
        else if (type == CloseWndType.WaitItemList)
        {
            RegisterItemList(callback);
        }
        else if (type == CloseWndType.WaitTrumpItemList)
        {
            RegistertTrumpItemList(callback);
        }
    }
    /// <summary>
    /// Ends only the watcher for the given type. Apart from WaitControlList, the pending callback
    /// stays stored but has no active watcher left to run it. Unmatched types do nothing.
    /// </summary>
    public void UnregisterForConfirmUI(CloseWndType type)
    {
        if (type == CloseWndType.WaitControlList)
        {
            UnregisterControlList();
        }
        else if (type == CloseWndType.WaitVipLevel)
        {
            UnregisterVipLevel();
        }
        else if (type == CloseWndType.WaitResValueList)
        {
            UnregisterResValueList();
        }
        else if (type == CloseWndType.WaitMissionList)
        {
            UnregisterMissionList();
        }
        else if (type == CloseWndType.WaitItemList)
        {
            UnregisterItemList();
        }
        else if (type == CloseWndType.WaitTrumpItemList)
        {
            UnregisterTrumpItemList();
        }
    }
    /// <summary>
    /// Ends all six watchers whichever one is active, then drops the pending callback.
    /// </summary>
    public void ClearRegisters()
    {
        UnregisterControlList();
        UnregisterVipLevel();
        UnregisterResValueList();
        UnregisterMissionList();
        UnregisterItemList();
        UnregisterTrumpItemList();

        mCallbackForConfirmUI = null;
    }

    /// <summary>
    /// Nulling a field makes its getter build a new object on the next read. Task, HeroDataMgr,
    /// MonsterHuntData, BagData, TaskBusiness and TeamData get Clear before being dropped.
    /// _uiGodBless, m_BeastBusinessData and m_OpenFunctionData are not reset here and keep their
    /// instances, and the confirm-UI watchers are left as they are.
    /// </summary>
    public void Clean()
    {
        _activityData = null;
        _trialData = null;
        _arenaData = null;
        _beastData = null;
        _heroData = null;
        _lingZang = null;
        _sevenDayActivity = null;
        _Guide = null;
        _chatDataMgr = null;
        _dailyMainTaskMgr = null;
        _bankBusiness = null;
        _uiLadderDataMgr = null;
        _prefectSelf = null;
        _uiFriendDataMgr = null;
        _uiLoadingData = null;
        if (_task != null) _task.Clear();
        _task = null;
        _uiMasterData = null;
        _ExpeditionModel = null;
        _MasterTreasureModel = null;
        _SkyMonsterModel = null;
        _MonsterRideDataMng = null;
        if (_heroDataMgr != null) _heroDataMgr.Clear();
        _heroDataMgr = null;
        if (m_MonsterHuntData != null) m_MonsterHuntData.Clear();
        m_MonsterHuntData = null;
        if (bagData != null) bagData.Clear();
        bagData = null;
        m_EightDayData = null;
        _LuckyWheelMng = null;
        if (m_TaskBusinessData != null) m_TaskBusinessData.Clear();
        m_TaskBusinessData = null;
        m_StoneListManager = null;
        this._NameplateDataMng = null;
        // Also clears the invisible servants held by the local player controller. The Lua cleanup
        // call comes last, after every C# field above has been reset.
        LocalPlayerControler.Instance.ClearInvisibleServants();
        this._uiChargeData = null;
        this._acitivityBusiness = null;
        this._uiSevenVSSevenDataMgr = null;
        if (_teamData != null) _teamData.Clear();
        _teamData = null;
        ViLua.CallLuaFunction("CleanUIDataMng");
    }

    /// <summary>
    /// Each getter below creates its object on first read and returns that same object until Clean
    /// nulls the field.
    /// </summary>
    public ActivityBusiness AcitivityBusiness { get { if (this._acitivityBusiness == null) { this._acitivityBusiness = new ActivityBusiness(); } return this._acitivityBusiness; } }
    /// <summary>
    /// ActivityData is the only one given an Init call after construction; the others are used as
    /// constructed.
    /// </summary>
    public ActivityData ActivityDataNew { get { if (_activityData == null) { _activityData = new ActivityData(); _activityData.Init(); } return _activityData; } }
    public TrialData TrialDataNew { get { if (_trialData == null) { _trialData = new TrialData(); } return _trialData; } }
    public ArenaData ArenaDataNew { get { if (_arenaData == null) { _arenaData = new ArenaData(); } return _arenaData; } }
    public UIBeastData BeastData { get { if (_beastData == null) { _beastData = new UIBeastData(); } return _beastData; } }
    [Obsolete("废弃|不要用|请换用HeroDataMgr")]
    public UIHeroData HeroData { get { if (_heroData == null) { _heroData = new UIHeroData(); } return _heroData; } }
    public HeroDataMgr HeroDataMgr { get { if (_heroDataMgr == null) { _heroDataMgr = new HeroDataMgr(); } return _heroDataMgr; } }
    public LingZangData LingZang { get { if (_lingZang == null) { _lingZang = new LingZangData(); } return _lingZang; } }
    public SevenDayBusiness SevenDayActive { get { if (_sevenDayActivity == null) { _sevenDayActivity = new SevenDayBusiness(); } return _sevenDayActivity; } }
    public GuideBusiness Guide { get { if (_Guide == null) { _Guide = new GuideBusiness(); } return _Guide; } }
    public Task Task { get { if (_task == null) { _task = new Task(); } return _task; } }
    public ChatDataMgr ChatData { get { if (_chatDataMgr == null) { _chatDataMgr = new ChatDataMgr(); } return _chatDataMgr; } }
    public DailyMainTaskDataMgr DailyMainTaskMgr { get { if (_dailyMainTaskMgr == null) { _dailyMainTaskMgr = new DailyMainTaskDataMgr(); } return _dailyMainTaskMgr; } }
    public UIBankBusiness BankBusiness { get { if (_bankBusiness == null) { _bankBusiness = new UIBankBusiness(); } return _bankBusiness; } }
    public UILadderDataMgr UILadderDataMgr { get { if (_uiLadderDataMgr == null) { _uiLadderDataMgr = new UILadderDataMgr(); } return _uiLadderDataMgr; } }
    public PrefectSelfData PrefectSelf { get { if (_prefectSelf == null) { _prefectSelf = new PrefectSelfData(); } return _prefectSelf; } }
    public UIFriendDataMgr UIFriendDataMgr { get { if (_uiFriendDataMgr == null) { _uiFriendDataMgr = new UIFriendDataMgr(); } return _uiFriendDataMgr; } }
    public UILoadingData UILoadingData { get { if (_uiLoadingData == null) { _uiLoadingData = new UILoadingData(); } return _uiLoadingData; } }
    public UIGodBlessData UIGodBless { get { if (_uiGodBless == null) { _uiGodBless = new UIGodBlessData(); } return _uiGodBless; } }
    public MasterData UIMasterData { get { if (_uiMasterData == null) { _uiMasterData = new MasterData(); } return _uiMasterData; } }
    public TaskBusiness TaskBusinessData { get { if (m_TaskBusinessData == null) { m_TaskBusinessData = new TaskBusiness(); } return m_TaskBusinessData; } }
    public BeastBusiness BeastBusinessData { get { if (m_BeastBusinessData == null) { m_BeastBusinessData = new BeastBusiness(); } return m_BeastBusinessData; } }
    public OpenFunctionBusiness OpenFunctionData { get { if (m_OpenFunctionData == null) { m_OpenFunctionData = new OpenFunctionBusiness(); } return m_OpenFunctionData; } }
    public MonsterHuntData MonsterHuntData { get { if (m_MonsterHuntData == null) { m_MonsterHuntData = new MonsterHuntData(); } return m_MonsterHuntData; } }
    public BagData BagData { get { if (bagData == null) { bagData = new BagData(); } return bagData; } }
    public EightDayBusiness EightDayData { get { if (m_EightDayData == null) { m_EightDayData = new EightDayBusiness(); } return m_EightDayData; } }
    public ExpeditionModel ExpeditionModel { get { if (_ExpeditionModel == null) { _ExpeditionModel = new ExpeditionModel(); } return _ExpeditionModel; } }
    public MasterTreasureModel MasterTreasureModel { get { if (_MasterTreasureModel == null) { _MasterTreasureModel = new MasterTreasureModel(); } return _MasterTreasureModel; } }
    public SkyMonsterModel SkyMonsterModel { get { if (_SkyMonsterModel == null) { _SkyMonsterModel = new SkyMonsterModel(); } return _SkyMonsterModel; } }
    public MonsterRideDataMng MonsterRideDataMng { get { if (_MonsterRideDataMng == null) { _MonsterRideDataMng = new MonsterRideDataMng(); } return _MonsterRideDataMng; } }
    public StoneListData StoneListManager { get { if (m_StoneListManager == null) { m_StoneListManager = new StoneListData(); } return m_StoneListManager; } }
    public UIChargeData UIChargeData { get { if (_uiChargeData == null) { _uiChargeData = new UIChargeData(); } return _uiChargeData; } }
    public NameplateDataMng NameplateDataMng { get { if (this._NameplateDataMng == null) { this._NameplateDataMng = new NameplateDataMng(); } return this._NameplateDataMng; } }
    public LuckyWheelMng LuckyWheelMng { get { if (_LuckyWheelMng == null) { _LuckyWheelMng = new LuckyWheelMng(); } return _LuckyWheelMng; } }
    public UISevenVSSevenData UISevenVSSevenDataMgr { get { if (_uiSevenVSSevenDataMgr == null) { _uiSevenVSSevenDataMgr = new UISevenVSSevenData(); } return _uiSevenVSSevenDataMgr; } }
    public TeamData TeamData { get { if (this._teamData == null) { this._teamData = new TeamData(); } return this._teamData; } }

    /// <summary>
    /// Set only after every table load in InitXMLData has returned. If one throws partway, the flag
    /// stays false and the next call starts again from the top.
    /// </summary>
    static bool XMLDataIsInited = false;
    /// <summary>
    /// Static, but it reads the singleton Ins. Calling it therefore creates Ins if needed, and it
    /// builds MasterData and ActivityBusiness through their getters.
    /// </summary>
    public static void InitXMLData()
    {
        if (XMLDataIsInited)
            return;
        //初始化战斗掉落物数据
        ViSealedXMLHashDB<BattleDropData, BattleDropDataCollect>.Data(0);

        ViSealedXMLDB<RewardDatalist>.GetData(0);

        //初始化第一个副本，用于建筑界面枷锁时显示所需副本名称
        SpaceData spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(ViSealedXMLDB<MissionDatalist>.GetData(0).missionList[0].SpaceDataID);
        SpaceCheckData checkData = spaceData.CheckData.Data;
        //强化
        Dictionary<int, Dictionary<int, DominateEquip>> result1 = Ins.UIMasterData.DominateEquipDatas;
        // None of result1 to result9 is read again, so these lines matter only for what the
        // MasterData getters do when first read.
        Dictionary<int, DominateEquipStrength> result2 = Ins.UIMasterData.DominateEquipStrengthDatas;
        Dictionary<int, DominateEquipBreak> result3 = Ins.UIMasterData.DominateEquipBreakDatas;
        Dictionary<int, DominateEquipStar> result4 = Ins.UIMasterData.DominateEquipStarDatas;
        Dictionary<int, DominateEquipRankUp> result5 = Ins.UIMasterData.DominateEquipRankUpDatas;
        Dictionary<int, DominateEquipStrengthMaster> result6 = Ins.UIMasterData.DominateEquipStrengthMasterDatas;
        Dictionary<int, DominateEquipStarMaster> result7 = Ins.UIMasterData.DominateEquipStarMasterDatas;
        Dictionary<int, DominateEquipRankMaster> result8 = Ins.UIMasterData.DominateEquipRankMasterDatas;
        Dictionary<int, DominateEquipUnlock> result9 = Ins.UIMasterData.DominateEquipUnlockDatas;
        // Sets the festival receive state to 1. Because this sits inside the guard, it happens
        // only on the call that completes the init.
        Ins.AcitivityBusiness.SetFestivalReceiveState(1);
        XMLDataIsInited = true;

        // Runs after the flag is set, so a failure here does not cause the table loads to repeat.
        AndroidPushMgr.getInstance();
    }
}
