/*
 * Acts as the client-side hub for the local player: a lazily created singleton that Start binds to
 * the player entity, attaching property-change callbacks that push avatar, mount, wing and
 * guardian data into cCharacterManager and restart quests. Hero queries prefer the _BattleHero
 * list set by SetBattleHeroEntitys and fall back to the player's owned heroes, with a shared
 * default property for unknown IDs. Battle setup runs in two stages: the Set*Entitys methods
 * register GameBattleEntity objects with GameEntityManager, then the Create* methods and
 * _NewBattleStart spawn visible characters for entities that exist and have positive HP. Summons
 * either derive their stats from the master and spawn locally, or, in online boss mode with local
 * damage confirmation disabled, send those stats to the room and are built later by
 * SyncCreateSummonMonster from the received values. Snapshots of heroes, team level and enemies
 * taken before a battle are kept in public fields for display afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Several members read and write through the static _instance or Player.LocalPlayer instead of
/// this, so callers are expected to use the object returned by Instance rather than one built with
/// the public constructor.
/// </summary>
class LocalPlayerControler
{
    /// <summary>
    /// Accumulates samples passed to Stat: running minimum, maximum, sum, count, integer average
    /// and the latest value. The remaining public fields (_isPing, _pingDeltaTime, _rePingTime,
    /// _rePingMaxTime) are plain settings that Stat neither reads nor writes.
    /// </summary>
    public class PingStat
    {
        public bool _isPing;

        /// <summary>
        /// Starts at 0, so the first positive sample becomes the maximum.
        /// </summary>
        public int _pingMaxTime;

        /// <summary>
        /// A first sample at or above 100000 leaves the minimum at 100000, because only a strictly
        /// smaller time replaces it.
        /// </summary>
        public int _pingMinTime = 100000;

        /// <summary>
        /// Evaluates to 2000; Stat does not read it.
        /// </summary>
        public int _pingDeltaTime = 2 * 1000;

        /// <summary>
        /// Integer division truncates: samples totalling 250 over 3 calls give an average of 83.
        /// </summary>
        public int _pingAveTime;

        /// <summary>
        /// Overwritten on every Stat call, so it always holds the most recent sample only.
        /// </summary>
        public int _LastTime;

        /// <summary>
        /// Neither the count nor the sum is reset anywhere in this class, so the average covers
        /// every sample since the object was created.
        /// </summary>
        public int _pingCount;

        public int _pingTimeSum;

        public int _rePingTime;

        /// <summary>
        /// Initialized to 5; Stat does not use it.
        /// </summary>
        public int _rePingMaxTime = 5;

        public PingStat()
        {
        }

        /// <summary>
        /// Keeps running min, max and integer average. _pingMinTime starts high so the first sample
        /// replaces it.
        /// </summary>
        public void Stat(int time)
        {
            if (time < _pingMinTime)
                _pingMinTime = time;
            if (time > _pingMaxTime)
                _pingMaxTime = time;
            // The average is rebuilt from the running sum each time rather than updated
            // incrementally. For example, samples 3000 and then 5000 leave sum 8000, count 2 and
            // average 4000.
            _pingTimeSum += time;
            ++_pingCount;
            _pingAveTime = _pingTimeSum / _pingCount;
            _LastTime = time;
        }

        /// <summary>
        /// Declared without override, so it hides object.ToString: a call through an object
        /// reference or implicit string conversion uses the base version, while PingTime calls it
        /// on the PingStat type and gets this one. Example: a last sample of 45000 and an average
        /// of 38500 print "45 / 38 ms", since both divisions truncate.
        /// </summary>
        public string ToString()
        {
            // Both the last and the average time are divided by 1000 before printing.
            return (_LastTime / 1000) + " / " + (_pingAveTime / 1000) + " ms";
        }
    }

    /// <summary>
    /// Set only by Start, on the singleton, and read back through the LocalPlayer property.
    /// </summary>
    private Player _localPlayer;

    /// <summary>
    /// Assigned in Start only after the hero-list check passes, so it stays 0 when Start returns
    /// early; GetLocalPlayerEntityID, IsPlayer and GetLocalBattleEntity all read it.
    /// </summary>
    private ulong _LocalPlayerEntityID;

    /// <summary>
    /// Start sets this from whether the stored player is non-null; nothing in this class sets it
    /// back to false, including End.
    /// </summary>
    public static bool LocalPlayerIsCreated = false;

    /// <summary>
    /// Handle for the WEI_SelfRevive wait event attached in Start; the event is routed to
    /// _OnSelfRevie.
    /// </summary>
    private ViAsynTupleCallback _callbackOnSelfRevive = new ViAsynTupleCallback();

    private ViAsynTupleCallback _callBackOnSelfDie = new ViAsynTupleCallback();

    /// <summary>
    /// Each ViAsynCallback handle below is passed to a CallbackList.Attach call in Start together
    /// with its handler; End calls End on several of these handles to detach them.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _JinBiCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _ExpCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _levelCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _HPCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SPCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _AvatarCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _MountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _WingCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _TrumpTemplateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _WeaponAvatarCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SpellPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SpaceServantPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViStreamUInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataHeroProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _MissionCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViTimeNode1 _pingTimerNode = new ViTimeNode1();

    /// <summary>
    /// The single PingStat exposed through PingTime and GetPingStat; samples reach it only through
    /// callers that use GetPingStat and call Stat.
    /// </summary>
    private PingStat _pingStat = new PingStat();

    /// <summary>
    /// Rebuilt by SaveInfoBeforeBattle with one entry per hero ID, in the order the IDs were
    /// passed.
    /// </summary>
    public List<ServantInfoBeforeBattle> servantsInfoBeforeBattle = new List<ServantInfoBeforeBattle>();

    /// <summary>
    /// Replaced by SaveEnemyInfoBeforeBattle, which SetBattleHeroEntitys calls for every
    /// non-LocalHero group.
    /// </summary>
    public List<HeroProperty> enemyInfo = new List<HeroProperty>();

    /// <summary>
    /// Written by SaveInvisibleServants, emptied by ClearInvisibleServants and copied out by
    /// TryGetInvisibleServants.
    /// </summary>
    public List<int> invisibleServants = new List<int>();

    /// <summary>
    /// Returned by GetLocalHeroCampBattleHeroProperty for any ID found neither in the battle list
    /// nor among owned heroes, so level, star, rank and template queries on unknown IDs read this
    /// one shared object.
    /// </summary>
    static private HeroProperty kDefaultPlayerProperty = new HeroProperty();

    /// <summary>
    /// Set together with teamExpBeforeBattle by SaveTeamInfoBeforeBattle, which
    /// SaveInfoBeforeBattle calls after the per-hero snapshot.
    /// </summary>
    public int teamLevelBeforeBattle;

    public long teamExpBeforeBattle;

    public List<BattleGroupStruct> BattleGroupList;

    /// <summary>
    /// GetBattleGroup returns this group first, followed by every entry of
    /// battleRemoteEnemyGroupList; battleEnemyGroup is not part of that result.
    /// </summary>
    public BattleGroupStruct battleSelfGroup = new BattleGroupStruct();

    public BattleGroupStruct battleEnemyGroup = new BattleGroupStruct();

    /// <summary>
    /// IsRemoteEnemyGroupListEmpty treats this list as empty when no group in it has a hero list
    /// with at least one entry.
    /// </summary>
    public List<BattleGroupStruct> battleRemoteEnemyGroupList = new List<BattleGroupStruct>();

    /// <summary>
    /// Its BattleType drives GetSpaceType and the tower-floor level override in the NPC entity
    /// overload of CreateNPC.
    /// </summary>
    public BattleSpaceProperty BattleSpaceInfo;

    /// <summary>
    /// CreateNPC treats a value equal to default(TowerSpaceInfo) as "no floor data" and otherwise
    /// reads its Floor to pick a tower level entry.
    /// </summary>
    public TowerSpaceInfo TowerSpaceInfo;

    public List<OtherDetailProperty> MultiPlayerList = new List<OtherDetailProperty>();

    /// <summary>
    /// Backing field for SweepFloor; stored as written and read back plus one.
    /// </summary>
    private int _sweepFloor;

    public Dictionary<ulong, int> BattleMonsterDic = new Dictionary<ulong, int>();

    /// <summary>
    /// Shared by every summon sent to the room from CreateSummonMonster; each send overwrites its
    /// fields in place, so it only ever describes the latest summon.
    /// </summary>
    static SummonObjectInfo SyncSummonInfo = new SummonObjectInfo();

    private static LocalPlayerControler _instance = null;

    public Dictionary<long, int> HeroLeftHPDict = new Dictionary<long, int>();

    /// <summary>
    /// Read by index in online boss mode, where a hero's pet-container index selects its displayed
    /// player name; this class never fills the list.
    /// </summary>
    public List<string> OnlineGVEPlayerNames;

    public Dictionary<long, int> LocalHeroPosIndicatorDict = new Dictionary<long, int>();

    public long OnlineGveSelfID;

    /// <summary>
    /// Lazily created singleton. Start fills in the local player.
    /// </summary>
    public static LocalPlayerControler Instance
    {
        get
        {
            // The first access creates the object with the empty constructor, so fields hold only
            // their initializers and _localPlayer stays null until Start runs.
            if (_instance == null)
            {
                _instance = new LocalPlayerControler();
            }
            return _instance;
        }
    }

    /// <summary>
    /// All state comes from field initializers; Start performs the actual binding to a player
    /// entity.
    /// </summary>
    public LocalPlayerControler()
    {
    }

    /// <summary>
    /// Returns null until Start has stored an entity on the singleton.
    /// </summary>
    public Player LocalPlayer
    {
        // This reads through the static _instance, so it assumes Instance has been used first.
        get { return LocalPlayerControler._instance._localPlayer; }
    }

    /// <summary>
    /// Formats the shared statistics through PingStat.ToString, called on the PingStat type so the
    /// hiding method is the one used.
    /// </summary>
    public string PingTime()
    {
        return _pingStat.ToString();
    }

    public PingStat GetPingStat() { return _pingStat; }

    /// <summary>
    /// The avatar value doubles as the HeroStruct key in Start and as the avatar template stored in
    /// cCharacterManager.
    /// </summary>
    private int _GetPlayerTempleteID(PlayerReceiveProperty property)
    {
        return property.Avartar.Value;
    }

    /// <summary>
    /// Callbacks are attached before the hero list check, so they stay attached even if Start
    /// returns early.
    /// </summary>
    public void Start(Player entity)
    {
        // Called on the entity before it is stored, so a null entity throws here rather than
        // reaching the null test that sets LocalPlayerIsCreated.
        entity.StartBattleProperty();

        // Written to the static singleton rather than this, so the LocalPlayer property, which
        // reads _instance, sees the new entity.
        LocalPlayerControler._instance._localPlayer = entity;

        LocalPlayerIsCreated = (LocalPlayerControler._instance._localPlayer != null);

        //
        // On Self Revive
        //
        entity.Caller.Attach((uint)ViBattleProperty.WaitEventID.WEI_SelfRevive, _instance._callbackOnSelfRevive, _instance._OnSelfRevie);

        // Every property callback below is attached to this one property object of the entity.
        PlayerReceiveProperty p = entity.Property;

        // The gold and experience handles both watch the same ResValueList, so any change in that
        // list raises both handlers.
        p.ResValueList.CallbackList.Attach(_JinBiCallback,_instance._OnJinBiUpted);
        p.ResValueList.CallbackList.Attach(_ExpCallback,_instance._OnExpUpted);
        p.Level.CallbackList.Attach(_levelCallback,_instance._OnLevelUpted);
        p.SpaceServantPropertyList.CallbackList.Attach(_SpaceServantPropertyCallback,_instance._SpaceServantListUpdate);
        p.Avartar.CallbackList.Attach(_AvatarCallback, _instance._OnAvatarUpdated);
        // Mount changes are observed on DominateCommonProperty as a whole, and _OnMountUpdated
        // then recomputes the ride mode from BeastMount.
        p.DominateCommonProperty.CallbackList.Attach(_MountCallback, _instance._OnMountUpdated);
        p.Wing.CallbackList.Attach(_WingCallback, _instance._OnWingUpdated);
        // Guardian template changes go to _OnTrumpDataUpdated, which uses a separate guardian
        // refresh flag instead of the avatar flag.
        p.TrumpTemplateID.CallbackList.Attach(_TrumpTemplateCallback, _instance._OnTrumpDataUpdated);
        p.NowMissionID.CallbackList.Attach(_MissionCallBack,_instance._OnMissionUpted);
        // QuestManager is started with the current mission immediately; later mission changes
        // restart it through _OnMissionUpted.
        QuestManager.Instance.Start(p.NowMissionID.Value);

        // An empty hero list is treated as a server error and the avatar setup is skipped.
        if (p.HeroPropertyList.Count() <= 0)
        {
            HayUtil.Debug.LogError("[server error]hero list is empty!");
            return;
        }

        // Stored only after the hero-list check, so GetLocalPlayerEntityID keeps returning 0
        // whenever Start bailed out before this point.
        LocalPlayerControler._instance._LocalPlayerEntityID = entity.ID;
        ulong PlayerEntityID = entity.ID;

        // Local Player Avatar
        HeroStruct HeroTemple = ViSealedDB<HeroStruct>.GetData(_GetPlayerTempleteID(p));
        // A missing hero template for the avatar, or an entity ID of 0, stops setup; the ID is
        // unsigned, so the test "<= 0" only ever matches 0.
        if (HeroTemple == null || PlayerEntityID <= 0)
        {
            HayUtil.Debug.LogError("cannot find hero info:" + PlayerEntityID);
            return;
        }

        // 更新本地可控制角色包容器
        {
            cCharacterManager.NeedRefreshLocalPlayerAvatar = true;
            // The player's avatar fields in cCharacterManager are keyed by the entity ID and the
            // avatar template resolved above.
            cCharacterManager.LocalPlayerID = PlayerEntityID;
            cCharacterManager.LocalPlayerAvatarTempalte = (uint)_GetPlayerTempleteID(p);
            // A mount ID that is absent from the beast table falls back to no mount (0).
            if (Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value > 0)
            {
                if (ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Verify(Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value))
                {
                    // The stored mount template is the beast's RideMode, not the beast ID;
                    // _OnMountUpdated compares against this same derived value.
                    cCharacterManager.LocalPlayerMountTempalte = (uint)ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData((uint)Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value).RideMode;
                }
                else
                {
                    cCharacterManager.LocalPlayerMountTempalte = 0;
                }
            }
            else
            {
                cCharacterManager.LocalPlayerMountTempalte = 0;
            }
            // The wing model name is resolved from the preview ID; _OnWingUpdated repeats this
            // lookup on every wing change.
            cCharacterManager.LocalPlayerWingMainName = HeroWingData.GetWingModelNameByPreviewID(Player.LocalPlayer.Property.Wing.Value);

            cCharacterManager.LocalPlayerPosition = Vector3.zero;
            cCharacterManager.LocalPlayerName = entity.Name;
            cCharacterManager.LocalPlayerBadgetId = Player.LocalPlayer.Property.BadgeActiveID.Value;
            cCharacterManager.LocalPlayerAngleY = 0.0f;

            // The refresh flag is set again after all the avatar fields are written.
            cCharacterManager.NeedRefreshLocalPlayerAvatar = true;
        }

        //缓存玩家已穿戴的饰品
        Player.LocalPlayer.m_EquipIDList.Clear();
        // Cached equip template IDs are rebuilt from scratch on every Start.
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataEquipProperty>> kPair in p.EquipPropertyList.Array)
        {
            // Only template IDs are cached, one per entry of EquipPropertyList, in the
            // dictionary's enumeration order.
            Player.LocalPlayer.m_EquipIDList.Add((int)kPair.Value.Property.TemplateId);
        }

        //初始化支配属性加成
        AttributeControler.Instance.UpdateDominateAttr();

        //清除服务端的new小红点标记及NameplateSelected更新
        if ((null != UIDataMgr.Ins) && (null != UIDataMgr.Ins.NameplateDataMng))
        {
            // Both the UI data manager and its nameplate manager may be absent at this point, so
            // the reset is skipped without logging when either is null.
            UIDataMgr.Ins.NameplateDataMng.ResetNewList();
        }
    }


    /// <summary>
    /// Returns a new list on each call, filled by the player's element filter.
    /// </summary>
    public List<HeroProperty> TryGetListByElement( int element)
    {
        List<HeroProperty> list = new List<HeroProperty>();
        Player.LocalPlayer.GetHeroListByElement(ref list, element);
        return list;
    }

    /// <summary>
    /// Appends the heroes returned by GetHeroList(ref …, 0) to the caller's list without clearing
    /// it, so entries from earlier calls remain.
    /// </summary>
    public void TryGetList(int definitionType, ref List<HeroProperty> list)
    {
        // Unknown types map to 1.
        definitionType = GetTypeByIndex(definitionType);
        List<HeroProperty> TryGetList = new List<HeroProperty>();
        Player.LocalPlayer.GetHeroList(ref TryGetList, 0);
        for (int i = 0; i < TryGetList.Count; i++)
        {
            list.Add(TryGetList[i]);
        }
    }
    /// <summary>
    /// Identity for 0 through 5; any other value, including negatives, becomes 1. For example 3
    /// gives 3 and 7 gives 1.
    /// </summary>
    private int GetTypeByIndex(int definitionType)
    {
        switch (definitionType)
        {
            case 0:
                return 0;
            case 1:
                return 1;
            case 2:
                return 2;
            case 3:
                return 3;
            case 4:
                return 4;
            case 5:
                return 5;
            default:
                return 1;
        }
    }

    /// <summary>
    /// The main hero's signed ID is cast to unsigned to match the entity ID type used elsewhere.
    /// </summary>
    private ulong _GetLocalServantID()
    {
        return (ulong)LocalPlayer.GetMainHero().ID;
    }

    /// <summary>
    /// This is the main hero's level, not the account level; IsArriveMaxLevel and
    /// GetRoleExpProcessPercent both use it as the reference level.
    /// </summary>
    public int GetLocalServantLevel()
    {
        return LocalPlayer.GetMainHero().Level;
    }

    /// <summary>
    /// The result can be null for a template absent from the table, the case Start checks for when
    /// it reads HeroStruct.
    /// </summary>
    public HeroStruct GetLocalPlayerTemplate()
    {
        HeroStruct info = ViSealedDB<HeroStruct>.GetData(LocalPlayer.GetMainHero().TemplateId);
        return info;
    }

    /// <summary>
    /// Same lookup as GetStarLevelOfEnitity; an unknown ID yields the star of the shared default
    /// property.
    /// </summary>
    public int GetStarLevelOnEnitity(ulong id)
    {
        return GetLocalHeroCampBattleHeroProperty(id).Star;
    }

    /// <summary>
    /// Detaches the property callbacks attached in Start.
    /// </summary>
    public void End()
    {
        // End only detaches callback handles; _localPlayer, _LocalPlayerEntityID and
        // LocalPlayerIsCreated keep their values.
        _JinBiCallback.End();
        _ExpCallback.End();
        _levelCallback.End();
        _HPCallback.End();
        _AvatarCallback.End();
        _WeaponAvatarCallback.End();
        _ServantCallback.End();
        _SpaceServantPropertyCallback.End();
        _MissionCallBack.End();

    }

    void _OnSelfRevie(uint eventID)
    {
    }

    void _OnExpUpted(uint eventID, ViReceiveDataNode node, object oldValue)
    {
    }

    /// <summary>
    /// The level-up effect needs a spawned character and is skipped when GetCharacter returns null,
    /// while the UI sound plays in either case.
    /// </summary>
    void _OnLevelUpted(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (Player.LocalPlayer.GetCharacter() != null)
        {
            Player.LocalPlayer.GetCharacter().LevelUp();
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.EmUISound.UISound_PLAYER_CharLevelup], 100, 1f);
    }

    void _OnJinBiUpted(uint eventID, ViReceiveDataNode node, object oldValue)
    {
    }

    public void _OnSpellUpdate(uint eventID, ViReceiveDataNode node, object old)
    {
    }

    public void _SpaceServantListUpdate(uint eventID, ViReceiveDataNode node, object old)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataSpaceServantProperty>> kPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            ReceiveDataServantList servants = kPair.Value.Property.Servants;
            for (int i = 0; i < ReceiveDataServantList.Count; ++i)
            {
            }
        }
    }

    /// <summary>
    /// Reads the mission ID from the player property rather than from the node argument, and
    /// restarts QuestManager on every change.
    /// </summary>
    void _OnMissionUpted(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        QuestManager.Instance.Start(Player.LocalPlayer.Property.NowMissionID.Value);
    }

    /// <summary>
    /// The cast to uint selects the template overload of OnClickNPC, which only logs and closes
    /// submenus; a value above uint.MaxValue loses its high bits.
    /// </summary>
    public void OnClickNPCByTemplate(ulong uiNPCID)
    {
        OnClickNPC((uint)uiNPCID);
    }

    /// <summary>
    /// Treats the argument as an entity ID: after logging and closing submenus it resolves the
    /// entity and forwards its TemplateID to the uint overload, which logs and closes submenus a
    /// second time. An ID with no registered entity stops after the first pass.
    /// </summary>
    public void OnClickNPC(ulong uiNPCID)
    {
        HayUtil.Debug.LogWarning("点击NPC：" + uiNPCID);
        AllWndInstance.Instance.MainWndInstance.CloseSubMenus();
        GameBattleEntity kEntity = GameEntityManager.Get(uiNPCID);
        if (kEntity != null)
        {
            uint temp = kEntity.TemplateID;
            OnClickNPC(temp);
        }
        int index = GetCurQuestMapIdx();
    }

    //传送门NPC
    bool _IsTransferNPC(uint uiNPCTemplate)
    {
        // True only for the single template configured as VALUE_TransferNPCID.
        return uiNPCTemplate == (int)ConstValue.VALUE_TransferNPCID;

    }

    /// <summary>
    /// Only the touch-notice and formation windows lead to an action here; any other value,
    /// including the arena window and WND_ReHeroList, returns without effect.
    /// </summary>
    void _ShowWin(WndModuleDefine.WNDMODULE win)
    {
        switch (win)
        {
            case WndModuleDefine.WNDMODULE.WND_TouchNotice:
                // The notice body is the Name of UI text entry 100 and the title is empty.
                string strText = ViSealedDB<UITextStruct>.Data(100).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strText);
                break;
            case WndModuleDefine.WNDMODULE.WND_ARENAMAIN:
                break;
            case WndModuleDefine.WNDMODULE.WND_FORMATION:
                // The formation window is opened through cWndManager as a resident window.
                cWndManager.Instance.OutCallActiveResidentWnd(win);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps an NPC task kind to a window request; Bar, Task and Mail all show the same touch
    /// notice, while Copy, NameBoard, Trial and any unlisted value do nothing.
    /// </summary>
    public void ShowTaskWin(NPCTaskWinData data)
    {
        switch (data)
        {
            case NPCTaskWinData.RoleBoard:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_ReHeroList);
                break;
            case NPCTaskWinData.Bar:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.Copy:
                break;
            case NPCTaskWinData.PVP:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
                break;
            case NPCTaskWinData.Task:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.NameBoard:
                break;
            case NPCTaskWinData.Mail:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.Trial:
                break;
        }
    }

    private void _ShowNPCTaskWin(uint npcTempleteID)
    {
        NPCTaskStruct data = new NPCTaskStruct();
        // A task entry for the NPC takes priority over the tower check below.
        if (NPCTaskDicManager.Instance().TryGetByNPC((int)npcTempleteID, ref data))
        {
            // The task table stores the window kind as NPCTaskID, cast straight to NPCTaskWinData;
            // a value outside the listed cases reaches no branch in ShowTaskWin.
            ShowTaskWin((NPCTaskWinData)data.NPCTaskID.Value);
            return;
        }

        // Template 9101 opens the tower formation window when no task entry exists for the NPC.
        if (npcTempleteID == 9101) // 爬塔
        {
            AllWndInstance.Instance.FormationWndInstance.SetTowerFormationData();
            _ShowWin(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
    }


    /// <summary>
    /// Same lookup as _ShowNPCTaskWin, but only reports whether a task entry exists; the filled
    /// data is discarded.
    /// </summary>
    bool _IsTaskNPC(uint npcTempleteID)
    {
        NPCTaskStruct data = new NPCTaskStruct();
        if (NPCTaskDicManager.Instance().TryGetByNPC((int)npcTempleteID, ref data))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Template overload: logs and closes the main window's submenus and opens nothing else.
    /// </summary>
    public void OnClickNPC(uint uiNPCTemplate)
    {
        HayUtil.Debug.LogWarning("点击NPC：" + uiNPCTemplate);
        AllWndInstance.Instance.MainWndInstance.CloseSubMenus();
    }

    public void OnClickClearSpaceRewardBt()
    {
        // While a specific task is active, the button starts a fixed battle. Otherwise it returns
        // to space 0.
        if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Find(obj => obj.TableData.ID == 101050) != null)
        {
            UIFrameCheck.EnableUICamera(true);
            // The hero list {1001} and mission 20106 are passed as given;
            // StartBattleWithoutFormation snapshots hero 1001 before sending the request, so that
            // hero has to be owned.
            LocalPlayerControler.Instance.StartBattleWithoutFormation(new List<int> { 1001 }, 20106);
        }
        else
        {
            // With no local player this branch does nothing.
            if (Player.LocalPlayer != null)
            {
                // The player is sent to space 0 and the HP window is shown again.
                PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, 0);
                AllWndInstance.Instance.HPWndWndInstance.ShowHP(true);
            }
        }
    }

    public void _OnAvatarUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (Player.LocalPlayer != null)
        {
            // The avatar is refreshed, and the icon panel closed, only when the template actually
            // changes.
            if (cCharacterManager.LocalPlayerAvatarTempalte != Player.LocalPlayer.Property.Avartar.Value)
            {
                cCharacterManager.LocalPlayerAvatarTempalte = (uint)Player.LocalPlayer.Property.Avartar.Value;
                // The name is refreshed together with the template so the rebuilt avatar carries
                // the current player name.
                cCharacterManager.LocalPlayerName = (string)Player.LocalPlayer.Property.PlayerName;
                cCharacterManager.NeedRefreshLocalPlayerAvatar = true;

                // The icon-change panel's back handler is invoked with null, as if its back button
                // were pressed, before message 20071 is shown.
                AllWndInstance.Instance.ChangePlayerIconIns.Comp._BackBtnOnClick(null);
                UICommon.ShowMessage(20071);
            }
        }
    }

    public void _OnMountUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {        
        if (Player.LocalPlayer != null)
        {
            // Starts at 0 so that a non-positive mount ID or one missing from the beast table
            // means "no mount", the same rule Start applies.
            int rideMode = 0;
            if (Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value>0
                && ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Verify(Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value))
            {
                rideMode = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData((uint)Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value).RideMode;
            }

            // The mount template is compared with the ride mode so that identical updates do not
            // refresh the avatar.
            if (cCharacterManager.LocalPlayerMountTempalte != rideMode)
            {
                // Mount name and refresh flag are written only on a real change, e.g. a beast
                // switch that keeps the same RideMode triggers no avatar rebuild.
                cCharacterManager.LocalPlayerMountTempalte = (uint)rideMode;
                cCharacterManager.LocalPlayerName = (string)Player.LocalPlayer.Property.PlayerName;
                cCharacterManager.NeedRefreshLocalPlayerAvatar = true;
            }
        }
    }

    /// <summary>
    /// Unlike the avatar and mount handlers there is no change check: every wing update resolves
    /// the model name again and requests an avatar refresh.
    /// </summary>
    public void _OnWingUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (null != Player.LocalPlayer)
        {
            cCharacterManager.LocalPlayerWingMainName = HeroWingData.GetWingModelNameByPreviewID(Player.LocalPlayer.Property.Wing.Value);
            cCharacterManager.NeedRefreshLocalPlayerAvatar = true;
        }
    }

    /// <summary>
    /// Guardian changes raise NeedRefreshLocalPlayerGuardian instead of the avatar flag, and an
    /// update carrying the template ID already stored is ignored.
    /// </summary>
    public void _OnTrumpDataUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (Player.LocalPlayer != null)
        {
            if (cCharacterManager.mLocalPlayerGuardianTemplateID != Player.LocalPlayer.Property.TrumpTemplateID.Value)
            {
                cCharacterManager.mLocalPlayerGuardianTemplateID = Player.LocalPlayer.Property.TrumpTemplateID.Value;
                cCharacterManager.NeedRefreshLocalPlayerGuardian = true;
            }
        }
    }

    public void PickUp(uint uiLootID)
    {
        if (LocalPlayer != null)
        {
        }
    }

    public int GetTodaySpaceCount(uint uiSpaceID)
    {
        return 0;
    }

    public int GetTotalSpaceCount(uint uiSpaceID)
    {
        return 0;
    }

    public int GetCurQuestMapIdx()
    {
        return -1;
    }

    /// <summary>
    /// Narrowed to a byte; before Start has stored a player the result is 0.
    /// </summary>
    public byte GetOccupation()
    {
        if (LocalPlayer != null)
        {
            return (byte)LocalPlayer.Property.Occupation;
        }
        return (byte)0;
    }

    /// <summary>
    /// An ID found neither among battle heroes nor among owned heroes gives the default property's
    /// level rather than an error.
    /// </summary>
    public int GetLevelOfEnitity(ulong id)
    {
        return GetLocalHeroCampBattleHeroProperty(id).Level;
    }

    /// <summary>
    /// The hero's Rank is what these methods call its color; GetColorStructIDByEnitityID and
    /// GetServantIsLearn build on the same Rank value.
    /// </summary>
    public int GetColorOfEnitity(ulong id)
    {
        return Instance.GetLocalHeroCampBattleHeroProperty(id).Rank;
    }

    public int GetStarLevelOfEnitity(ulong id)
    {
        return Instance.GetLocalHeroCampBattleHeroProperty(id).Star;
    }

    /// <summary>
    /// The chosen ID is written through the ref parameter; slot 0 of Spells is never chosen by any
    /// case.
    /// </summary>
    public void GetSkillIdByColor(ulong id, int color, ref int skillID)
    {
        HeroProperty EntityProperty = Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(EntityProperty.TemplateId);

        var servantSkillsLists = new List<int>();
        GetServantSkillLists(id, ref servantSkillsLists);

        switch (color)
        {
            // Colors 1 and 2 map to spell slots 1 and 2. The INGNORE and PASSIVITY types map to
            // slots 3 and 4. Any other value yields 0.
            case 1:  skillID = (int)kServant.Spells[1].SpellKey; break;
            case 2:  skillID = (int)kServant.Spells[2].SpellKey; break;
            case (int)CharacterConfigDefine.SpellType.INGNORE:  skillID = (int)kServant.Spells[3].SpellKey; break;
            case (int)CharacterConfigDefine.SpellType.PASSIVITY:  skillID = (int)kServant.Spells[4].SpellKey; break;
            default: skillID = 0; break;
        }
    }

    public int GetSevantSpellLevel(ulong id, int slot)
    {
        return 0;
    }

    public void GetOwnAllSpells(ulong id, ref List<OwnSpells> skills)
    {
    }

    /// <summary>
    /// Looks only at the first GetServantSpellContainerSize() slots, indices 0 to 4, and appends
    /// every non-zero spell ID in slot order; skills is not cleared first, so repeated calls
    /// accumulate.
    /// </summary>
    public void GetOwnOpenSpells(ulong id, ref List<OwnSpells> skills)
    {
        HeroProperty EntityProperty = Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(EntityProperty.TemplateId);

        for (int j = 0; j < GetServantSpellContainerSize(); ++j)
        {
            OwnSpells ownSpells = new OwnSpells();
            ownSpells.SpellId = (uint)kServant.Spells[j].SpellKey;
            if (ownSpells.SpellId != 0)
                skills.Add(ownSpells);
        }
    }

    /// <summary>
    /// Same slot walk as GetOwnOpenSpells, but the hero property comes from the scene's enemy
    /// table, and every slot's ID, zeros included, is logged as a warning.
    /// </summary>
    public void GetEnemyOwndOpenSpells(ulong id, ref List<OwnSpells> skills)
    {
        HeroProperty EntityProperty = GameWorld.Instance.Scene.GetEnemyPlayerProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(EntityProperty.TemplateId);

        for (int j = 0; j < GetServantSpellContainerSize(); ++j)
        {
            OwnSpells ownSpells = new OwnSpells();
            ownSpells.SpellId = (uint)kServant.Spells[j].SpellKey;
            HayUtil.Debug.LogWarning("ownSpells.SpellId:" + ownSpells.SpellId);
            if (ownSpells.SpellId != 0)
                skills.Add(ownSpells);
        }
    }

    /// <summary>
    /// Scans every spell slot from 0 and returns the first whose skill type is COMMON; when none
    /// matches, spell keeps the value the caller passed in.
    /// </summary>
    public bool GetCommonSkillIDByHeroTempleteID(uint heroTempleteID, ref SpellStruct3 spell)
    {
        HeroStruct kHero = ViSealedDB<HeroStruct>.Data(heroTempleteID);
        for (int i = 0; i < kHero.Spells.Length; i++)
        {
            if (kHero.Spells[i].SpellKey.Data.SkillType == (int)CharacterConfigDefine.SpellType.COMMON)
            {
                spell = kHero.Spells[i].SpellKey.Data;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The roll skill counts as present only when its data ID is positive; otherwise rollSpell
    /// keeps its incoming value.
    /// </summary>
    public bool GetRollSkillIDByHeroTempleteID(uint heroTempleteID, ref SpellStruct3 rollSpell)
    {
        HeroStruct kHero = ViSealedDB<HeroStruct>.Data(heroTempleteID);
        if (kHero.RollSkill.Data.ID > 0)
        {
            rollSpell = kHero.RollSkill.Data;
            return true;
        }

        return false;
    }

    public int GetSevantSpellSiteById(ulong id, int uiSpellID)
    {
        HeroProperty kProperty = Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(kProperty.TemplateId);

        // Index 0 is skipped, so only slots from 1 upward are searched. A return of 0 means not
        // found.
        for (int j = 1; j < kServant.Spells.Length; j++)
        {
            // The cast yields the slot's SpellStruct3 data; the null test skips slots that give no
            // data.
            SpellStruct3 data = (SpellStruct3)kServant.Spells[j].SpellKey;
            if (data != null && data.ID == uiSpellID)
            {
                return j;
            }
        }

        return 0;
    }

    /// <summary>
    /// 创建技能。
    /// </summary>
    public static void GetServantSkillLists(ulong id, ref List<int> skills)
    {
        // Static, so it reaches the battle hero list through Instance; like GetOwnOpenSpells it
        // covers slots 0 to 4 and appends non-zero IDs without clearing the list.
        HeroProperty kProperty = Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(kProperty.TemplateId);
        for (int j = 0; j < GetServantSpellContainerSize(); ++j)
        {
            uint spellid = (uint)kServant.Spells[j].SpellKey;
            if (spellid != 0)
            {
                skills.Add((int)spellid);
            }
        }
    }

    /// <summary>
    /// Appends the four spell types in slot order on every call, without clearing the list.
    /// </summary>
    public void GetServantLearnSkillColors(ref List<int> colos)
    {
        colos.Add((int)CharacterConfigDefine.SpellType.COMMON);//槽位1
        colos.Add((int)CharacterConfigDefine.SpellType.FORCE);//槽位2
        colos.Add((int)CharacterConfigDefine.SpellType.INGNORE);//槽位3
        colos.Add((int)CharacterConfigDefine.SpellType.PASSIVITY);//槽位4
    }

    /// <summary>
    /// 生成Master技能。
    /// </summary>
    public void GetServantSkillsByTemplete(uint template, ref List<uint> skiillIDs)
    {
        // Unlike the container-size loops, this runs over every slot from 1 to Spells.Length - 1,
        // so it can reach slots beyond index 4.
        HeroStruct HeroPassive = ViSealedDB<HeroStruct>.Data(template);
        for (int i = 1; i < HeroPassive.Spells.Length; ++i)
        {
            // Slot 0 is skipped and empty spells (ID 0) are dropped.
            _TreGetValidServantSkill(HeroPassive.Spells[i].SpellKey.Data.ID, ref skiillIDs);
        }
    }

    /// <summary>
    /// Filter for template skills: 0 marks an empty slot and is dropped, while any other ID is
    /// appended, duplicates included.
    /// </summary>
    void _TreGetValidServantSkill(int spellid, ref List<uint> skillIDs)
    {
        if (spellid == 0)
            return;
        skillIDs.Add((uint)spellid);
    }

    /// <summary>
    /// 创建技能。
    /// </summary>
    public static void GetServantSkillListsNotIncludeCommon(ulong id, ref List<int> skills)
    {
        // Same slots 0 to 4 as GetServantSkillLists, minus spells whose table entry has skill type
        // COMMON; each non-zero ID costs one spell table lookup.
        HeroProperty kProperty = Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(kProperty.TemplateId);
        for (int j = 0; j < GetServantSpellContainerSize(); ++j)
        {
            uint spellid = (uint)kServant.Spells[j].SpellKey;
            if (spellid != 0 && _IsCommonSpell(spellid) == false)
            {
                skills.Add((int)spellid);
            }
        }

    }

    //技能是否解锁
    public static bool GetServantIsLearn(ulong id, byte solt)
    {
        // A slot is unlocked once the hero's rank reaches that slot's required rank. solt must be
        // within OpenSpellRankList.
        if (Instance.GetLocalHeroCampBattleHeroProperty(id).Rank >= ConstValue.VALUE_OpenSpellRankList.Value[solt])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resolves the ID through the spell table and defers to the SpellStruct3 overload, which reads
    /// SkillType without a null test, so the ID has to exist in the table.
    /// </summary>
    static bool _IsCommonSpell(uint spellid)
    {
        SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(spellid);
        return _IsCommonSpell(skill);
    }

    static bool _IsCommonSpell(SpellStruct3 data)
    {
        if (data.SkillType == (int)CharacterConfigDefine.SpellType.COMMON)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 技能条容器默认开5个格子；
    /// 第1格非常规技能，
    /// 2-4格-战气技能，
    /// 5-7为蛮力技能，
    /// 8-9，为无视技能；
    /// 10-12,为被动技能；
    /// </summary>
    /// <returns></returns>
    public static int GetServantSpellContainerSize()
    {
        // Every slot loop that uses this size therefore covers indices 0 through 4.
        return 5;
    }

    public static int GetSpellPointCDTime()
    {
        // Time values here are in hundredths of a second and the result is in seconds. For
        // example, recovery at 10000, a SpellPointRecTime of 30 and a server time of 11000 give
        // 10000 + 3000 - 11000 = 2000, which becomes 20 seconds. A value of zero or less resets to
        // the full SpellPointRecTime.
        int ReTime = (int)Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SPELLPOINT_RECOVER).Time + (int)ConstValue.SpellPointRecTime * 100 - (int)ViTimerInstance.SeverTime;
        // The division truncates, so a remaining 2050 hundredths becomes 20 seconds.
        ReTime = ReTime <= 0 ? (int)ConstValue.SpellPointRecTime : ReTime / 100;
        return ReTime;
    }

    /// <summary>
    /// 剩余英灵位置
    /// </summary>
    public int GetMaxSpaceServant()
    {
        // Counts occupied slots across every saved lineup, so a hero placed in two lineups is
        // counted twice.
        int count = 0;
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataSpaceServantProperty>> kPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            ReceiveDataServantList servants = kPair.Value.Property.Servants;
            // ReceiveDataServantList.Count is a fixed slot count. Empty slots hold 0.
            for (int i = 0; i < ReceiveDataServantList.Count; ++i)
            {
                if (servants[i].Value != 0)
                {
                    ++count;
                }
            }
        }
        return count;
    }

    public int GetALiveSpaceServant()
    {
        // Walks the same slots as GetMaxSpaceServant and then calls it, so every lineup is
        // traversed twice per call.
        int count = 0;
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataSpaceServantProperty>> kPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            ReceiveDataServantList servants = kPair.Value.Property.Servants;
            for (int i = 0; i < ReceiveDataServantList.Count; ++i)
            {
                if (servants[i].Value == 0)
                {
                    continue;
                }

                if (GetServantState(servants[i].Value) == ((int)CharacterConfigDefine.ServantState.ATBATTLE))
                {
                    ++count;
                }
            }
        }
        // This is the number of occupied slots minus the slots whose hero is in battle.
        // GetServantState currently always reports NORMAL.
        int liveServant = GetMaxSpaceServant() - count;
        return liveServant;
    }

    //本地获取对象ID，返回当前英灵属性对象
    public HeroProperty GetLocalHeroCampBattleHeroProperty(ulong id)
    {
        // Heroes in the current battle take priority over the owned hero list. An unknown ID
        // returns a shared default property, never null.
        if (_BattleHero != null)
        {
            foreach (HeroProperty kHero in _BattleHero)
            {
                if (kHero.ID == (long)id)
                {
                    return kHero;
                }
            }
        }
        ReceiveDataHeroProperty p = LocalPlayer.GetHeroByID((long)id);
        // The shared kDefaultPlayerProperty is returned by reference, so callers must not modify
        // it.
        return p != null ? (HeroProperty)p : kDefaultPlayerProperty;
    }

    //本地英灵判断
    public bool IsHero(ulong id)
    {
        // Owned heroes are checked first, then the heroes in the current battle.
        ReceiveDataHeroProperty p = Player.LocalPlayer.GetHeroByID((long)id);
        if (p != null)
        {
            return true;
        }
        if (_BattleHero == null)
        {
            return false;
        }
        // Compared as long, matching the signed ID type of HeroProperty.
        for (int i = 0; i < _BattleHero.Count; i++)
        {
            if (_BattleHero[i].ID == (long)id)
            {
                return true;
            }
        }
        return false;
    }

    //获得天赋背包的单个装备  
    public bool IsHaveDecorationInBAG(int templateId)
    {
        ReceiveDataHeroProperty kHero = LocalPlayer.GetHero(templateId);
        ulong iIndex = (ulong)(kHero != null ? kHero.ID.Value : (long)0);
        int Color = GetColorStructIDByEnitityID(iIndex);
        GameUnitRankStruct kTempItem = ViSealedDB<GameUnitRankStruct>.Data(Color);
        //是否有超过5条通用属性的饰品
        bool isHaveNoBestItem = false;
        return isHaveNoBestItem;
    }

    /// <summary>
    /// Accepts the inclusive range Def_Sword through Def_UniversalEquipment of
    /// ItemManagerProfessional; anything below or above it is rejected.
    /// </summary>
    bool _IsSlotValid(int slotType)
    {
        int SlotType = slotType;
        if (SlotType < (int)CharacterConfigDefine.ItemManagerProfessional.Def_Sword || SlotType > (int)CharacterConfigDefine.ItemManagerProfessional.Def_UniversalEquipment)
            return false;
        return true;
    }

    bool _IsTheItem(ReceiveDataItemProperty item, GameUnitRankStruct tempItem, int slotType)
    {
        return false;
    }

    /// <summary>
    /// 获得服务器属性
    /// </summary>
    /// <param name="ServantTemplate"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public bool GetDecorationListByServantTemplete(int ServantTemplate, ref List<ReceiveDataItemProperty> list)
    {
        return true;
    }

    /// <summary>
    /// 获得服务器属性
    /// </summary>
    /// <param name="ServantTemplate"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public bool GetEquipListByServantTemplete(uint ServantTemplate, ref List<ReceiveDataItemProperty> list)
    {
        return true;
    }

    /// <summary>
    /// 0 and any unlisted value give COLOR_READ, 1 gives COLOR_GOLD and 2 gives COLOR_PINK.
    /// </summary>
    public int GetColorIdOfWeaponColor(int color)
    {
        int ColorId = 0;
        switch (color)
        {
            case 0:
                ColorId = (int)CharacterConfigDefine.ColorUgrade.COLOR_READ;
                break;
            case 1:
                ColorId = (int)CharacterConfigDefine.ColorUgrade.COLOR_GOLD;
                break;
            case 2:
                ColorId = (int)CharacterConfigDefine.ColorUgrade.COLOR_PINK;
                break;
            default:
                ColorId = (int)CharacterConfigDefine.ColorUgrade.COLOR_READ;
                break;
        }
        return ColorId;
    }

    public int GetServantState(int uiServantTemplate)
    {
        return (int)CharacterConfigDefine.ServantState.NORMAL;
    }

    public bool IsEnableOperate(ulong servantId)
    {
        // Star-up check: the chip item count is compared with HeroStarRequest.PiecesRequest
        // indexed by the current star, e.g. star 2 with PiecesRequest {10, 20, 40} needs 40 chips.
        // The Star < QUALITY_MAX test runs first, so the table is only indexed for stars below
        // that cap.
        HeroProperty m_kProperty = GetLocalHeroCampBattleHeroProperty(servantId);
        //服务器属性
        HeroStruct kServant = ViSealedDB<HeroStruct>.Data(m_kProperty.TemplateId);
        //如果有突破材料则亮起
        if (m_kProperty.Star < (int)CharacterConfigDefine.ServantState.QUALITY_MAX && Player.LocalPlayer.GetItemCount((int)kServant.ChipID) >= ViSealedDB<HeroStarRequest>.Data(kServant.ID).PiecesRequest[m_kProperty.Star])
        {
            return true;

        }
        //如果有5个以上通用饰品则亮起
        List<ReceiveDataItemProperty> list = new List<ReceiveDataItemProperty>();
        Instance.GetDecorationListByServantTemplete(m_kProperty.TemplateId, ref list);
        // Exactly 6 decorations counts as a full set.
        if (list.Count == 6)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// isArriveMaxLevel holds the negation of IsArriveMaxLevel, so it is true while the hero is
    /// still below its level cap; the flags are computed first and combined in a fixed order at the
    /// end.
    /// </summary>
    public bool IsEnableOperate(MateCommonInfo info)
    {
        //本身是否有背包红点显示
        bool isGreenBar = false;
        //精魂是否足够支持等阶
        bool bChipEnoughForUpGrade = Instance.IsChipEnoughForUpGrade(info);
        //没有达到最大等级
        bool isArriveMaxLevel = !Instance.IsArriveMaxLevel(info);
        //质量没有达到最大等级
        bool isServantQualityNotArrivedMax = Instance.IsServantQualityNotArrivedMax(info);
        //是否有突破道具
        bool isOwnStarUPItem = false;
        //突破材料足够
        HeroProperty kHero = (HeroProperty)LocalPlayer.GetHero(info.TemplateID);
        // Star-up items count as available whenever the owned hero's star is below QUALITY_MAX and
        // its TemplateId is positive.
        if (kHero.TemplateId > 0) isOwnStarUPItem = kHero.Star < (int)CharacterConfigDefine.ServantState.QUALITY_MAX;
        //是否有超过5条通用饰品
        List<ReceiveDataItemProperty> list = new List<ReceiveDataItemProperty>();
        Instance.GetDecorationListByServantTemplete(info.TemplateID, ref list);
        bool isHaveNoBestItem = list.Count == 6;

        // A locked hero shows the prompt only when it has enough fragments to unlock. The other
        // checks are ignored.
        if (info.Locked)
            return info.Frag >= info.Needfrag;
        if (isGreenBar && isArriveMaxLevel)
            return true;
        // This prompt needs all three conditions together: enough fragments, quality below max and
        // star below max.
        if (bChipEnoughForUpGrade && isServantQualityNotArrivedMax && isOwnStarUPItem)
            return true;
        if (isHaveNoBestItem)
            return true;

        return false;
    }

    /// <summary>
    /// Any positive spell point count is enough; the cost of a particular upgrade is not consulted.
    /// </summary>
    public bool IsSpellPointEnoughForSkillUP()
    {
        return Player.LocalPlayer.SpellPoint > 0;
    }

    /// <summary>
    /// Any rank not listed falls back to the same sprite name as COLOR_WHITE.
    /// </summary>
    public string GetRankSpriteName(int type, int colorRank)
    {
        switch (colorRank)
        {
            case (int)CharacterConfigDefine.ColorReward.COLOR_NOIDEA:
                return "HeroHui";
            case (int)CharacterConfigDefine.ColorReward.COLOR_WHITE:
                return "HeroBai";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GREEN:
                return "HeroLv";
            case (int)CharacterConfigDefine.ColorReward.COLOR_BLUE:
                return "HeroLan";
            case (int)CharacterConfigDefine.ColorReward.COLOR_PURPLE:
                return "HeroZi";
            case (int)CharacterConfigDefine.ColorReward.COLOR_ORANGE:
                return "HeroCheng";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GOLD:
                return "HeroJin";
            case (int)CharacterConfigDefine.ColorReward.COLOR_READ:
                return "HeroHong";
            default:
                return "HeroBai";
        }
    }

    /// <summary>
    /// Fragments take priority over rank: when suiPian is true the fragment sprite is returned
    /// whatever the rank.
    /// </summary>
    public string GetItemRankSpriteName(int rank, bool suiPian)
    {
        if (suiPian) return "Suipian";

        switch (rank)
        {
            case (int)CharacterConfigDefine.ColorReward.COLOR_NOIDEA:
                return "ItemHui";
            case (int)CharacterConfigDefine.ColorReward.COLOR_WHITE:
                return "ItemBai";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GREEN:
                return "ItemLv";
            case (int)CharacterConfigDefine.ColorReward.COLOR_BLUE:
                return "ItemLan";
            case (int)CharacterConfigDefine.ColorReward.COLOR_PURPLE:
                return "ItemZi";
            case (int)CharacterConfigDefine.ColorReward.COLOR_ORANGE:
                return "ItemCheng";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GOLD:
                return "ItemJin";
            case (int)CharacterConfigDefine.ColorReward.COLOR_READ:
                return "ItemHong";
            default:
                return "ItemBai";
        }
    }

    /// <summary>
    /// Returns the same sprite name as GetItemRankSpriteName for every input.
    /// </summary>
    public string GetEquipRankSpriteName(int rank, bool suiPian)
    {
        if (suiPian) return "Suipian";

        switch (rank)
        {
            case (int)CharacterConfigDefine.ColorReward.COLOR_NOIDEA:
                return "ItemHui";
            case (int)CharacterConfigDefine.ColorReward.COLOR_WHITE:
                return "ItemBai";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GREEN:
                return "ItemLv";
            case (int)CharacterConfigDefine.ColorReward.COLOR_BLUE:
                return "ItemLan";
            case (int)CharacterConfigDefine.ColorReward.COLOR_PURPLE:
                return "ItemZi";
            case (int)CharacterConfigDefine.ColorReward.COLOR_ORANGE:
                return "ItemCheng";
            case (int)CharacterConfigDefine.ColorReward.COLOR_GOLD:
                return "ItemJin";
            case (int)CharacterConfigDefine.ColorReward.COLOR_READ:
                return "ItemHong";
            default:
                return "ItemBai";
        }
    }

    /// <summary>
    /// Equal counts pass: 30 fragments against 30 needed returns true.
    /// </summary>
    public bool IsChipEnoughForUpGrade(MateCommonInfo info)
    {
        if (info.Frag >= info.Needfrag) return true;

        return false;
    }

    /// <summary>
    /// Compares with the entity ID stored by Start; before a successful Start that ID is 0, so
    /// IsPlayer(0) returns true.
    /// </summary>
    public bool IsPlayer(ulong id)
    {
        return id == GetLocalPlayerEntityID();
    }

    public bool IsChipEnoughForStarUP(ulong id)
    {
        // The current star is used directly as the PiecesRequest index, so star 0 reads
        // PiecesRequest[0].
        int level = GetStarLevelOfEnitity(id);

        int priceConfigId = GetStarAttributesStructID(id);
        int needChipCount = 0;
        int ownChipCount = 0;
        ItemStruct kChip;
        kChip = new ItemStruct();

        HeroStruct kHero;
        int templateId = Instance.GetLocalHeroCampBattleHeroProperty(id).TemplateId;
        // The chip item is taken from the hero template's ChipID, then its ID is used to count the
        // player's stock.
        kHero = ViSealedDB<HeroStruct>.Data(templateId);
        kChip = kHero.ChipID.Data;

        int starIndex = level;
        // A star level beyond the table has no upgrade cost, so the method returns false.
        if (starIndex >= kHero.StarRequest.Data.PiecesRequest.Length)
        {
            return false;
        }
        needChipCount = kHero.StarRequest.Data.PiecesRequest[starIndex];

        ownChipCount = Player.LocalPlayer.GetItemCount(kChip.ID);

        // A required count of zero is treated as "cannot upgrade".
        return (ownChipCount >= needChipCount && needChipCount > 0);
    }

    public int GetStarAttributesStructID(ulong id)
    {
        int level = GetStarLevelOfEnitity(id);
        int ConfigID = level;
        // Struct IDs combine the hero template with a level. For example, template 12 at level 3
        // gives 12003.
        ConfigID = GetServantTempleteID(id) * 1000 + ConfigID;
        return ConfigID;
    }

    public int GetServantTempleteID(ulong id)
    {
        return Instance.GetLocalHeroCampBattleHeroProperty(id).TemplateId;
    }

    /// <summary>
    /// Same template * 1000 + value layout as GetStarAttributesStructID, with the rank in place of
    /// the star: template 12 at rank 4 gives 12004, and a rank of 1000 or more would land in the
    /// next template's range.
    /// </summary>
    public int GetColorStructIDByEnitityID(ulong id)
    {
        int Color = GetColorOfEnitity(id);
        int ColorId = Color;
        ColorId = GetServantTempleteID(id) * 1000 + ColorId;
        return ColorId;
    }

    /// <summary>
    /// Strictly below QUALITY_MAX counts as not maxed; reaching the cap exactly returns false.
    /// </summary>
    public bool IsServantQualityNotArrivedMax(MateCommonInfo info)
    {
        if (info.Quality < (int)CharacterConfigDefine.ServantQuality.QUALITY_MAX)
            return true;
        return false;
    }
    
    public bool IsArriveMaxLevel(MateCommonInfo info)
    {
        // This counts as max level when the hero level reaches either the main hero's level or the
        // QUALITY_MAX cap.
        return (info.Level >= Instance.GetLocalServantLevel() || info.Level >= (int)CharacterConfigDefine.ServantState.QUALITY_MAX);
    }

    /// <summary>
    /// No clamp is applied, so 3 over 4 gives 0.75 and 5 over 4 gives 1.25.
    /// </summary>
    private float _GetPercent(long numerator, long denominator)
    {
        float percent = 0;
        // A zero denominator counts as full progress (1) rather than dividing by zero.
        if (denominator == 0)
            return 1;
        percent = ((float)numerator) / ((float)denominator);
        return percent;
    }

    /// <summary>
    /// The player's experience is divided by the requirement for the main hero's level; e.g. 450
    /// experience against a 600 requirement gives 0.75, and no upper clamp is applied.
    /// </summary>
    public float GetRoleExpProcessPercent()
    {
        long Exp = Player.LocalPlayer.Exp;
        int Level = Instance.GetLocalServantLevel();
        long LEVELEXP = _GetLevelExp(Level);
        float info = 0f;
        // This uses decimal to keep the precision of long values. A missing or zero level
        // requirement gives 0.
        if (LEVELEXP > 0) info = (float)((decimal)Exp / (decimal)LEVELEXP);
        return info;
    }

    /// <summary>
    /// The level number is used directly as the PlayerLevelStruct key; an absent entry returns 0,
    /// which GetRoleExpProcessPercent turns into 0 progress.
    /// </summary>
    private long _GetLevelExp(int levelStructID)
    {
        PlayerLevelStruct kInfo = ViSealedDB<PlayerLevelStruct>.Data(levelStructID);
        if (kInfo == null)
            return 0;
        return kInfo.m_iExp;
    }

    /// <summary>
    /// Same template * 1000 + level layout: template 12 at level 25 gives 12025.
    /// </summary>
    private int _GetLevelStructIdOfEnitityByID(ulong id, int level)
    {
        int LevelStructId = level;
        LevelStructId = GetServantTempleteID(id) * 1000 + LevelStructId;
        return LevelStructId;
    }

    /// <summary>
    /// POS1 maps to the leader points (EnterPosition or EmenyEnterPos), and POS2 to POS4 map to the
    /// three servant points, ServantEnterPos1 to 3 on the friendly side and GhostServantEnterPos1
    /// to 3 on the other.
    /// </summary>
    private ViVector3 _GetLocalEnemyCampBattleHeroEnterSpace(int _heroTribe, HeroPosEnum _heroPos)
    {
        // For the enemy camp, tribe 0 uses the friendly spawn points. Every other tribe, and all
        // offline battles, use the enemy and ghost points.
        switch (_heroPos)
        {
            case HeroPosEnum.POS1:
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            // Table positions are stored in hundredths, with Y and Z swapped
                            // relative to ViVector3. For example, Pos (250, 0, 800) becomes (2.5,
                            // 8, 0).
                            return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                        case 1:
                            return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                        default:
                            return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                    }
                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                }

            // Every branch of every case returns, so control never reaches the next case label.
            case HeroPosEnum.POS2:
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            {
                                return new ViVector3(GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Y / 100.0f);
                            }
                        case 1:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Y / 100.0f);
                            }
                        default:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Y / 100.0f);
                            }
                    }
                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Y / 100.0f);
                }

            case HeroPosEnum.POS3:
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            {
                                return new ViVector3(GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Y / 100.0f);
                            }
                        case 1:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Y / 100.0f);
                            }
                        default:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Y / 100.0f);
                            }
                    }
                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Y / 100.0f);
                }

            case HeroPosEnum.POS4:
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            {
                                return new ViVector3(GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Y / 100.0f);
                            }
                        case 1:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Y / 100.0f);
                            }
                        default:
                            {
                                return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Y / 100.0f);
                            }
                    }

                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Y / 100.0f);
                }

            // An unknown position logs an error and reuses the POS1 choice for the same tribe and
            // mode.
            default:
                HayUtil.Debug.LogError("[Hero Pos未知!]");
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                            }
                        case 1:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                            }
                        default:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                            }
                    }
                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                }
        }
    }

    /// <summary>
    /// Same position-to-point table as the enemy-camp method, read from the local side: tribe 1 is
    /// the only value that selects the enemy or ghost points.
    /// </summary>
    private ViVector3 _GetLocalHeroCampBattleHeroEnterSpacePos(int _heroTribe, HeroPosEnum _heroPos)
    {
        // For the local hero camp, tribe 1 uses the enemy and ghost points. Every other tribe, and
        // all offline battles, use the friendly points.
        switch (_heroPos)
        {
            case HeroPosEnum.POS1:
                {
                    if (GameWorld.Instance.IsOnlineGameMode())
                    {
                        switch (_heroTribe)
                        {
                            case 0:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                                }
                            case 1:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                                }
                            default:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                                }
                        }
                    }
                    else
                    {
                        return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                    }
                }

            case HeroPosEnum.POS2:
                {
                    if (GameWorld.Instance.IsOnlineGameMode())
                    {
                        switch (_heroTribe)
                        {
                            case 0:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Y / 100.0f);
                                }
                            case 1:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos1.Data.Pos.Y / 100.0f);
                                }
                            default:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Y / 100.0f);
                                }
                        }
                    }
                    else
                    {
                        return new ViVector3(GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos1.Data.Pos.Y / 100.0f);
                    }
                }

            case HeroPosEnum.POS3:
                {
                    if (GameWorld.Instance.IsOnlineGameMode())
                    {
                        switch (_heroTribe)
                        {
                            case 0:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Y / 100.0f);
                                }
                            case 1:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos2.Data.Pos.Y / 100.0f);
                                }
                            default:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Y / 100.0f);
                                }
                        }
                    }
                    else
                    {
                        return new ViVector3(GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos2.Data.Pos.Y / 100.0f);
                    }
                }

            case HeroPosEnum.POS4:
                {
                    if (GameWorld.Instance.IsOnlineGameMode())
                    {
                        switch (_heroTribe)
                        {
                            case 0:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Y / 100.0f);
                                }
                            case 1:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.GhostServantEnterPos3.Data.Pos.Y / 100.0f);
                                }
                            default:
                                {
                                    return new ViVector3(GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Y / 100.0f);
                                }
                        }

                    }
                    else
                    {
                        return new ViVector3(GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.X / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.ServantEnterPos3.Data.Pos.Y / 100.0f);
                    }

                }

            // An unknown position is logged and falls back to the tribe's first entry point.
            default:
                HayUtil.Debug.LogError("[Hero Pos未知!]");
                if (GameWorld.Instance.IsOnlineGameMode())
                {
                    switch (_heroTribe)
                    {
                        case 0:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                            }
                        case 1:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EmenyEnterPos.Data.Pos.Y / 100.0f);
                            }
                        default:
                            {
                                return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                            }
                    }

                }
                else
                {
                    return new ViVector3(GameWorld.Instance.Info.EnterPosition.Data.Pos.X / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.EnterPosition.Data.Pos.Y / 100.0f);
                }
        }
    }

    private ViVector3 _GetLocalWorldBossPosition()
    {
        // Converted like the entry points, hundredths to units with Y and Z swapped: Pos (1000,
        // 50, -300) gives (10, -3, 0.5).
        return new ViVector3(GameWorld.Instance.Info.OnlineWorldBossData.Data.Pos.X / 100.0f, GameWorld.Instance.Info.OnlineWorldBossData.Data.Pos.Z / 100.0f, GameWorld.Instance.Info.OnlineWorldBossData.Data.Pos.Y / 100.0f);
    }

    /// <summary>
    /// 创建战斗
    /// </summary>
    private void _NewBattleStart()
    {
        // Every hero here goes into the local hero camp, visible, with the template Scale read in
        // hundredths, so Scale 120 gives 1.2.
        LocalEntityCamp eCamp = LocalEntityCamp.Camp_LocalHero;

        List<ulong> list = new List<ulong>();

        // The pet container's IDs, filled by SetBattleHeroEntitys in battle-list order, decide
        // which heroes spawn and in what order.
        BattlePetContainer.Instance.TryGetList(ref list);

        bool bIsChangefirst = false;

        // Heroes with zero HP are not spawned. The first spawned hero becomes manually controlled.
        for (int index = 0; index < list.Count; index++)
        {

            //创建第一个角色
            HeroProperty iHeroProp = GetLocalHeroCampBattleHeroProperty(list[index]);
            HeroStruct kServant = ViSealedDB<HeroStruct>.GetData(iHeroProp.TemplateId);

            ulong server_entityID = (ulong)iHeroProp.ID;

            //战斗实例
            GameBattleEntity l_pBattleEntity = GameEntityManager.Get(server_entityID);
            // A container ID with no registered battle entity is skipped without logging.
            if (l_pBattleEntity == null)
            {
                continue;
            }

            //玩家创建入口坐标
            ViVector3 l_Pos = _GetLocalHeroCampBattleHeroEnterSpacePos(l_pBattleEntity.HeroEntityTribe, l_pBattleEntity.HeroEntityPos);

            // Only exactly zero HP is skipped here, whereas the other creators in this class
            // reject any HP at or below 0.
            if (l_pBattleEntity.GetHP() != 0)
            {
                cCharacterManager.Instance.CreateLocalCharacter(server_entityID, (uint)iHeroProp.TemplateId, MathConvert.Convert(l_Pos), kServant.Scale * 0.01f, 0.0f, 0, eCamp, true, true, l_pBattleEntity.EntityControlType, l_pBattleEntity.CommandSyncMode);

                iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(server_entityID);
                if (l_pCharacter != null)
                {
                    // The position is set again after creation, and HP, maximum HP, element and
                    // speed are copied from the battle entity onto the character.
                    l_pCharacter.SetPosition(MathConvert.Convert(l_Pos));

                    l_pCharacter.SetMaxHP(l_pBattleEntity.GetHPMax());
                    l_pCharacter.SetHP(l_pBattleEntity.HP);
                    l_pCharacter.SetElement(kServant.ElementType);
                    l_pCharacter.HideHP(false);
                    l_pCharacter.HostSpeed = l_pBattleEntity.GetSpeed();


                    cCharacterManager.Instance.EnterBattlefield(server_entityID, MathConvert.Convert(l_Pos), 0.0f, 0, false);

                    // A wing is attached only when the battle entity carries a non-empty wing
                    // name.
                    if (!string.IsNullOrEmpty(l_pBattleEntity.WingMainName))
                    {
                        l_pCharacter.AttachJewelryWing(l_pBattleEntity.WingMainName);
                    }


                    HeadNameColorType eNameColorType = HeadNameColorType.None;
                    string kName = string.Empty;
                    // Outside online boss mode the head bar shows no name and uses the battle-info
                    // color; in boss mode it shows the player name in the FightJiFang color.
                    bool bUseBattleInfoColor = true;
                    if (GameWorld.Instance.IsOnlineGVsBossMode())
                    {
                        eNameColorType = HeadNameColorType.FightJiFang;
                        // In online boss mode, names are looked up by the hero's index in the pet
                        // container. OnlineGVEPlayerNames must therefore have an entry for every
                        // container slot.
                        kName = Instance.OnlineGVEPlayerNames[BattlePetContainer.Instance.GetIndexOfItem(server_entityID)];
                        bUseBattleInfoColor = false;
                    }

                    l_pCharacter.RoleHeadbar.InitHPBar(eNameColorType, kName, kServant.ElementType, BloodColor.Green, bUseBattleInfoColor);

                    if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
                    {
                        AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.CurrentHP(server_entityID, l_pBattleEntity.HP);
                    }
                }

                if (!bIsChangefirst)
                {
                    bIsChangefirst = true;
                  
                    cCharacterManager.Instance.SwitchManualToLocalEntity(server_entityID);
                    // The loop index matches container order because list was read from the
                    // container itself.
                    BattlePetContainer.Instance.SetContainerIndex(index);
                }

                // In online boss mode, control switches again to the locally mastered hero,
                // overriding the first-hero choice made above.
                if (GameWorld.Instance.IsOnlineGVsBossMode() && (l_pBattleEntity.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER))
                {
                   
                    cCharacterManager.Instance.SwitchManualToLocalEntity(server_entityID);
                    BattlePetContainer.Instance.SetContainerIndex(index);
                }

            }
        }

        // The player avatar leaves the battlefield once the heroes are in, and battle beasts are
        // spawned last.
        cCharacterManager.Instance.ExitBattlefield(GetLocalPlayerEntityID());

        CreateLocalBattleSpiritBeasts();
    }

    /// <summary>
    /// Rebuilds one hero's character from its battle entity at the hero's entry point; unlike
    /// battle start it neither switches manual control nor applies the boss-mode name, and the head
    /// bar carries no name.
    /// </summary>
    public void CreateLocalCharacterOnRevive(ulong id)
    {
        LocalEntityCamp eCamp = LocalEntityCamp.Camp_LocalHero;

        //创建第一个角色
        HeroProperty iHeroProp = GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct kServant = ViSealedDB<HeroStruct>.GetData(iHeroProp.TemplateId);

        ulong server_entityID = (ulong)iHeroProp.ID;

        //战斗实例
        GameBattleEntity l_pBattleEntity = GameEntityManager.Get(server_entityID);
        if (l_pBattleEntity == null)
        {
            return;
        }

        //玩家的创建入口坐标
        ViVector3 l_Pos = _GetLocalHeroCampBattleHeroEnterSpacePos(l_pBattleEntity.HeroEntityTribe, l_pBattleEntity.HeroEntityPos);

        // Revive recreates the character at its entry point without the HP check that the battle
        // start uses.
        cCharacterManager.Instance.CreateLocalCharacter(server_entityID, (uint)iHeroProp.TemplateId, MathConvert.Convert(l_Pos), kServant.Scale * 0.01f, 0.0f, 0, eCamp, true, true, l_pBattleEntity.EntityControlType, l_pBattleEntity.CommandSyncMode);

        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(server_entityID);
        if (l_pCharacter != null)
        {
            l_pCharacter.SetPosition(MathConvert.Convert(l_Pos));

            l_pCharacter.SetMaxHP(l_pBattleEntity.GetHPMax());
            l_pCharacter.SetHP(l_pBattleEntity.HP);
            l_pCharacter.SetElement(kServant.ElementType);
            l_pCharacter.HideHP(false);
            l_pCharacter.HostSpeed = l_pBattleEntity.GetSpeed();

            cCharacterManager.Instance.EnterBattlefield(server_entityID, MathConvert.Convert(l_Pos), 0.0f, 0, false);

           

            l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.None, string.Empty, kServant.ElementType, BloodColor.Green);
            if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
            {
                AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.CurrentHP(server_entityID, l_pBattleEntity.HP);
            }
        }

    }

    /// <summary>
    /// Spawns a friendly hero that the local player does not control; each failure path logs and
    /// returns null before anything is created.
    /// </summary>
    public iCharacterControllerBaseInterface CreateLocalHeroCampOtherHeros(HeroProperty kProperty)
    {
        HeroStruct kServant = ViSealedDB<HeroStruct>.GetData(kProperty.TemplateId);
        if (kServant == null)
        {
            HayUtil.Debug.LogError("[CreateLocalHeroCampOtherHeros严重错误][模板号无效][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ]");
            return null;
        }

        ulong kServerEntityId = (ulong)kProperty.ID;

        //战斗实例
        GameBattleEntity _BattleEntity = GameEntityManager.Get(kServerEntityId);
        if (_BattleEntity == null)
        {

            HayUtil.Debug.LogError("[CreateLocalHeroCampOtherHeros严重错误][战斗属性实例null][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ][Info: " + UICommon.GetTextName(kServant.NameID) + kServant.Note + " ]");
            return null;
        }

        // Heroes without positive HP or max HP are logged and not spawned.
        if (_BattleEntity.HP <= 0 || _BattleEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[CreateLocalHeroCampOtherHeros严重错误][Entity HP/MaxHP无效][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ][Info: " + UICommon.GetTextName(kServant.NameID) + kServant.Note + " ]");
            return null;
        }

        //创建入口坐标
        ViVector3 l_Pos = _GetLocalHeroCampBattleHeroEnterSpacePos(_BattleEntity.HeroEntityTribe, _BattleEntity.HeroEntityPos);
        LocalEntityCamp eCamp = LocalEntityCamp.Camp_LocalHero;

        cCharacterManager.Instance.CreateLocalHeroCharacter(
                kServerEntityId,//服务器实例
                (uint)kProperty.TemplateId,//模板ID
                MathConvert.Convert(l_Pos),//进入点
                (kServant.Scale * 0.01f),//缩放系数
                0.0f,//进入朝向
                0,//出生技能
                eCamp,//战斗阵营
                true,//显示角色
                true,
                _BattleEntity.EntityControlType,
                _BattleEntity.CommandSyncMode
            );

        cCharacterManager.Instance.EnterBattlefield(kServerEntityId, MathConvert.Convert(l_Pos), 0, 0, false);
        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(kServerEntityId);
        if (l_pCharacter != null)
        {
            l_pCharacter.SetPosition(MathConvert.Convert(l_Pos));
            l_pCharacter.SetMaxHP(_BattleEntity.GetHPMax());
            l_pCharacter.SetHP(_BattleEntity.HP);
            l_pCharacter.SetElement(kServant.ElementType);
            l_pCharacter.SetCharacterName(string.Empty);
            l_pCharacter.SetTitle(string.Empty);
            l_pCharacter.HideHP(false);

            if (!string.IsNullOrEmpty(_BattleEntity.WingMainName))
            {
                l_pCharacter.AttachJewelryWing(_BattleEntity.WingMainName);
            }

            // The name defaults to the template's text; in online boss mode it is replaced by the
            // player name found at the hero's pet-container index.
            string kName = UICommon.GetTextName(kServant.NameID);
            if (GameWorld.Instance.IsOnlineGVsBossMode())
            {
                kName = Instance.OnlineGVEPlayerNames[BattlePetContainer.Instance.GetIndexOfItem(kServerEntityId)];

            }

            // Friendly heroes get the FightYouFang name color and a blue bar.
            l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.FightYouFang, kName, kServant.ElementType, BloodColor.Blue,false);
            if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
            {
                AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.CurrentHP(kServerEntityId, _BattleEntity.HP);
            }
        }

        // This always returns null; the created character is looked up through GameWorld.
        return null;
    }

    /// <summary>
    /// Scans every level entity and keeps those flagged IsBattleBeast, as
    /// SetBattleSpiritBeastEntitys creates them; each failed check logs and skips that entity
    /// instead of stopping the loop.
    /// </summary>
    public void CreateLocalBattleSpiritBeasts()
    {
        var entitys = GameEntityManager.AllLevelEntitieList;
        if (entitys.Count == 0)
            return;

        foreach (GameBattleEntity _BattleEntity in entitys)
        {
            if (!_BattleEntity.IsBattleBeast)
                continue;

            if (_BattleEntity.HP <= 0 || _BattleEntity.GetHPMax() <= 0)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][Entity HP/MaxHP无效][ID: " + _BattleEntity.ID + " ][Template: " + _BattleEntity.TemplateID + " ][Info: " + _BattleEntity.Name + " ]");
                continue;
            }

            MonsterBasic kMonster = ViSealedDB<MonsterBasic>.GetData(_BattleEntity.TemplateID);
            if (kMonster == null)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][Monster模板号无效][ID: " + _BattleEntity.ID + " ][Template: " + _BattleEntity.TemplateID + " ][Info: " + _BattleEntity.Name + " ]");
                continue;
            }

            // Only entities whose template is a battle-beast monster are spawned. Anything else is
            // logged and skipped.
            if (CharacterConfigDefine.MonsterTypeTran(kMonster.MonsterType) != CharacterConfigDefine.MonsterType.MonsterType_BattleBeast)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][Monster类型错误][ID: " + _BattleEntity.ID + " ][Template: " + _BattleEntity.TemplateID + " ][Info: " + _BattleEntity.Name + " ]");
                continue;
            }

            float fScale = (kMonster.Scale * 0.01f);
            float fDirect = 0.0f;
            // Every battle beast spawns at the shared SpiritBeastController position and is
            // created hidden.
            Vector3 l_Pos = SpiritBeastController.BattleBeastPosition;
            // The camp comes from the entity's faction through TranFaction, so beasts registered
            // with an enemy faction join the enemy camp.
            LocalEntityCamp eCamp = CharacterConfigDefine.TranFaction(_BattleEntity.eFaction);

            cCharacterManager.Instance.CreateLocalCharacter(
                _BattleEntity.ID,//服务器实例
                (uint)kMonster.ID,//模板ID
                l_Pos,//进入点
                fScale,//缩放系数
                fDirect,//进入朝向
                kMonster.BornSkill,//出生技能
                eCamp,//战斗阵营
                false,//显示角色
                false,
                _BattleEntity.EntityControlType,
                _BattleEntity.CommandSyncMode
            );

            iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(_BattleEntity.ID);
            if (l_pCharacter != null)
            {
                // Targetability is copied from the entity, which SetBattleSpiritBeastEntitys
                // creates untargetable by both camps.
                l_pCharacter.AvailableTargetToEnemyCamp = _BattleEntity.AvailableTargetToEnemyCamp;
                l_pCharacter.AvailableTargetToOwnerCamp = _BattleEntity.AvailableTargetToOwnerCamp;
            }
        }
        
    }

    #region 创建敌方入口的英灵，ID为FightMove返回的。
    /// <summary>
    /// 创建敌方入口的英灵，ID为FightMove返回的。
    /// <para>战斗出口创建角色，不能走sceneObject的command的展示创建角色逻辑，</para>
    /// <para>sceneObject非战斗状态也会创建佣兵；</para>
    /// </summary>
    public iCharacterControllerBaseInterface CreateLocalEnemyCampHeros(HeroProperty kProperty)
    {
        // Same sequence as CreateLocalHeroCampOtherHeros, but in Camp_LocalEnemy with enemy-camp
        // entry points, an orange FightDiFang head bar and the template name even in boss mode.
        HeroStruct kServant = ViSealedDB<HeroStruct>.GetData(kProperty.TemplateId);
        if (kServant == null)
        {
            HayUtil.Debug.LogError("[CreateLocalEnemyCampHeros严重错误][模板号无效][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ]");
            return null;
        }

        ulong kServerEntityId = (ulong)kProperty.ID;

        //战斗实例
        GameBattleEntity _BattleEntity = GameEntityManager.Get(kServerEntityId);
        if (_BattleEntity == null)
        {
            HayUtil.Debug.LogError("[CreateLocalEnemyCampHeros严重错误][Entity战斗属性实例null][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ][Info: " + UICommon.GetTextName(kServant.NameID) + kServant.Note + " ]");
            return null;
        }

        if (_BattleEntity.HP <= 0 || _BattleEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[CreateLocalEnemyCampHeros严重错误][Entity HP/MaxHP无效][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateId + " ][Info: " + UICommon.GetTextName(kServant.NameID) + kServant.Note + " ]");
            return null;
        }

        //创建入口坐标
        ViVector3 l_Pos = _GetLocalEnemyCampBattleHeroEnterSpace(_BattleEntity.HeroEntityTribe, _BattleEntity.HeroEntityPos);
        LocalEntityCamp eCamp = LocalEntityCamp.Camp_LocalEnemy;

        cCharacterManager.Instance.CreateLocalHeroCharacter(
                kServerEntityId,//服务器实例
                (uint)kProperty.TemplateId,//模板ID
                MathConvert.Convert(l_Pos),//进入点
                (kServant.Scale * 0.01f),//缩放系数
                0.0f,//进入朝向
                0,//出生技能
                eCamp,//战斗阵营
                true,//显示角色
                true,
                   _BattleEntity.EntityControlType,
                _BattleEntity.CommandSyncMode
            );
        cCharacterManager.Instance.EnterBattlefield(kServerEntityId, MathConvert.Convert(l_Pos), 0, 0, false);
        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(kServerEntityId);
        if (l_pCharacter != null)
        {
            l_pCharacter.SetPosition(MathConvert.Convert(l_Pos));

            l_pCharacter.SetMaxHP(_BattleEntity.GetHPMax());
            l_pCharacter.SetHP(_BattleEntity.HP);
            l_pCharacter.SetElement(kServant.ElementType);
            l_pCharacter.SetCharacterName(string.Empty);
            l_pCharacter.SetTitle(string.Empty);
            l_pCharacter.HideHP(false);

            if (!string.IsNullOrEmpty(_BattleEntity.WingMainName))
            {
                l_pCharacter.AttachJewelryWing(_BattleEntity.WingMainName);
            }


            l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.FightDiFang, UICommon.GetTextName(kServant.NameID), kServant.ElementType, BloodColor.Orange, false);
            if (AllWndInstance.Instance.RolesHeadBarManagerController.UILogic != null)
            {
                AllWndInstance.Instance.RolesHeadBarManagerController.UILogic.CurrentHP(kServerEntityId, _BattleEntity.HP);
            }
        }

        // Null is returned on success as well; the spawned character is fetched from GameWorld by
        // its entity ID.
        return null;
    }
    #endregion

    public void ResetMainCharacter()
    {
        // MainSpacePos is read before any state changes, and Actived_Command runs in both
        // branches.
        ViVector3 kPos = Player.LocalPlayer.MainSpacePos;

        //控制流状态归正！
        cCharacterManager.Player.Actived_Command();

        // In the main space the player re-enters the field and takes manual control. Elsewhere
        // only the position is restored.
        if (GameWorld.Instance.IsMainSpace())
        {
            ulong kPlayerId = Instance.GetLocalPlayerEntityID();
            // Enterfield places the player back in the world before manual control is handed to it
            // and its position is set explicitly.
            cCharacterManager.Instance.Enterfield(kPlayerId, MathConvert.Convert(kPos), 0.0f, 0, false);
            cCharacterManager.Instance.SwitchManualToLocalPlayer();
            cCharacterManager.Player.SetPosition(MathConvert.Convert(kPos));

            // Show is called only on the main-space branch.
            cCharacterManager.Show();
        }
        else
        {
            HayUtil.Debug.LogWarning("kPos:" + MathConvert.Convert(kPos));
            cCharacterManager.Player.SetPosition(MathConvert.Convert(kPos));
        }
        // Smooth camera movement is turned off before the reset, so the camera snaps to the
        // player.
        CameraProxyController.EnableSmoothCameraMoveFlag = false;
        cMainCameraManager.Instance.ResetCamera();
        // change camera
        UIBattleDAL.Instance.ShowScenceTitle();
    }

    /// <summary>
    /// Expects SetBattleHeroEntitys to have registered the battle entities and filled the pet
    /// container beforehand; otherwise _NewBattleStart finds nothing to spawn.
    /// </summary>
    public void BattleStart()
    {
        _NewBattleStart();
    }

    /// <summary>
    /// Looks up the monster template, registers or reuses the battle entity through the overload,
    /// then spawns the character; a neutral monster goes to the neutral camp and its entity is
    /// marked invalid.
    /// </summary>
    public void CreateSyncBattleMonster(SyncMonsterUnit kBattleMonster, float _localDirect)
    {
        MonsterBasic kNpcInfo = ViSealedDB<MonsterBasic>.GetData(kBattleMonster.TemplateID);
        if (kNpcInfo == null)
        {
            HayUtil.Debug.LogError("[CreateSyncBattleMonster严重错误][模板号无效][ID: " + kBattleMonster.Index + " ][Template: " + kBattleMonster.TemplateID + " ][Level: " + kBattleMonster.MonsterLevel + " ]");
            return;
        }

        GameBattleEntity _BattleEntity = Instance.CreateSyncBattleMonster(kBattleMonster.Index, kNpcInfo, kBattleMonster.EntityControlMode, kBattleMonster.EntityCommandSyncMode, kBattleMonster.MonsterLevel);
        // A null entity, or one without positive HP and max HP, is not given a character.
        if (_BattleEntity == null || _BattleEntity.HP <= 0 || _BattleEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[CreateSyncBattleMonster严重错误][Entity HP/MaxHP无效][ID: " + kBattleMonster.Index + " ][Template: " + kNpcInfo.ID + " ][Level: " + kBattleMonster.MonsterLevel + " ][Info: " + kNpcInfo._Name + kNpcInfo.Note + " ]");
            return;
        }

        float fScale = (kNpcInfo.Scale * 0.01f);
        float fDirect = _localDirect;
        LocalEntityCamp eCamp = LocalEntityCamp.Camp_LocalEnemy;

        if (kNpcInfo.MonsterType == (int)CharacterConfigDefine.MonsterType.MonsterType_Neutral)
        {
            eCamp = LocalEntityCamp.Camp_LocalNeutral;
            _BattleEntity.IsValid = false;
        }

        // Synced battle monsters always spawn at the world boss position, whatever their index.
        ViVector3 l_Pos = _GetLocalWorldBossPosition();

        cCharacterManager.Instance.CreateLocalCharacter(
            kBattleMonster.Index,//服务器实例
            (uint)kNpcInfo.ID,//模板ID
            MathConvert.Convert(l_Pos),//进入点
            fScale,//缩放系数
            fDirect,//进入朝向
            kNpcInfo.BornSkill,//出生技能
            eCamp,//战斗阵营
            true,//显示角色
            true,
            kBattleMonster.EntityControlMode,
            kBattleMonster.EntityCommandSyncMode
            );

        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(kBattleMonster.Index);
        if (l_pCharacter != null)
        {
            //Local Mode 创建之后！
            if (_BattleEntity != null)
            {
                l_pCharacter.SetMaxHP(_BattleEntity.GetHPMax());
                l_pCharacter.SetHP(_BattleEntity.HP);
            }

            l_pCharacter.SetCharacterName(kNpcInfo._Name);
            l_pCharacter.SetTitle(kNpcInfo.Title);
            l_pCharacter.SetElement(kNpcInfo.Element);

            // HP is shown only when HideUI equals TYPE_CHARACTER; any other value hides it, while
            // the summon paths hide it only for values above TYPE_CHARACTER.
            if (kNpcInfo.HideUI != (int)CharacterConfigDefine.ExbitionType.TYPE_CHARACTER)
            {
                l_pCharacter.HideHP(true);
            }
            else
            {
                l_pCharacter.HideHP(false);
            }

            // The direction is clamped to 0 to 360 degrees.
            l_pCharacter.SetDirect(Mathf.Clamp(_localDirect, 0.0f, 360.0f));
        }
    }
    /// <summary>
    /// Creates and registers a locally built battle entity for a synced monster after checking that
    /// its template is valid and is not a transform avatar.
    /// </summary>
    public GameBattleEntity CreateSyncBattleMonster(ulong uiNPCID, MonsterBasic kNpcInfo,
        LocalEntityControlMode kEntityControlMode, LocalEntityCommandSyncMode kEntityCommandSyncMode, int kMonsterLevel)
    {
        // Returns the entity already registered under this ID rather than creating a duplicate.
        // Callers therefore get the same object on repeated calls.
        if (GameEntityManager.Contain(uiNPCID))
            return GameEntityManager.Get(uiNPCID);

        if (!cCharacterManager.Instance.ValidTemplate((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[Entity模板号无效][Template: " + kNpcInfo.ID + " ]");
            return null;
        }
        // Templates flagged by IsBattleEntityTranAvatar cannot be created directly as battle
        // entities.
        if (cCharacterManager.IsBattleEntityTranAvatar((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + kNpcInfo.ID + " ]");
            return null;
        }

        GameBattleEntity _BattleEntity = new GameBattleEntity(uiNPCID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();
        kInfo._ID = uiNPCID;
        kInfo._TemplateID = (uint)kNpcInfo.ID;
        kInfo._Name = kNpcInfo._Name;
        kInfo._eType = GameEntityeType.NPC;
        // The entity faction is always LocalEnemy here, even for neutral monsters; only the
        // character camp and IsValid are adjusted by the caller.
        kInfo._eFaction = Faction.LocalEnemy;
        kInfo._IsValid = true;
        kInfo._IsActived = true;
        kInfo._EntityControlType = kEntityControlMode;
        kInfo._EntityCommandSyncMode = kEntityCommandSyncMode;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;
        kInfo._ElementType = (ElementTypeEnum)kNpcInfo.Element;
        kInfo._IsSummon = false;
        kInfo._SummonDestoryedByMaster = false;
        kInfo._SummonMasterID = 0;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = false;
        kInfo._SummonTemplateID = 0;
        kInfo._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        // Non-summon entities get an effectively unlimited summon time and zero summon links.
        kInfo._SummonTime = float.MaxValue;
        kInfo._AvailableTargetToEnemyCamp = true;
        kInfo._AvailableTargetToOwnerCamp = true;
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = false;
        kInfo._KillScore = kNpcInfo.KillScore;
        // A level of 0 means "use the level from the monster table".
        if (kMonsterLevel == 0)
            kInfo._Level = kNpcInfo.Level;
        else
            kInfo._Level = kMonsterLevel;

        _BattleEntity.SetInfo(kInfo);
        // InitLocalNPCBattleProperty receives the raw kMonsterLevel, so a 0 is passed through even
        // when _Level was taken from the table.
        _BattleEntity.InitLocalNPCBattleProperty(kMonsterLevel, false, null);
        // The entity is registered last, after its info and battle properties are set.
        GameEntityManager.Add(_BattleEntity);

        return _BattleEntity;
    }

    /// <summary>
    /// 创建NPC
    /// </summary>
    /// <param name="kProperty"></param>
    /// <param name="_isValid"></param>
    /// <param name="_isEnemyCamp"></param>
    /// <param name="_localDirect"></param>
    /// <param name="_showBar"></param>
    /// <param name="_isBattleEntity"></param>
    public void CreateNPC(SpaceNpcProperty kProperty, bool _isValid, bool _isEnemyCamp, float _localDirect, bool _showBar, bool _isBattleEntity = true)
    {
        // Flow: template lookup, an optional battle entity (skipped when _isBattleEntity is
        // false), then a locally mastered, local-only character placed at kProperty.Pos.
        MonsterBasic kNpcInfo = ViSealedDB<MonsterBasic>.GetData(kProperty.TemplateID);
        if (kNpcInfo == null)
        {
            HayUtil.Debug.LogError("[CreateNPC严重错误][无效模板号][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateID + " ][IsEnemy: " + _isEnemyCamp + " ]");
            return;
        }

        float fScale = (kNpcInfo.Scale * 0.01f);
        float fDirect = _localDirect;
        // The camp follows _isEnemyCamp unless the template is neutral, which overrides it.
        LocalEntityCamp eCamp = (_isEnemyCamp ? LocalEntityCamp.Camp_LocalEnemy : LocalEntityCamp.Camp_LocalHero);

        if (kNpcInfo.MonsterType == (int)CharacterConfigDefine.MonsterType.MonsterType_Neutral)
        {
            eCamp = LocalEntityCamp.Camp_LocalNeutral;
        }

        GameBattleEntity _BattleEntity = null;

        if (_isBattleEntity)
        {
            _BattleEntity = Instance.CreateNPC(kProperty.ID, kNpcInfo, _isEnemyCamp, _isValid, kProperty.MonsterLevel);
            // When entity creation fails, no character is spawned either.
            if (_BattleEntity == null)
            {
                return;
            }
            if (kNpcInfo.MonsterType == (int)CharacterConfigDefine.MonsterType.MonsterType_Neutral)
            {
                // Neutral monsters are marked invalid after creation so that they do not take part
                // as targets.
                _BattleEntity.IsValid = false;
            }

            // A battle entity without positive HP and max HP is not given a visible character.
            if (_BattleEntity.HP <= 0 || _BattleEntity.GetHPMax() <= 0)
            {
                HayUtil.Debug.LogError("[CreateNPC严重错误][Entity HP/MaxHP无效][ID: " + kProperty.ID + " ][Template: " + kProperty.TemplateID + " ][Info: " + kNpcInfo._Name + kNpcInfo.Note + " ][IsEnemy: " + _isEnemyCamp + " ]");
                return;
            }
        }

        // Control and sync mode are fixed here regardless of how the entity was created.
        cCharacterManager.Instance.CreateLocalCharacter(
            kProperty.ID,//服务器实例
            (uint)kNpcInfo.ID,//模板ID
            MathConvert.Convert(kProperty.Pos),//进入点
            fScale,//缩放系数
            fDirect,//进入朝向
            kNpcInfo.BornSkill,//出生技能
            eCamp,//战斗阵营
            _showBar,//显示角色
            true,
            LocalEntityControlMode.LECM_LOCALMASTER,
            LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL
            );

        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(kProperty.ID);
        if (l_pCharacter != null)
        {
            //Local Mode 创建之后！
            if (_BattleEntity != null)
            {
                l_pCharacter.SetMaxHP(_BattleEntity.GetHPMax());
                l_pCharacter.SetHP(_BattleEntity.HP);
            }

            //OnLine Mode 创建之后！
            if (l_pCharacter.RoleHeadbar != null && !GameWorld.Instance.IsInBigSpace())
            {
                // The head bar is set up only outside the big open space.
                l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.None, string.Empty, -1, BloodColor.Red, false, false);
            }

            l_pCharacter.SetCharacterName(kNpcInfo._Name);
            l_pCharacter.SetTitle(kNpcInfo.Title);
            l_pCharacter.SetElement(kNpcInfo.Element);

            if (kNpcInfo.HideUI != (int)CharacterConfigDefine.ExbitionType.TYPE_CHARACTER)
            {
                l_pCharacter.HideHP(true);
            }
            else
            {
                // Only the TYPE_CHARACTER display type follows _showBar. Any other HideUI value
                // always hides HP.
                l_pCharacter.HideHP(!_showBar);
            }

            // Clamped, not wrapped: -30 becomes 0 and 400 becomes 360.
            l_pCharacter.SetDirect(Mathf.Clamp(_localDirect, 0.0f, 360.0f));
        }
    }
    public GameBattleEntity CreateNPC(ulong uiNPCID, MonsterBasic kNpcInfo, bool _isEnemyCamp, bool _isValid, int _monsterLevel = 0)
    {
        // An already registered ID is returned unchanged, so the faction, validity and level
        // arguments do not apply to it.
        if (GameEntityManager.Contain(uiNPCID))
            return GameEntityManager.Get(uiNPCID);

        //模板
        if (!cCharacterManager.Instance.ValidTemplate((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[Entity模板号无效][Template: " + kNpcInfo.ID + " ]");
            return null;
        }
        if (cCharacterManager.IsBattleEntityTranAvatar((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + kNpcInfo.ID + " ]");
            return null;
        }

        GameBattleEntity _BattleEntity = new GameBattleEntity(uiNPCID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();//NPC无需计算服务器连续ID。

        kInfo._ID = uiNPCID;
        kInfo._TemplateID = (uint)kNpcInfo.ID;
        if (_monsterLevel == 0)
            kInfo._Level = kNpcInfo.Level;
        else
            kInfo._Level = _monsterLevel;
        // In tower battles, the floor's configured monster level overrides both the table level
        // and the passed level. A default TowerSpaceInfo means no floor data is available, so the
        // tower override is skipped.
        if (Instance.BattleSpaceInfo.BattleType == (int)IntercationType.BATTLE_TOWER)
        {
            TowerSpaceInfo towerInfo=Instance.TowerSpaceInfo;
            if (!towerInfo.Equals(default(TowerSpaceInfo)))
            {
                // The floor value, cast to int, is the key into TowerLevelDatas; a null entry
                // leaves the level as set above.
                TowerLevelData levelData = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[(int)towerInfo.Floor];
                if (levelData!=null)
                    kInfo._Level = levelData.MonsterLevel;
            }
        }

        kInfo._Name = kNpcInfo._Name;
        kInfo._eType = GameEntityeType.NPC;
        kInfo._eFaction = _isEnemyCamp ? Faction.LocalEnemy : Faction.LocalHero;
        kInfo._IsValid = _isValid;
        kInfo._IsActived = true;
        kInfo._EntityControlType = LocalEntityControlMode.LECM_LOCALMASTER;
        // NPCs from this path are always locally mastered and local-only.
        kInfo._EntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;

        // Neutral monsters get the LocalNeutral faction whatever _isEnemyCamp says.
        if (kNpcInfo.MonsterType == (int)CharacterConfigDefine.MonsterType.MonsterType_Neutral)
        {
            kInfo._eFaction = Faction.LocalNeutral;
        }

        kInfo._ElementType = (ElementTypeEnum)kNpcInfo.Element;
        kInfo._IsSummon = false;
        kInfo._SummonDestoryedByMaster = false;
        kInfo._SummonMasterID = 0;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = false;
        kInfo._SummonTemplateID = 0;
        kInfo._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        kInfo._SummonTime = float.MaxValue;
        kInfo._AvailableTargetToEnemyCamp = true;
        kInfo._AvailableTargetToOwnerCamp = true;
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = false;
        kInfo._KillScore = kNpcInfo.KillScore;

        _BattleEntity.SetInfo(kInfo);
        // The original _monsterLevel is passed here, not kInfo._Level, so the tower override does
        // not reach this call.
        _BattleEntity.InitLocalNPCBattleProperty(_monsterLevel, false, null);
        GameEntityManager.Add(_BattleEntity);
        return _BattleEntity;
    }



    /// <summary>
    /// 创建BuffMonster战斗实体
    /// </summary>
    /// <param name="uiNPCID"></param>
    /// <param name="kMonsterTemplate"></param>
    public void CreateBuffMonsterBattleEntity(ulong uiNPCID, int kMonsterTemplate)
    {
        // Buff monsters are only registered as battle entities in challenge mode. They are created
        // invalid, inactive and untargetable, and no character is spawned here.
        if (!cGameChiefDispatcher.IsChallengeMode)
        {
            HayUtil.Debug.LogError("[当前不是战斗关卡,不能创建BuffMonster][ID: " + uiNPCID.ToString() + " ][Template: " + kMonsterTemplate + " ]");
            return;
        }

        // Verify runs before GetData, so the type test below never sees a missing template.
        if (!ViSealedDB<MonsterBasic>.Verify(kMonsterTemplate))
        {
            HayUtil.Debug.LogError("[BuffMonster模板号号无效][ID: " + uiNPCID.ToString() + " ][Template: " + kMonsterTemplate + " ]");
            return;
        }

        MonsterBasic kMonster = ViSealedDB<MonsterBasic>.GetData(kMonsterTemplate);
        if (kMonster.MonsterType != (int)CharacterConfigDefine.MonsterType.MonsterType_BuffMonster)
        {
            HayUtil.Debug.LogError("[MonsterType不是 BuffMonster 类型][ID: " + uiNPCID.ToString() + " ][Template: " + kMonsterTemplate + " ]");
            return;
        }

        GameBattleEntity _BattleEntity = new GameBattleEntity(uiNPCID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();
        kInfo._ID = uiNPCID;
        kInfo._TemplateID = (uint)kMonster.ID;

        // The level always comes from the monster table; this method takes no level argument.
        kInfo._Level = kMonster.Level;

        kInfo._Name = kMonster._Name;
        kInfo._eType = GameEntityeType.NPC;  // monster attribute 
        // Buff monsters sit in the LocalHero faction and are marked with _IsBuffMonster.
        kInfo._eFaction = Faction.LocalHero;
        kInfo._IsValid = false;
        kInfo._IsActived = false;
        kInfo._EntityControlType = LocalEntityControlMode.LECM_LOCALMASTER;
        kInfo._EntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;
        kInfo._ElementType = (ElementTypeEnum)kMonster.Element;
        kInfo._IsSummon = false;
        kInfo._SummonDestoryedByMaster = false;
        kInfo._SummonMasterID = 0;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = false;
        kInfo._SummonTemplateID = 0;
        kInfo._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        kInfo._SummonTime = float.MaxValue;
        kInfo._AvailableTargetToEnemyCamp = false;
        kInfo._AvailableTargetToOwnerCamp = false;
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = true;
        kInfo._KillScore = kMonster.KillScore;

        _BattleEntity.SetInfo(kInfo);

        // Here the resolved table level, not 0, is passed to InitLocalNPCBattleProperty.
        _BattleEntity.InitLocalNPCBattleProperty(kInfo._Level, false, null);

     
        GameEntityManager.Add(_BattleEntity);
    }



    /// <summary>
    /// 创建召唤物怪物。
    /// </summary>
    /// <param name="summonMaster"> 召唤英灵ID </param>
    /// <param name="kSummonMonsterID"> 召唤师配置ID </param>
    public void CreateSummonMonster(iCharacterControllerBaseInterface summonMaster, int kSummonMonsterID, ulong summonMasterID, ulong uiNPCID, Vector3 Pos, float Direct)
    {
        // Checks run in order: summon template, its bound monster, a registered and living master,
        // the monster template, and a summon monster type; every failure except a dead master logs
        // before returning.
        SummonMonsterStruct kSummonInfo = ViSealedDB<SummonMonsterStruct>.GetData(kSummonMonsterID);
        if (kSummonInfo == null)
        {
            HayUtil.Debug.LogError("cannot find summon monster template:" + kSummonMonsterID);
            return;
        }
        if (!kSummonInfo.MonsterID.Verify)
        {
            HayUtil.Debug.LogError("cannot find summon monster bind monster template:" + kSummonMonsterID);
            return;
        }
        if (!GameEntityManager.Contain(summonMasterID))
        {
            HayUtil.Debug.LogError("Summon Master is Invalid " + summonMasterID);
            return;
        }
        GameBattleEntity summonMasterEntity = GameEntityManager.Get(summonMasterID);
        if (summonMasterEntity.IsDead)
        {
            return;
        }

        MonsterBasic npc = ViSealedDB<MonsterBasic>.GetData(kSummonInfo.MonsterID.Value);
        if (npc == null)
        {
            HayUtil.Debug.LogError("cannot find npc:" + kSummonInfo.MonsterID.Value);
            return;
        }
        if (CharacterConfigDefine.MonsterTypeTran(npc.MonsterType) != CharacterConfigDefine.MonsterType.MonsterType_Summon)
        {
            HayUtil.Debug.LogError("npc monster is NOT summon:" + kSummonInfo.MonsterID.Value);
            return;
        }

        SummonSpecialAttribute kSummonAttribute = new SummonSpecialAttribute();
        // kSummonAttribute is filled by the overload whether or not it creates an entity, so the
        // room message below can carry the computed stats.
        GameBattleEntity summonMonsterEntity = Instance.CreateSummonMonster(summonMasterID, uiNPCID, npc, kSummonInfo, ref kSummonAttribute);

        //POINT:Confirmation!
        if (GameWorld.Instance.IsOnlineGameMode() && GameWorld.Instance.IsOnlineGVsBossMode())
        {
            // && binds tighter than ||, so the test reads (local-camp and locally mastered) or
            // enemy camp.
            if (summonMaster.LocalHeroCamp && summonMaster.IsLocalMaster || summonMaster.LocalEnemyCamp)
            {
                if (GameWorld.DisableConfirmationLocalDamageResult)
                {
                    // The static SyncSummonInfo is overwritten in place, so it describes only this
                    // summon when sent.
                    SyncSummonInfo.BelongID = summonMasterID;
                    SyncSummonInfo.MonsterID = kSummonMonsterID;
                    SyncSummonInfo.Direct = Direct;
                    SyncSummonInfo.MaxHP = kSummonAttribute.MaxHP;
                    SyncSummonInfo.PhyAttack = kSummonAttribute.PhyAttack;
                    SyncSummonInfo.MagAttack = kSummonAttribute.MagAttack;
                    SyncSummonInfo.PhyDefence = kSummonAttribute.PhyDefence;
                    SyncSummonInfo.MagDefence = kSummonAttribute.MagDefence;
                    SyncSummonInfo.PhyDefenceDec = kSummonAttribute.PhyDefenceDec;
                    SyncSummonInfo.MagDefenceDec = kSummonAttribute.MagDefenceDec;
                    SyncSummonInfo.Hit = kSummonAttribute.Hit;
                    SyncSummonInfo.Dodge = kSummonAttribute.Dodge;
                    SyncSummonInfo.CritVal = kSummonAttribute.CritVal;
                    SyncSummonInfo.CritDefence = kSummonAttribute.CritDefence;
                    // LifeTime goes back into hundredths of a second for the network.
                    // SyncCreateSummonMonster divides by 100 again when it receives it.
                    SyncSummonInfo.LifeTime = (int)(kSummonAttribute.LifeTime * 100.0f);
                    SyncSummonInfo.Position.x = Pos.x;
                    SyncSummonInfo.Position.y = Pos.y;
                    SyncSummonInfo.Position.z = Pos.z;

                    if (GameApplication.Instance.IsRoomConnect())
                    {
                        PlayerClientRoomInvoker.SummonObject(Player.LocalPlayer, SyncSummonInfo);
                    }
                    else
                    {
                        // With no room connection the summon is reported as a room error and is
                        // not created locally.
                        Player.LocalPlayer.OnRoomError(10, 0);// RoomErrorCode.RCC_NETWORKERROR
                    }

                    // Nothing is spawned locally on this path; the character is left to
                    // SyncCreateSummonMonster.
                    return;
                }
            }

        }

        // A null entity from the overload, for whatever reason, ends here with the error log.
        if (summonMonsterEntity == null || summonMonsterEntity.HP <= 0 || summonMonsterEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[CreateSummonMonster严重错误][Entity HP/MaxHP无效][SummonID: " + kSummonInfo.ID + " ][SummonInfo: " + kSummonInfo.Name + kSummonInfo.Note +
                " ][Monster: " + npc.ID + " ][Info: " + npc._Name + npc.Note + " ]");
            return;
        }

        float fScale = (npc.Scale * 0.01f);
        float fDirect = Direct;
        // The summon's camp follows its master's faction.
        LocalEntityCamp eCamp = CharacterConfigDefine.TranFaction(summonMasterEntity.GetFaction());

        cCharacterManager.Instance.CreateLocalCharacter(
            uiNPCID,//服务器实例
            (uint)npc.ID,//模板ID
            Pos,//进入点
            fScale,//缩放系数
            fDirect,//进入朝向
            npc.BornSkill,//出生技能
            eCamp,//战斗阵营
            true,//显示角色
            true,
            summonMasterEntity.EntityControlType, summonMasterEntity.CommandSyncMode
            );

        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(uiNPCID);
        if (l_pCharacter != null)
        {
            //Local Mode 创建之后！
            if (summonMonsterEntity != null)
            {
                l_pCharacter.SetMaxHP(summonMonsterEntity.GetHPMax());
                l_pCharacter.SetHP(summonMonsterEntity.HP);

                //OnLine Mode 创建之后！
                if (l_pCharacter.RoleHeadbar != null && !GameWorld.Instance.IsInBigSpace())
                {
                    // Enemy-camp summons get an orange bar and every other camp a green one.
                    l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.None, string.Empty, -1, (eCamp == LocalEntityCamp.Camp_LocalEnemy ? BloodColor.Orange : BloodColor.Green), false, false);
                }
            }

            // The master's control mode and ID are recorded on the character so it stays linked to
            // its master.
            l_pCharacter.SummonMasterEntityControlMode = summonMasterEntity.EntityControlType;
            l_pCharacter.SummonMasterID = summonMasterID;

            l_pCharacter.SetCharacterName(npc._Name);

            l_pCharacter.SetTitle(npc.Title);
            l_pCharacter.SetElement(npc.Element);
            l_pCharacter.SummonConfig = kSummonInfo;

            // HP is hidden for any display type above TYPE_CHARACTER.
            l_pCharacter.HideHP(npc.HideUI > (int)CharacterConfigDefine.ExbitionType.TYPE_CHARACTER);

            l_pCharacter.SetDirect(Mathf.Clamp(Direct, 0.0f, 360.0f));
            l_pCharacter.AvailableTargetToEnemyCamp = summonMonsterEntity.AvailableTargetToEnemyCamp;
            l_pCharacter.AvailableTargetToOwnerCamp = summonMonsterEntity.AvailableTargetToOwnerCamp;
        }
    }

    /// <summary>
    /// 创建守护者怪物
    /// </summary>
    /// <param name="_GuardianInstanceID"></param>
    /// <param name="Pos"></param>
    /// <param name="Direct"></param>
    public void CreateHeroBattleGuardian(ulong _GuardianInstanceID, Vector3 Pos, float Direct)
    {
        // Spawns the character for a guardian entity registered earlier by
        // SetHeroBattleGuardianEntitys; the entity must exist, use a HeroGuardian template and
        // have positive HP.
        GameBattleEntity l_pBattleEntity = GameEntityManager.Get(_GuardianInstanceID);
        if (l_pBattleEntity == null)
        {
            HayUtil.Debug.LogError("[Hero Guardian Battle Entity Invalid][UniqueID: " + _GuardianInstanceID + " ]");
            return;
        }

        MonsterBasic kMonster = ViSealedDB<MonsterBasic>.GetData(l_pBattleEntity.TemplateID);
        if (kMonster == null)
        {
            HayUtil.Debug.LogError("[Hero Guardian Battle Entity MonsterBasic Data Invalid][UniqueID: " + _GuardianInstanceID + " ][Template: " + l_pBattleEntity.TemplateID + " ]");
            return;
        }

        // The guardian is spawned with its HP bar always hidden.
        if (CharacterConfigDefine.MonsterTypeTran(kMonster.MonsterType) != CharacterConfigDefine.MonsterType.MonsterType_HeroGuardian)
        {
            HayUtil.Debug.LogError("npc monster is NOT hero guardian:" + l_pBattleEntity.TemplateID);
            return;
        }

        if (l_pBattleEntity.HP <= 0 || l_pBattleEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[CreateHeroGuardian严重错误][Entity HP/MaxHP无效][ID: " + _GuardianInstanceID + " ][Monster: " + kMonster.ID + " ][Info: " + kMonster._Name + kMonster.Note + " ]");
            return;
        }

        float fScale = (kMonster.Scale * 0.01f);
        float fDirect = Direct;
        LocalEntityCamp eCamp = CharacterConfigDefine.TranFaction(l_pBattleEntity.GetFaction());

        cCharacterManager.Instance.CreateLocalCharacter(
            _GuardianInstanceID,//服务器实例
            (uint)kMonster.ID,//模板ID
            Pos,//进入点
            fScale,//缩放系数
            fDirect,//进入朝向
            kMonster.BornSkill,//出生技能
            eCamp,//战斗阵营
            true,//显示角色
            true,
            l_pBattleEntity.EntityControlType,
            l_pBattleEntity.CommandSyncMode
            );

        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(_GuardianInstanceID);
        if (l_pCharacter != null)
        {
            l_pCharacter.HideHP(true);

            // Targetability is copied from the entity, which SetHeroBattleGuardianEntitys creates
            // untargetable by both camps.
            l_pCharacter.AvailableTargetToEnemyCamp = l_pBattleEntity.AvailableTargetToEnemyCamp;
            l_pCharacter.AvailableTargetToOwnerCamp = l_pBattleEntity.AvailableTargetToOwnerCamp;
        }
    }


    public GameBattleEntity CreateSummonMonster(ulong summonMaster, ulong uiNPCID, MonsterBasic kNpcInfo, SummonMonsterStruct kSummonInfo, ref SummonSpecialAttribute kSummonAttribute)
    {
        // The master must be registered before anything is computed, because every derived stat
        // reads from it.
        if (!GameEntityManager.Contain(summonMaster))
        {
            HayUtil.Debug.LogError("Summon Master is Invalid " + summonMaster);
            return null;
        }
        // If the ID already exists, the existing entity is returned, so a duplicate summon message
        // does not create a second entity.
        if (GameEntityManager.Contain(uiNPCID))
        {
            HayUtil.Debug.LogError("CreateSummon error id exist " + uiNPCID);
            return GameEntityManager.Get(uiNPCID);
  
        }
        //召唤者战斗实例:
        GameBattleEntity Master = GameEntityManager.Get(summonMaster);


        // 属性计算
        // 召唤物血量上限 使用表格中直接写出的数字计算
        kSummonAttribute.MaxHP = kNpcInfo.MaxHP;
        // Lifetime is stored in the table in hundredths of a second and is clamped to at least
        // half a second. For example, a LifeTime of 30 gives 0.3, which becomes 0.5; a LifeTime of
        // 1500 gives 15 seconds.
        kSummonAttribute.LifeTime = Mathf.Clamp(kSummonInfo.LifeTime / 100.0f, 0.5f, float.MaxValue);
        kSummonAttribute.PhyAttack = kNpcInfo.PhyAttack;
        kSummonAttribute.MagAttack = kNpcInfo.MagAttack;
        kSummonAttribute.PhyDefence = kNpcInfo.PhyDefence;
        kSummonAttribute.MagDefence = kNpcInfo.MagDefence;
        kSummonAttribute.PhyDefenceDec = kNpcInfo.PhyDefenceDec;
        kSummonAttribute.MagDefenceDec = kNpcInfo.MagDefenceDec;
        kSummonAttribute.Hit = kNpcInfo.Hit;
        kSummonAttribute.Dodge = kNpcInfo.Dodge;
        kSummonAttribute.CritVal = kNpcInfo.CritVal;
        kSummonAttribute.CritDefence = kNpcInfo.CritDefence;

        // A source of "0" or an empty source means the stat keeps the monster table value set
        // above. A source that AttributeList cannot resolve (INF) also keeps the table value.
        if (!string.IsNullOrEmpty(kSummonInfo.HPSource) && kSummonInfo.HPSource != "0")
        {
            // Each scaled stat is the master attribute times Scale divided by
            // PassiveSkillStruct.MAXPERCENT, computed in float and truncated toward zero by the
            // int cast.
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.HPSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }

                // 召唤物的HP为主人的属性 * 召唤物配置比例
                int MaxHP = (int)((float)AttrValue * kSummonInfo.HPScale / PassiveSkillStruct.MAXPERCENT);
                // MaxHP is clamped to at least 1 so the summon is not dead the moment it spawns.
                // The other stats are clamped to 0 instead.
                kSummonAttribute.MaxHP = Mathf.Clamp(MaxHP, 1, int.MaxValue);  // 防止召唤物一出生就死亡
            }
        }

        // 召唤物物理攻击力 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.PhyAttackSource) && kSummonInfo.PhyAttackSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.PhyAttackSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int PhyAttack = (int)((float)AttrValue * kSummonInfo.PhyAttackScale / PassiveSkillStruct.MAXPERCENT);
                // Non-HP stats clamp at 0, so a negative scale yields 0 rather than a negative
                // value.
                kSummonAttribute.PhyAttack = Mathf.Clamp(PhyAttack, 0, int.MaxValue);
            }
        }

        // 召唤物魔法攻击力 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.MagAttackSource) && kSummonInfo.MagAttackSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.MagAttackSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int MagAttack = (int)((float)AttrValue * kSummonInfo.MagAttackScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.MagAttack = Mathf.Clamp(MagAttack, 0, int.MaxValue);
            }
        }

        // 召唤物物理防御力 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.PhyDefenceSource) && kSummonInfo.PhyDefenceSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.PhyDefenceSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int PhyDefence = (int)((float)AttrValue * kSummonInfo.PhyDefenceScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.PhyDefence = Mathf.Clamp(PhyDefence, 0, int.MaxValue);
            }
        }

        // 召唤物魔法防御力 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.MagDefenceSource) && kSummonInfo.MagDefenceSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.MagDefenceSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int MagDefence = (int)((float)AttrValue * kSummonInfo.MagDefenceScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.MagDefence = Mathf.Clamp(MagDefence, 0, int.MaxValue);
            }
        }

        // 召唤物物理穿透 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.PhyDefenceDecSource) && kSummonInfo.PhyDefenceDecSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.PhyDefenceDecSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int PhyDefence = (int)((float)AttrValue * kSummonInfo.PhyDefenceDecScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.PhyDefenceDec = Mathf.Clamp(PhyDefence, 0, int.MaxValue);
            }
        }

        // 召唤物魔法穿透 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.MagDefenceDecSource) && kSummonInfo.MagDefenceDecSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.MagDefenceDecSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int MagDefence = (int)((float)AttrValue * kSummonInfo.MagDefenceDecScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.MagDefenceDec = Mathf.Clamp(MagDefence, 0, int.MaxValue);
            }
        }

        // 召唤物命中 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.HitSource) && kSummonInfo.HitSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.HitSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int hit = (int)((float)AttrValue * kSummonInfo.HitScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.Hit = Mathf.Clamp(hit, 0, int.MaxValue);
            }
        }

        // 召唤物闪避 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.DodgeSource) && kSummonInfo.DodgeSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.DodgeSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int Dodge = (int)((float)AttrValue * kSummonInfo.DodgeScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.Dodge = Mathf.Clamp(Dodge, 0, int.MaxValue);
            }
        }

        // 召唤物暴击 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.CritValSource) && kSummonInfo.CritValSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.CritValSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int CritVal = (int)((float)AttrValue * kSummonInfo.CritValScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.CritVal = Mathf.Clamp(CritVal, 0, int.MaxValue);
            }
        }

        // 召唤物暴击防御 = 主人属性 * 召唤物配置比例
        if (!string.IsNullOrEmpty(kSummonInfo.CritDefenceSource) && kSummonInfo.CritDefenceSource != "0")
        {
            PropertyIndex SummonAbility = AttributeList.GetType(kSummonInfo.CritDefenceSource);
            if (SummonAbility != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                int AttrValue = 100;
                if (SummonAbility == PropertyIndex.MaxHP)
                {
                    AttrValue = Master.GetHPMax();
                }
                else
                {
                    AttrValue = Master.GetValue(SummonAbility);
                }
                AttrValue = Master.GetValue(SummonAbility);
                int CritDef = (int)((float)AttrValue * kSummonInfo.CritDefenceScale / PassiveSkillStruct.MAXPERCENT);
                kSummonAttribute.CritDefence = Mathf.Clamp(CritDef, 0, int.MaxValue);
            }
        }

        // In online mode with local damage confirmation disabled, the attributes are computed but
        // no local entity is created. The caller sends them to the room instead and gets null
        // back.
        if (GameWorld.Instance.IsOnlineGameMode() && GameWorld.DisableConfirmationLocalDamageResult)
        {
            return null;
        }


        //模板
        if (!cCharacterManager.Instance.ValidTemplate((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[Entity模板号无效][Template: " + kNpcInfo.ID + " ]");
            return null;
        }
        if (cCharacterManager.IsBattleEntityTranAvatar((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + kNpcInfo.ID + " ]");
            return null;
        }

        GameBattleEntity _BattleEntity = new GameBattleEntity(uiNPCID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();
        kInfo._ID = uiNPCID;
        kInfo._TemplateID = (uint)kNpcInfo.ID;
        kInfo._Level = kNpcInfo.Level;
        kInfo._Name = kNpcInfo._Name;
        kInfo._eType = GameEntityeType.NPC;
        // The summon takes its faction, control mode and sync mode from the master.
        kInfo._eFaction = Master.eBattleFaction;
        // The EnableBeLocked setting decides three things: whether the summon is valid, and
        // whether each camp may target it.
        kInfo._IsValid = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_Unlock);
        kInfo._IsActived = true;
        kInfo._EntityControlType = Master.EntityControlType;
        kInfo._EntityCommandSyncMode = Master.CommandSyncMode;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;
        // This overwrites the table level set a few lines above, so a summon always takes its
        // master's level.
        kInfo._Level = Master.Level;
        kInfo._ElementType = (ElementTypeEnum)kNpcInfo.Element;
        kInfo._IsSummon = true;
        // _SummonDestoryedByMaster is set when the summon's IsDead column equals IsDead.
        kInfo._SummonDestoryedByMaster = kSummonInfo.IsDead == (int)CharacterConfigDefine.Summon_IsDead.IsDead;
        kInfo._SummonMasterID = Master.ID;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = false;
        kInfo._SummonTemplateID = (uint)kSummonInfo.ID;
        kInfo._SummonMasterEntityType = Master.EntityControlType;
        // Seconds, already clamped to at least 0.5 earlier in this method.
        kInfo._SummonTime = kSummonAttribute.LifeTime;
        kInfo._AvailableTargetToEnemyCamp = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_LockToEnemy);
        kInfo._AvailableTargetToOwnerCamp = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_LockToOwner);
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = false;
        // KillScoreScale is in ten-thousandths. For example, a master KillScore of 200 with a
        // scale of 5000 gives 100.
        kInfo._KillScore = (int)(Master.KillScore * (kSummonInfo.KillScoreScale / (float)ConstValue.VALUE_TEN_THOUSAND));

        _BattleEntity.SetInfo(kInfo);

        _BattleEntity.InitLocalNPCBattleProperty(0, true, kSummonAttribute);

        // Registered only after all checks pass and the properties are initialized.
        GameEntityManager.Add(_BattleEntity);


        return _BattleEntity;
    }

    /// <summary>
    /// <para>创建召唤物的Entity</para>
    /// </summary> 
    /// <param name="kSummonMonsterID"> 召唤师配置ID </param>
    /// <param name="summonMaster"> 召唤英灵ID </param>
    public void SyncCreateSummonMonster(int kSummonMonsterID, ulong summonMaster, ulong uiNPCID, Vector3 Pos, float Direct, SummonSpecialAttribute kSummonAttribute)
    {
        // This receive path runs only when local damage confirmation is off. A summon that arrives
        // with no HP is ignored.
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            return;
        }

        // Checked before any table lookup, so a summon that arrives without HP is dropped without
        // logging.
        if (kSummonAttribute.MaxHP <= 0)
        {
            return;
        }

        SummonMonsterStruct kSummonInfo = ViSealedDB<SummonMonsterStruct>.GetData(kSummonMonsterID);
        if (kSummonInfo == null)
        {
            HayUtil.Debug.LogError("cannot find summon monster template:" + kSummonMonsterID);
            return;

        }

        if (!kSummonInfo.MonsterID.Verify)
        {
            HayUtil.Debug.LogError("cannot find summon monster bind monster template:" + kSummonMonsterID);
            return;
        }

        if (!GameEntityManager.Contain(summonMaster))
        {
            HayUtil.Debug.LogError("Summon Master is Invalid " + summonMaster);
            return;
        }

        //召唤物的主人的战斗实例:
        GameBattleEntity summonMasterEntity = GameEntityManager.Get(summonMaster);
        // A dead master silently drops the summon, as in the local path.
        if (summonMasterEntity.IsDead)
        {
            return;
        }

        MonsterBasic npc = ViSealedDB<MonsterBasic>.GetData(kSummonInfo.MonsterID.Value);
        if (npc == null)
        {
            HayUtil.Debug.LogError("cannot find npc:" + kSummonInfo.MonsterID.Value);
            return;
        }
        if (CharacterConfigDefine.MonsterTypeTran(npc.MonsterType) != CharacterConfigDefine.MonsterType.MonsterType_Summon)
        {
            HayUtil.Debug.LogError("npc monster is NOT summon:" + kSummonInfo.MonsterID.Value);
            return;
        }

        //召唤物的战斗实例，参数中包含创建时传入的任意属性值
        GameBattleEntity summonMonsterEntity = Instance.SyncCreateSummonMonster(summonMaster, uiNPCID, npc, kSummonInfo, kSummonAttribute);

        //初始化信息
        float fScale = (npc.Scale * 0.01f);
        float fDirect = Direct;
        // The camp depends only on the master's faction, so it is computed before the entity is
        // checked.
        LocalEntityCamp eCamp = CharacterConfigDefine.TranFaction(summonMasterEntity.GetFaction());

        //创建战斗实例异常：
        if (summonMonsterEntity == null || summonMonsterEntity.HP <= 0 || summonMonsterEntity.GetHPMax() <= 0)
        {
            HayUtil.Debug.LogError("[SyncCreateSummonMonster严重错误][Entity HP/MaxHP无效][SummonID: " + kSummonInfo.ID + " ][SummonInfo: " + kSummonInfo.Name + kSummonInfo.Note + " ][Monster: " + npc.ID + " ][Info: " + npc._Name + npc.Note + " ]");
            return;
        }

        cCharacterManager.Instance.CreateLocalCharacter(
            uiNPCID,//服务器实例
            (uint)npc.ID,//模板ID
            Pos,//进入点
            fScale,//缩放系数
            fDirect,//进入朝向
            npc.BornSkill,//出生技能
            eCamp,//战斗阵营
            true,//显示角色
            true,
            summonMasterEntity.EntityControlType,
            summonMasterEntity.CommandSyncMode
            );

        // Character setup mirrors the local summon path in CreateSummonMonster.
        iCharacterControllerBaseInterface l_pCharacter = GameWorld.Instance.GetCharacter(uiNPCID);
        if (l_pCharacter != null)
        {
            //Local Mode 创建之后！
            if (summonMonsterEntity != null)
            {
                l_pCharacter.SetMaxHP(summonMonsterEntity.GetHPMax());
                l_pCharacter.SetHP(summonMonsterEntity.HP);

                //OnLine Mode 创建之后！
                if (l_pCharacter.RoleHeadbar != null && !GameWorld.Instance.IsInBigSpace())
                {
                    l_pCharacter.RoleHeadbar.InitHPBar(HeadNameColorType.None, string.Empty, -1, (eCamp == LocalEntityCamp.Camp_LocalEnemy ? BloodColor.Orange : BloodColor.Green), false, false);
                }
            }

            l_pCharacter.SummonMasterEntityControlMode = summonMasterEntity.EntityControlType;
            l_pCharacter.SummonMasterID = summonMaster;

            l_pCharacter.SetCharacterName(npc._Name);

            l_pCharacter.SetTitle(npc.Title);
            l_pCharacter.SetElement(npc.Element);
            l_pCharacter.SummonConfig = kSummonInfo;

            l_pCharacter.HideHP(npc.HideUI > (int)CharacterConfigDefine.ExbitionType.TYPE_CHARACTER);

            l_pCharacter.SetDirect(Mathf.Clamp(Direct, 0.0f, 360.0f));
            l_pCharacter.AvailableTargetToEnemyCamp = summonMonsterEntity.AvailableTargetToEnemyCamp;
            l_pCharacter.AvailableTargetToOwnerCamp = summonMonsterEntity.AvailableTargetToOwnerCamp;
        }
    }

    /// <summary>
    /// <para>创建召唤物的Entity</para>
    /// </summary> 
    /// <param name="summonMaster"> 召唤英灵ID </param>
    public GameBattleEntity SyncCreateSummonMonster(ulong summonMaster, ulong uiNPCID, MonsterBasic kNpcInfo,
        SummonMonsterStruct kSummonInfo, SummonSpecialAttribute kSummonAttribute)
    {

        // Uses the attributes as received instead of recomputing them from the master's current
        // stats; only the master's faction, modes, level and kill score are read.
        if (!GameEntityManager.Contain(summonMaster))
        {
            HayUtil.Debug.LogError("Summon Master is Invalid " + summonMaster);
            return null;
        }
        // A duplicate ID returns the existing entity, so a repeated sync message does not create a
        // second one.
        if (GameEntityManager.Contain(uiNPCID))
        {
            HayUtil.Debug.LogError("CreateSummon error id exist " + uiNPCID);
            return GameEntityManager.Get(uiNPCID);
        }


        GameBattleEntity Master = GameEntityManager.Get(summonMaster);


        //模板
        if (!cCharacterManager.Instance.ValidTemplate((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[Entity模板号无效][Template: " + kNpcInfo.ID + " ]");
            return null;
        }
        if (cCharacterManager.IsBattleEntityTranAvatar((uint)kNpcInfo.ID))
        {
            HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + kNpcInfo.ID + " ]");
            return null;
        }

        GameBattleEntity _BattleEntity = new GameBattleEntity(uiNPCID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();
        kInfo._ID = uiNPCID;
        kInfo._TemplateID = (uint)kNpcInfo.ID;
        kInfo._Level = kNpcInfo.Level;
        kInfo._Name = kNpcInfo._Name;
        kInfo._eType = GameEntityeType.NPC;
        kInfo._eFaction = Master.eBattleFaction;
        kInfo._IsValid = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_Unlock);
        kInfo._IsActived = true;
        kInfo._EntityControlType = Master.EntityControlType;
        kInfo._EntityCommandSyncMode = Master.CommandSyncMode;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;
        kInfo._Level = Master.Level;
        kInfo._ElementType = (ElementTypeEnum)kNpcInfo.Element;
        kInfo._IsSummon = true;
        kInfo._SummonDestoryedByMaster = kSummonInfo.IsDead == (int)CharacterConfigDefine.Summon_IsDead.IsDead;
        kInfo._SummonMasterID = Master.ID;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = false;
        kInfo._SummonTemplateID = (uint)kSummonInfo.ID;
        kInfo._SummonMasterEntityType = Master.EntityControlType;
        // The synced LifeTime arrives in hundredths of a second, so dividing by 100 gives seconds.
        kInfo._SummonTime = kSummonAttribute.LifeTime / 100.0f;
        kInfo._AvailableTargetToEnemyCamp = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_LockToEnemy);
        kInfo._AvailableTargetToOwnerCamp = !(kSummonInfo.EnableBeLocked == (int)CharacterConfigDefine.Summon_BeLocked.Summon_LockToOwner);
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = false;
        kInfo._KillScore = (int)(Master.KillScore * (kSummonInfo.KillScoreScale / (float)ConstValue.VALUE_TEN_THOUSAND));
        _BattleEntity.SetInfo(kInfo);
        _BattleEntity.InitLocalNPCBattleProperty(0, true, kSummonAttribute);

        GameEntityManager.Add(_BattleEntity);

        return _BattleEntity;
    }

    /// <summary>
    /// 0 until Start passes the hero-list check.
    /// </summary>
    public ulong GetLocalPlayerEntityID()
    {
        return _LocalPlayerEntityID;
    }

    /// <summary>
    /// Maps a hero template to the owned hero's ID and looks that ID up among battle entities; the
    /// result is null when no entity is registered under it.
    /// </summary>
    public GameBattleEntity GetBattleEntityByTemplate(int uiTemplateID)
    {
        ReceiveDataHeroProperty kHero = LocalPlayer.GetHero(uiTemplateID);
        // A hero that is not owned looks up entity ID 0.
        ulong iIndex = (ulong)(kHero != null ? kHero.ID.Value : (long)0);
        return GameEntityManager.Get(iIndex);
    }

    /// <summary>
    /// 获得角色战斗实例
    /// </summary>
    public GameBattleEntity GetLocalBattleEntity()
    {
        return GameEntityManager.Get(_LocalPlayerEntityID);
    }

    /// <summary>
    /// Only a dead local player entity is revived; a missing or living entity is left alone.
    /// </summary>
    public void Revive()
    {
        GameBattleEntity l_pBattleEntity = GetLocalBattleEntity();
        if (l_pBattleEntity != null)
        {
            if (l_pBattleEntity.IsDead)
            {
                l_pBattleEntity.Revive();
            }
        }
    }

    public bool IsEnemyHero(ulong uiID)
    {
        GameBattleEntity info = GameEntityManager.Get(uiID);
        if (info == null)
        {
            return false;
        }

        // Only enemy-faction entities of Character type count as enemy heroes.
        if (info.GetFaction() == Faction.LocalEnemy)
        {
            if (info.Info._eType == GameEntityeType.HERO)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// Hands every monster in the group to the scene with one level and one control and sync mode
    /// for all of them.
    /// </summary>
    public void SetSyncBattleMonsterEntitys(BattleGroupStruct GroupInfo, int MonsterLevel, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode)
    {
        if (GroupInfo.MonsterList == null)
        {
            return;
        }
        foreach (BattleMonster kBattleMonster in GroupInfo.MonsterList)
        {
            GameWorld.Instance.Scene.AddSyncBattleMonster(kBattleMonster, MonsterLevel, _entityControlMode, _entityCommandSyncMode);
        }
    }

    public void SetHeroBattleGuardianEntitys(BattleGroupStruct GroupInfo, Faction eFaction, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL)
    {
        // A non-positive guardian template or index means the group has no guardian.
        if (GroupInfo.HeroInfo.TrumpTemplateID <= 0 || GroupInfo.HeroInfo.TrumpIndex <= 0)
        {
            return;
        }

        // The guardian's monster comes from the TrumpLookData entry's BindMonster; the entry, its
        // binding and the monster type are checked in turn, each failure logging and returning.
        TrumpLookData kLookData = ViSealedXMLHashDB<TrumpLookData, TrumpLookDataCollect>.GetData(GroupInfo.HeroInfo.TrumpTemplateID);
        if (kLookData == null)
        {
            HayUtil.Debug.LogError("[TrumpLookData Template 不存在][TrumpLookDataID: " + GroupInfo.HeroInfo.TrumpTemplateID + " ]");
            return;
        }

        if (!kLookData.BindMonster.Verify)
        {
            HayUtil.Debug.LogError("[TrumpLookData Bind MonsterBasic Data Invalid][TrumpLookDataID: " + GroupInfo.HeroInfo.TrumpTemplateID + " ][MonsterBasicID: " + kLookData.MonsterID + " ]");
            return;
        }

        MonsterBasic kMonster = kLookData.BindMonster.Data;
        if (kMonster == null)
        {
            HayUtil.Debug.LogError("[TrumpLookData Bind MonsterBasic Data Invalid][TrumpLookDataID: " + GroupInfo.HeroInfo.TrumpTemplateID + " ][MonsterBasicID: " + kLookData.MonsterID + " ]");
            return;
        }

        if (kMonster.MonsterType != (int)CharacterConfigDefine.MonsterType.MonsterType_HeroGuardian)
        {
            HayUtil.Debug.LogError("[TrumpLookData Bind MonsterBasic MonsterType NOT MonsterType_HeroGuardian][TrumpLookDataID: " + GroupInfo.HeroInfo.TrumpTemplateID + " ][MonsterBasicID: " + kLookData.MonsterID + " ]");
            return;
        }


        ulong kUniqueID = GroupInfo.HeroInfo.TrumpIndex;

        // The TrumpIndex is used as the entity ID. A collision is logged and the guardian is
        // skipped.
        if (GameEntityManager.Contain(kUniqueID))
        {
            HayUtil.Debug.LogError("[创建HeroGuardianEntity严重错误][战斗实例ID重复][ID: " + kUniqueID + " ][TrumpLookDataID: " + GroupInfo.HeroInfo.TrumpTemplateID + " ][MonsterBasicID: " + kLookData.MonsterID + " ]");
            return;
        }

        GameBattleEntity pHeroGuardianEntity = new GameBattleEntity(kUniqueID);

        GameEntityInfo kInfo;
        kInfo = new GameEntityInfo();
        kInfo._ID = kUniqueID;
        kInfo._TemplateID = (uint)kMonster.ID;
        kInfo._Name = kMonster._Name;
        kInfo._eType = GameEntityeType.NPC;
        kInfo._eFaction = eFaction;
        // Guardians are invalid and untargetable by both camps, and take the group's player level.
        kInfo._IsValid = false;
        kInfo._IsActived = true;
        kInfo._EntityControlType = _entityControlMode;
        kInfo._EntityCommandSyncMode = _entityCommandSyncMode;
        kInfo._HeroEntityPos = HeroPosEnum.Inf;
        kInfo._ElementType = (ElementTypeEnum)kMonster.Element;
        kInfo._IsSummon = false;
        kInfo._SummonDestoryedByMaster = false;
        kInfo._SummonMasterID = 0;
        kInfo._OwnBattleGuardianEntityID = 0;
        kInfo._IsBattleGuardianEntity = true;
        kInfo._SummonTemplateID = 0;
        kInfo._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        kInfo._SummonTime = float.MaxValue;
        kInfo._AvailableTargetToEnemyCamp = false;
        kInfo._AvailableTargetToOwnerCamp = false;
        kInfo._WingMainName = null;
        kInfo._IsBattleBeast = false;
        kInfo._BattleBeastStartLevel = 0;
        kInfo._Level = GroupInfo.HeroInfo.PlayerLevel;
        kInfo._SelfControlHero = false;
        kInfo._IsBuffMonster = false;
        kInfo._KillScore = 0;

        BattleHeroInfo kHeroInfo = GroupInfo.HeroInfo;

        // Passive skills are attached only to the local player's own guardian. A skill that fails
        // verification or duplicates an earlier one is dropped. The append values stay
        // index-aligned with the skill IDs.
        if (kHeroInfo.TrumpSkillList != null && kHeroInfo.TrumpSkillList.Count > 0&& LocalPlayer.IsSelf(GroupInfo.GroupID))
        {
            //有效被动技能集合
            kInfo._HeroPassiveSkills = new List<int>();

            //被动技能附加值 - 英灵的附加值作用到守护者上
            kInfo._GuardianPassiveSkillAppendValues = new List<int>();

            foreach (TrumpSkill kSkill in kHeroInfo.TrumpSkillList)
            {
                // Skill indexes of 0 or less are skipped without logging.
                if (kSkill.Index > 0)
                {
                    if (!ViSealedDB<PassiveSkillStruct>.Verify(kSkill.Index))
                    {
                        continue;
                    }
                    PassiveSkillStruct kPassive = ViSealedDB<PassiveSkillStruct>.GetData(kSkill.Index);
                    if (!kPassive.Skill.Verify)
                    {
                        continue;
                    }
                    if (!SkillControllerContextManager.Valid(kPassive.Skill.Value))
                    {
                        continue;
                    }

                    if (kInfo._HeroPassiveSkills.Contains(kPassive.ID))
                    {
                        HayUtil.Debug.LogError("[被动技能模板号重复][PassiveSkill: " + kPassive.ID + " ][EntityID: " + kUniqueID + " ][Template: " + kInfo._TemplateID + " ][Name: " + kInfo._Name + " ]");
                        continue;
                    }

                    kInfo._HeroPassiveSkills.Add(kPassive.ID);
                    kInfo._GuardianPassiveSkillAppendValues.Add(kSkill.Value);
                }
            }

        }

        pHeroGuardianEntity.SetInfo(kInfo);
        // Guardians use their own initializer rather than InitLocalNPCBattleProperty.
        pHeroGuardianEntity.InitLocalHeroBattleGuardianEntityProperty();
        GameEntityManager.Add(pHeroGuardianEntity);
    }

    public void SetBattleSpiritBeastEntitys(BattleGroupStruct GroupInfo, Faction eFaction, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL)
    {
        if (GroupInfo.HeroInfo.BeastSkill == null)
        {
            return;
        }

        // Every beast in the group shares the group's player level.
        int iPlayLevel = GroupInfo.HeroInfo.PlayerLevel;
        

        foreach (BattleBeast kBeast in GroupInfo.HeroInfo.BeastSkill)
        {
            // Entries with a non-positive index or beast ID are skipped silently; the later checks
            // log before skipping.
            if (kBeast.Index <= 0)
            {
                continue;
            }

            if (kBeast.BeastID <= 0)
            {
                continue;
            }

            if (!ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Verify(kBeast.BeastID))
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][DominateBeastBaseData Key无效][ID: " + kBeast.Index + " ][Key: " + kBeast.BeastID + " ]");
                continue;
            }

            DominateBeastBaseData kBeastBase = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.GetData(kBeast.BeastID);
            if (kBeastBase.BattleMonsterID <= 0)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][绑定 Monster Template 无效][ID: " + kBeast.Index + " ][Key: " + kBeast.BeastID + " ][Monster: " + kBeastBase.BattleMonsterID + " ]");
                continue;
            }

            if (!kBeastBase.BattleMonster.Verify)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][绑定 Monster Template 无效][ID: " + kBeast.Index + " ][Key: " + kBeast.BeastID + " ][Monster: " + kBeastBase.BattleMonsterID + " ]");
                continue;
            }

            MonsterBasic kMonster = kBeastBase.BattleMonster.Data;
            if (CharacterConfigDefine.MonsterTypeTran(kMonster.MonsterType) != CharacterConfigDefine.MonsterType.MonsterType_BattleBeast)
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][Monster类型错误][ID: " + kBeast.Index + " ][Key: " + kBeast.BeastID + " ][Monster: " + kBeastBase.BattleMonsterID + " ][ " + kMonster._Name + "." + kMonster.Note + " ]");
                continue;
            }

            // The beast's Index is used as the entity ID, so an index of 0 or less is skipped
            // above.
            ulong kUniqueID = kBeast.Index;

            if (GameEntityManager.Contain(kUniqueID))
            {
                HayUtil.Debug.LogError("[创建战斗灵兽严重错误][战斗实例ID重复][ID: " + kBeast.Index + " ][Key: " + kBeast.BeastID + " ][Monster: " + kBeastBase.BattleMonsterID + " ][ " + kMonster._Name + "." + kMonster.Note + " ]");
                continue;
            }

            //模板
            if (!cCharacterManager.Instance.ValidTemplate((uint)kMonster.ID))
            {
                HayUtil.Debug.LogError("[Entity模板号无效][Template: " + kMonster.ID + " ]");
                continue;
            }
            if (cCharacterManager.IsBattleEntityTranAvatar((uint)kMonster.ID))
            {
                HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + kMonster.ID + " ]");
                continue;
            }

            GameBattleEntity _BattleEntity = new GameBattleEntity(kUniqueID);

            GameEntityInfo kInfo;
            kInfo = new GameEntityInfo();
            kInfo._ID = kUniqueID;
            kInfo._TemplateID = (uint)kMonster.ID;
            kInfo._Name = kMonster._Name;
            kInfo._eType = GameEntityeType.NPC;
            kInfo._eFaction = eFaction;
            kInfo._IsValid = false;
            kInfo._IsActived = true;
            kInfo._EntityControlType = _entityControlMode;
            kInfo._EntityCommandSyncMode = _entityCommandSyncMode;
            kInfo._HeroEntityPos = HeroPosEnum.Inf;
            kInfo._ElementType = (ElementTypeEnum)kMonster.Element;
            kInfo._IsSummon = false;
            kInfo._SummonDestoryedByMaster = false;
            kInfo._SummonMasterID = 0;
            kInfo._OwnBattleGuardianEntityID = 0;
            kInfo._IsBattleGuardianEntity = false;
            kInfo._SummonTemplateID = 0;
            kInfo._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
            kInfo._SummonTime = float.MaxValue;
            kInfo._AvailableTargetToEnemyCamp = false;
            kInfo._AvailableTargetToOwnerCamp = false;
            kInfo._WingMainName = null;
            kInfo._IsBattleBeast = true;
            // The beast's star becomes its starting level, while the entity level follows the
            // player level.
            kInfo._BattleBeastStartLevel = kBeast.Star;
            kInfo._Level = iPlayLevel;
            kInfo._SelfControlHero = false;
            kInfo._IsBuffMonster = false;
            kInfo._KillScore = kMonster.KillScore;

            _BattleEntity.SetInfo(kInfo);
            // InitLocalNPCBattleProperty receives the monster table level, while _Level holds the
            // player level.
            _BattleEntity.InitLocalNPCBattleProperty(kMonster.Level, false, null);
            GameEntityManager.Add(_BattleEntity);
        }
    }

    /// <summary>
    /// Registers the group's hero entities first through CreateHeroEntityGroup, then routes the
    /// hero properties by faction and control mode.
    /// </summary>
    public void SetBattleHeroEntitys(BattleGroupStruct GroupInfo, bool _selfControlHero, Faction eFaction, int _heroEntityTribe = 0, LocalEntityControlMode _entityControlMode = LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode _entityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL)
    {
        if (GroupInfo.HeroInfo.HeroList == null)
        {
            return;
        }

        //战斗实例
        GameBattleEntity.CreateHeroEntityGroup(GroupInfo, eFaction, _heroEntityTribe, _entityControlMode, _entityCommandSyncMode, _selfControlHero);

        if (eFaction == Faction.LocalHero)
        {
            // Only a locally mastered hero group replaces _BattleHero and refills the pet
            // container. Remote friendly heroes go to the scene as "other heroes" instead.
            if (_entityControlMode == LocalEntityControlMode.LECM_LOCALMASTER)
            {
                //英灵属性
                _BattleHero = AttributeControler.GetHero(GroupInfo.HeroInfo);
                // The container is sized first and then filled in _BattleHero order, the order in
                // which _NewBattleStart spawns the heroes.
                BattlePetContainer.Instance.InitSize(ConstValue.VALUE_MaxPetContainerSize);
                foreach (HeroProperty kHero in _BattleHero)
                {
                    HayUtil.Debug.LogWarning("SetBattleHero:" + kHero.TemplateId + ",:ID:" + kHero.ID);
                    BattlePetContainer.Instance.AddID((ulong)kHero.ID);
                }

            }
            else
            {
                List<HeroProperty> _kOtherHeroList = AttributeControler.GetHero(GroupInfo.HeroInfo);
                for (int i = 0; i < _kOtherHeroList.Count; ++i)
                {
                    HeroProperty kProperty = _kOtherHeroList[i];
                    GameWorld.Instance.Scene.AddLocalOtherHero(kProperty);
                }
            }



        }
        else
        {
            List<HeroProperty> _kEnemyHeroList = AttributeControler.GetHero(GroupInfo.HeroInfo);
            for (int i = 0; i < _kEnemyHeroList.Count; ++i)
            {
                HeroProperty kProperty = _kEnemyHeroList[i];
                GameWorld.Instance.Scene.AddLocalEnemyHero(kProperty);
            }
            // Enemy heroes are kept so that their pre-battle state can be shown after the battle.
            Instance.SaveEnemyInfoBeforeBattle(_kEnemyHeroList);
        }
    }

    //获取自己现在出战英灵templateID
    public ulong GetHeroIDByTemplateIDInBattle(int templateID)
    {
        // The first battle hero with a matching template wins; 0 means no match or no battle list.
        if (_BattleHero != null)
        {
            if (_BattleHero.Count > 0)
            {
                for (int i = 0; i < _BattleHero.Count; ++i)
                {
                    if (_BattleHero[i].TemplateId == templateID)
                    {
                        return (ulong)_BattleHero[i].ID;
                    }
                }
            }

        }
        return 0;
    }

    public void SaveInfoBeforeBattle(List<int> heroList)
    {
        // The hero count is exported to PlayMaker before the per-hero snapshot is taken.
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[(int)GlobalDataDefine.GlobalVarsNameIndicator.VarName_Formation_Num], heroList.Count);
        // Cleared first so the snapshot holds only this lineup, in the order given.
        servantsInfoBeforeBattle.Clear();
        HeroProperty kProperty;
        for (int i = 0; i < heroList.Count; i++)
        {
            // Each ID must be an owned hero; this cast assumes GetHero found it.
            kProperty = (HeroProperty)Instance.LocalPlayer.GetHero(heroList[i]);
            ServantInfoBeforeBattle infoBeforeBattle;
            infoBeforeBattle.servantId = heroList[i];
            infoBeforeBattle.servantLevel = kProperty.Level;
            infoBeforeBattle.servantExp = kProperty.Exp;
            servantsInfoBeforeBattle.Add(infoBeforeBattle);
        }
        // The team snapshot is taken after the per-hero one.
        SaveTeamInfoBeforeBattle();
    }

    /// <summary>
    /// Account level from the property and experience from the player, paired with
    /// servantsInfoBeforeBattle.
    /// </summary>
    public void SaveTeamInfoBeforeBattle()
    {
        teamLevelBeforeBattle = Player.LocalPlayer.Property.Level.Value;
        teamExpBeforeBattle = Player.LocalPlayer.Exp;
    }

    /// <summary>
    /// A value type, so each list entry is its own copy of the level and experience at snapshot
    /// time.
    /// </summary>
    public struct ServantInfoBeforeBattle
    {
        public int servantId;
        public short servantLevel;
        public int servantExp;
    }

    /// <summary>
    /// A null list just clears the saved enemies.
    /// </summary>
    public void SaveEnemyInfoBeforeBattle(List<HeroProperty> enemyList)
    {
        enemyInfo.Clear();
        if (enemyList != null)
        {
            enemyInfo.AddRange(enemyList);
        }
    }

    /// <summary>
    /// Replaces rather than merges; a null HeroList throws from AddRange after the list has already
    /// been cleared.
    /// </summary>
    public void SaveInvisibleServants(List<int> HeroList)
    {
        invisibleServants.Clear();
        invisibleServants.AddRange(HeroList);
    }

    public void ClearInvisibleServants()
    {
        invisibleServants.Clear();
    }

    public bool TryGetInvisibleServants(ref List<int> HeroList)
    {
        for (int i = 0; i < invisibleServants.Count; ++i)
        {
            HeroList.Add(invisibleServants[i]);
        }
        // Returns true only if something was added. HeroList is not cleared first, so existing
        // entries count too.
        return HeroList.Count > 0;
    }

    /// <summary>
    /// 突破材料
    /// </summary>
    public Dictionary<int, int> GetStarUpedBloodListById(int id)
    {
        Dictionary<int, int> backList = new Dictionary<int, int>();
        return backList;

    }

    /// <summary>
    /// Builds a BattleForm from the hero IDs, snapshots their pre-battle state and asks the server
    /// cell to start a WithoutTeam battle for missionId at the player's current ground position.
    /// </summary>
    public void StartBattleWithoutFormation(List<int> HeroList, int missionId)
    {
        BattleForm battleForm;
        battleForm = new BattleForm();

        battleForm.HeroList = new List<int>();
        List<HeroProperty> heroList = new List<HeroProperty>();
        for (int i = 0; i < HeroList.Count; i++)
        {
            battleForm.HeroList.Add(HeroList[i]);
            heroList.Add((HeroProperty)LocalPlayer.GetHero(HeroList[i]));
        }
        SaveInfoBeforeBattle(HeroList);

        ViVector3 _kPos;

        _kPos = new ViVector3();
        // The start position uses the player's root position with the height of the last valid
        // ground, so the battle does not start in mid-air.
        Vector3 cameraPos = cCharacterManager.Player.RootPosition;
        cameraPos.y = cCharacterManager.Player.LastStandValidGroundHeight;
        _kPos.x = cameraPos.x;
        _kPos.y = cameraPos.y;
        _kPos.z = cameraPos.z;

        PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (int)IntercationType.WithoutTeam, battleForm, _kPos, missionId, 0);
    }

    /// <summary>
    /// Checks only the battle list, unlike IsHero, which also accepts owned heroes.
    /// </summary>
    public bool IsBattleHero(ulong id)
    {
        if (_BattleHero == null)
        {
            return false;
        }
        for (int i = 0; i < _BattleHero.Count; i++)
        {
            if (_BattleHero[i].ID == (long)id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces the battle list by reference; passing null makes every lookup fall back to owned
    /// heroes.
    /// </summary>
    public void SetBattleHero(List<HeroProperty> list)
    {
        _BattleHero = list;
    }

    /// <summary>
    /// Null until a battle group is set; while non-null its entries shadow owned heroes with the
    /// same ID in GetLocalHeroCampBattleHeroProperty.
    /// </summary>
    List<HeroProperty> _BattleHero;

    /// <summary>
    /// 获得地方编组
    /// </summary>
    /// <param name="list"></param>
    public void GetBattleGroup(ref List<BattleGroupStruct> list)
    {
        // The caller's list is appended to, not cleared.
        list.Add(battleSelfGroup);
        for (int i = 0; i < battleRemoteEnemyGroupList.Count; ++i)
        {
            list.Add(battleRemoteEnemyGroupList[i]);
        }
    }

    /// <summary>
    /// 判断地方编组是否为空
    /// </summary>
    /// <returns></returns>
    public bool IsRemoteEnemyGroupListEmpty()
    {
        bool isEmpty = true;
        // An empty list, or groups with no hero list, count as empty.
        for (int i = 0; i < battleRemoteEnemyGroupList.Count; ++i)
        {
            BattleGroupStruct group = battleRemoteEnemyGroupList[i];
            if (group.HeroInfo.HeroList != null)
            {
                BattleGroupStruct g = battleRemoteEnemyGroupList[i];
                if (g.HeroInfo.HeroList.Count > 0)
                {
                    isEmpty = false;
                    break;
                }
            }


        }
        return isEmpty;
    }

    /// <summary>
    /// 是否是本地玩家
    /// </summary>
    /// <param name="iIndex"></param>
    /// <returns></returns>
    public bool IsSelfBattleEntity(ulong iIndex)
    {
        if (cGameChiefDispatcher.IsChallengeMode)
        {
            GameBattleEntity kEntity = GameEntityManager.Get(iIndex);
            // In challenge mode, an unknown entity counts as the local player's own.
            if (kEntity == null)
                return true;
            if (kEntity.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER)
                return true;
            else
                return false;
        }
        else
        {
            // Outside challenge mode, anything that is not a remote slave player counts as local.
            return !cCharacterManager.VerifyRemoteSlavePlayer(iIndex);
        }
    }

    /// <summary>
    /// The cast is unchecked by value, so a BattleType with no matching IntercationType member
    /// still converts.
    /// </summary>
    public IntercationType GetSpaceType()
    {
        return (IntercationType)(BattleSpaceInfo.BattleType);
    }

    public int SweepFloor
    {
        // The stored floor is zero-based; the property exposes it plus one. For example, storing 4
        // reads back as 5.
        get { return _sweepFloor + 1; }
        // Stores the value as given; only the getter adds one.
        set { _sweepFloor = value; }
    }

    /// <summary>
    /// Mission keys are wrapped in ViStreamInt32 to match the dictionary's key type, as in the
    /// other lookups below.
    /// </summary>
    public bool HaveMissionProperty(int missionId)
    {
        return Player.LocalPlayer.Property.MissionList.Array.ContainsKey(new ViStreamInt32(missionId));
    }

    /// <summary>
    /// On a miss missionProperty is set to its default value before returning false.
    /// </summary>
    public bool TryGetMissionProperty(int missionId, out MissionProperty missionProperty)
    {
        if (HaveMissionProperty(missionId))
        {
            missionProperty = (MissionProperty)Player.LocalPlayer.Property.MissionList.Array[new ViStreamInt32(missionId)].Property;
            return true;
        }
        missionProperty = default(MissionProperty);
        return false;
    }

    public float GetExpeditionHeroHp(int heroId)
    {
        float hp;
        if (Player.LocalPlayer.Property.ExpeditionHeroHP.Array.ContainsKey(new ViStreamInt32(heroId)))
        {
            hp = Player.LocalPlayer.Property.ExpeditionHeroHP.Array[new ViStreamInt32(heroId)].Property.Value;
        }
        else
        {
            // A hero with no expedition HP record counts as full HP (100).
            hp = 100f;
        }
        return hp;
    }

    public int GetHunterCampaignChallengeNum(int hunterCampaignId)
    {
        // A hunt with no record has 0 challenges used.
        if (!HaveFinishMonsterHunt(hunterCampaignId))
        {
            return 0;
        }
        // Reads the UseCount stored on the hunt record.
        return Player.LocalPlayer.Property.HunterList.Array[new ViStreamInt32(hunterCampaignId)].Property.UseCount.Value;
    }

    public bool HaveFinishMonsterHunt(int hunterCampaignId)
    {
        return Player.LocalPlayer.Property.HunterList.Array.ContainsKey(new ViStreamInt32(hunterCampaignId));
    }

    /// <summary>
    /// Reports presence of a finished-task record only.
    /// </summary>
    public bool HaveFinishTaskProperty(int taskTableId)
    {
        return Player.LocalPlayer.Property.FinishTask.Array.ContainsKey(new ViStreamInt32(taskTableId));
    }

    public bool HaveItemProperty(int itemId)
    {
        return Player.LocalPlayer.Property.ItemList.Array.ContainsKey(new ViStreamInt32(itemId));
    }

    public bool TryGetItemProperty(int itemId,out ItemProperty itemProperty)
    {
        if (HaveItemProperty(itemId))
        {
            itemProperty = (ItemProperty)Player.LocalPlayer.Property.ItemList.Array[new ViStreamInt32(itemId)].Property;
            return true;
        }
        itemProperty = default(ItemProperty);
        return false;
    }

    /// <summary>
    /// Missing items count as 0; otherwise the stored entry's stack count is returned.
    /// </summary>
    public int GetItemCount(int itemId)
    {
        ItemProperty itemProperty;
        return TryGetItemProperty(itemId, out itemProperty) ? itemProperty.StackCount : 0;
    }

    public bool TryGetBattleForm(IntercationType type,ref BattleForm battleForm)
    {
        // HeroList is replaced even when the method returns false, so on a miss the caller gets an
        // empty list.
        battleForm.HeroList=new List<int>();
        var streamType=new ViStreamInt32((int)type);
        ReceiveDataSpaceServantProperty servantList;
        // Only slots with a positive hero ID are added. The form is filled only when the space
        // type has a saved lineup.
        Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(streamType, out servantList);
        if (servantList!=null)
        {
            for (int index = 0; index < ReceiveDataServantList.Count; index++)
            {
                int value = servantList.Servants[index].Value;
                if (value > 0)
                {
                    battleForm.HeroList.Add(value);
                }
            }
            // The beast ID is copied only when a lineup exists.
            battleForm.BeastID = servantList.BeastID.Value;
            return true;
        }
        
        return false;
    }

    public bool GetServerRedPointState(ServerRedPoint type)
    {
        // Each red point type is one bit. For example, a type of 3 tests bit 3.
        return ((int)Player.LocalPlayer.Property.ServerRedPoint >> (int)type & 1) != 0;
    }

    /// <summary>
    /// IDs above 127 wrap when narrowed: 200 becomes -56.
    /// </summary>
    public BadgeProperty GetBadgetProperty(int id)
    {
        // Badge IDs are narrowed to a signed byte key.
        ViStreamInt8 uID = new ViStreamInt8((sbyte)id);
        if (Player.LocalPlayer.Property.BadgeList.Contain(uID))
        { 
            return (BadgeProperty)Player.LocalPlayer.Property.BadgeList.Array[uID].Property;
        }

        // A missing badge yields the default value.
        return default(BadgeProperty);
    }
}
