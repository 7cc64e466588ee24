/*
 * Keeps one player's received game state and handles the server's player messages for battle,
 * space, UI and Lua views. StartProperty creates the property object that backs the currency,
 * flag, item, hero and activity getters, and EndProperty drops it. On a miss those getters return
 * 0, null or a shared static default. The battle-enter handlers share a re-entry guard on
 * cGameChiefDispatcher and all lead into OnEnterBattleSpace. That method splits the server's hero
 * groups into self, NPC enemy and remote lists, loads the map through EnterSpace, and then spawns
 * entities for each faction. Several handlers read the static LocalPlayer rather than this
 * instance, so they act on the local player whichever Player receives the call.
 */
using HayUtil;
using LitJson;
using UnityEngine;
using WndModuleDefine;
using System;
using System.Collections.Generic;
using System.Text;
using XLua;


/// <summary>
/// Marks the class for XLua binding generation with the GenFlag.No option, so Lua scripts can reach
/// its public members.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class Player : ViSimpleEntity<PlayerReceiveProperty>, ViEntity
{
    /// <summary>
    /// Set from the enter position each time OnEnterMainSpace runs.
    /// </summary>
    public ViVector3 MainSpacePos = new ViVector3();
    /// <summary>
    /// Holds the most recent GM command longer than one character. OnGMExec stores it before any
    /// parsing, so a command that is later rejected is still recorded here.
    /// </summary>
    public string LastGm = null;
    /// <summary>
    /// Backing store for every property getter below. It is null before StartProperty and after
    /// EndProperty, so any getter called in those windows throws a NullReferenceException.
    /// </summary>
    private PlayerReceiveProperty _property;
    public HashSet<int> m_EquipIDList = new HashSet<int>();
    /// <summary>
    /// Created once per Player and exposed through Caller. It lives as long as the Player, across
    /// property restarts.
    /// </summary>
    private ViTupleCaller _eventCaller = new ViTupleCaller();

    /// <summary>
    /// One instance shared by every Player in the process. GetHero, GetHeroByID and GetMainHero
    /// return it on a miss.
    /// </summary>
    private static ReceiveDataHeroProperty kDefaultHero = new ReceiveDataHeroProperty();
    private static ControlProperty kDefaultControl;
    /// <summary>
    /// Shared miss result of GetCommonActivity. Like the hero default, every caller that misses
    /// receives this same object.
    /// </summary>
    private static ReceiveDataCommonActivityProperty kDefaultActivity = new ReceiveDataCommonActivityProperty();
    /// <summary>
    /// Shared miss result of GetEightDayProperty, returned to every caller that misses.
    /// </summary>
    private static ReceiveDataEightDayProperty kDefaultEightDay = new ReceiveDataEightDayProperty();


    /// <summary>
    /// When no local player controller exists yet, every Player counts as local. Callers that run
    /// before login therefore see true.
    /// </summary>
    public bool IsLocalPlayer
    { get { return null == LocalPlayer || true == object.ReferenceEquals(LocalPlayer, this); } }
    /// <summary>
    /// Null when the controller singleton does not exist yet. Otherwise it returns whatever
    /// LocalPlayer the controller holds, which may itself be null.
    /// </summary>
    public static Player LocalPlayer
    { get { return LocalPlayerControler.Instance == null ? null : LocalPlayerControler.Instance.LocalPlayer; } }

    /// <summary>
    /// The resource value is cut to int before it widens back to long, so a stored value above
    /// int.MaxValue comes back wrapped.
    /// </summary>
    public long Exp //exp
    { get { return (int)ResValue(ResValueType.RES_VALUE_TEAM_EXP); } }

    /// <summary>
    /// Returned as the full long with no narrowing. A missing resource entry reads as 0 through
    /// ResValue.
    /// </summary>
    public long JinBi//jinbi
    { get { return ResValue(ResValueType.RES_VALUE_JINBI); } }

    public long GoldBlessNum//GoldBlessNum
    { get { return ResValue(ResValueType.RES_VALUE_HERO_BLESS); } }

    public long YuanBao//yuanbao
    {
        get {
            // The raw stored yuanbao total, before the in-flight amount is taken off.
            long invalid = ResValue(ResValueType.RES_VALUE_YUANBAO);
            // The locked amount minus the bind amount gives the part of YuanBao still in flight.
            // While that part is positive, it is taken off the raw YuanBao. Example: yuanbao 500,
            // lock 120, bind 100 gives 20 in flight, so 480 is shown.
            long onfly = ResValue(ResValueType.RES_VALUE_LOCK_YUANBAO) - ResValue(ResValueType.RES_VALUE_BIND_YUANBAO);
            // When onfly is 0 or negative, the raw total is returned unchanged. For example, lock
            // 80 and bind 100 give -20, so the full total is shown.
            return onfly > 0 ? invalid - onfly : invalid;
        }
    }
    public long BindYuanBao//bindyuanbao
    {
        get {
            // This mirrors YuanBao with the operands swapped, so the two getters never both take
            // off the same amount. Example: bind 100, lock 120 gives -20, which is shown as 0.
            long onfly = ResValue(ResValueType.RES_VALUE_BIND_YUANBAO) - ResValue(ResValueType.RES_VALUE_LOCK_YUANBAO);
            // With bind 150 and lock 100 this shows 50. In that same case YuanBao computes -50 and
            // shows its raw value.
            return onfly > 0 ? onfly : 0;
        }
    }

    public long DaQian//daqian
    { get { return ResValue(ResValueType.RES_VALUE_DAQIANBI); } }

    public long TowerCoin//TowerCoin
    { get { return ResValue(ResValueType.RES_VALUE_TOWER_COIN); } }

    public long Tili//tili
    { get { return ResValue(ResValueType.RES_VALUE_TILI); } }

    public long TelvarelLi//jingli
    { get { return ResValue(ResValueType.RES_VALUE_ENERGY); } }

    /// <summary>
    /// This getter and the int getters below narrow ResValue's long to int, so they only read
    /// correctly for values within int range.
    /// </summary>
    public int SpellPoint//spellpoint
    { get { return (int)ResValue(ResValueType.RES_VALUE_SPELLPOINT); } }

    public int ExpeditionExp//expeditionexp
    { get { return (int)ResValue(ResValueType.RES_VALUE_EXPEDITION); } }

    public int ExpeditionCoin//expeditioncoin
    { get { return (int)ResValue(ResValueType.RES_VALUE_EXPEDITION_COIN); } }

    public int SoulStone//soulstone
    { get { return (int)ResValue(ResValueType.RES_VALUE_SOULSTONE); } }

    public int TianYouExp //tianyouexp
    { get { return (int)ResValue(ResValueType.RES_VALUE_DOMINATE_BLESS); } }


    /// <summary>
    /// Builds a stream key from the enum's 16-bit value and looks it up in ResValueList. A missing
    /// type gives 0, so callers cannot tell an absent resource from a zero one.
    /// </summary>
    public long ResValue(ResValueType iType)
    {
        // The enum is cast to UInt16 so the key has the same width and type as the keys in
        // ResValueList.
        ViStreamUInt16 kKey = new ViStreamUInt16((UInt16)iType);
        ReceiveDataInt64Property kData = new ReceiveDataInt64Property();
        // On a hit, the out parameter receives the stored node value, which is cast to long.
        if (_property.ResValueList.TryGetValue(kKey, out kData))
        { return (long)kData.Value; }

        return 0;
    }

    /// <summary>
    /// Tests one bit of the 32-bit word from GetFlag. A word of 10 (binary 1010) with bit 1 gives
    /// 10 &amp; 2 = 2, so true; with bit 2 it gives 0, so false. C# masks an int shift count to its
    /// low five bits, so bit 32 acts like bit 0.
    /// </summary>
    public bool GetBitFlag(FlagType iType, SByte iBit)
    { return 0 == ((GetFlag(iType)) & (1 << iBit)) ? false : true; }

    /// <summary>
    /// Reads the flag word keyed by the enum's sbyte value from RewardFlagList. A missing type
    /// gives 0, which makes every GetBitFlag on it read false.
    /// </summary>
    public int GetFlag(FlagType iType)
    {
        // The key is an 8-bit signed stream value, so FlagType values must fit in sbyte to match
        // stored keys.
        ViStreamInt8 kKey = new ViStreamInt8((SByte)iType);
        ReceiveDataInt32Property kData = new ReceiveDataInt32Property();
        if (_property.RewardFlagList.TryGetValue(kKey, out kData))
        { return (int)kData.Value; }

        return 0;
    }

    /// <summary>
    /// Looks up by item template ID. Unlike GetHero, a miss returns null, so callers must check the
    /// result.
    /// </summary>
    public ReceiveDataItemProperty GetItem(int ItemID)
    {
        ViStreamInt32 kKey = new ViStreamInt32(ItemID);
        ReceiveDataItemProperty kData = new ReceiveDataItemProperty();
        return _property.ItemList.TryGetValue(kKey, out kData) ? kData : null;
    }

    /// <summary>
    /// A missing item counts as 0, because GetItem returns null for it. StackCount is narrowed to
    /// int.
    /// </summary>
    public int GetItemCount(int ItemID)
    {
        ReceiveDataItemProperty kData = GetItem(ItemID);
        return kData != null ? (int)kData.StackCount : 0;
    }

    /// <summary>
    /// Keyed by hero template ID, which is the key HeroPropertyList is filled with. GetHeroByID
    /// searches by the hero's own ID instead.
    /// </summary>
    public ReceiveDataHeroProperty GetHero(int HeroTemplate)
    {
        ViStreamInt32 kKey = new ViStreamInt32(HeroTemplate);
        ReceiveDataHeroProperty kData = new ReceiveDataHeroProperty();
        // A missing template returns the shared static default, never null. Callers must not
        // change it, because every later miss returns the same object.
        return _property.HeroPropertyList.TryGetValue(kKey, out kData) ? kData : kDefaultHero;
    }

    /// <summary>
    /// Keyed by the battle type cast to sbyte. A miss returns null.
    /// </summary>
    public ReceiveDataRebuyProperty GetRebuyItem(MultiBattleType type)
    {
        ViStreamInt8 kKey = new ViStreamInt8((sbyte)type);
        ReceiveDataRebuyProperty kData = new ReceiveDataRebuyProperty();
        return _property.RebuyList.TryGetValue(kKey, out kData) ? kData : null;
    }

    public ReceiveDataHeroProperty GetHeroByID(long HeroID)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> kPair in _property.HeroPropertyList.Array)
        {
            // The stored ID value is compared with the long parameter. The first hero in
            // enumeration order that matches is returned.
            if (kPair.Value.Property.ID.Value == HeroID) { return kPair.Value.Property; }
        }

        // A linear scan over all heroes; the dictionary is keyed by template, not by ID. A miss
        // returns the shared default hero.
        return kDefaultHero;
    }

    /// <summary>
    /// A hero whose template is missing from the sealed table is skipped, because kData is
    /// null-checked before ServantType is read.
    /// </summary>
    public HeroProperty GetMainHero()
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> kPair in _property.HeroPropertyList.Array)
        {
            HeroStruct kData = ViSealedDB<HeroStruct>.GetData(kPair.Value.Property.TemplateId.Value);
            // Returns the first hero whose template has ServantType 1. The order comes from the
            // dictionary's enumeration order.
            if (kData != null && 1 == kData.ServantType)
            {
                    return (HeroProperty)kPair.Value.Property;
            }

        }

        // When no hero has a matching template, the shared default is returned through the same
        // cast.
        return (HeroProperty)kDefaultHero;
    }

    public int RandHeroTemplate()
    {
        int iHeroTotalCount = _property.HeroPropertyList.Array.Count;
        // Random.Range with int arguments excludes the upper bound, so the index is 0..count-1.
        // The index counts down while the loop walks the heroes.
        int iRandIdx = UnityEngine.Random.Range(0, iHeroTotalCount);
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> kPair in _property.HeroPropertyList.Array)
        {
            // Worked case with 3 heroes where Range gives 2. The first pass tests 2 <= 0, which is
            // false, and leaves 1. The second tests 1, false, and leaves 0. The third tests 0 and
            // returns the third hero's template.
            if (iRandIdx-- <= 0)
            {
                return kPair.Value.Property.TemplateId.Value;
            }
        }

        // Only reached when the hero list is empty, because Range(0,0) returns 0 and any existing
        // first hero matches.
        return 1001;
    }

    /// <summary>
    /// Appends matching heroes to the caller's list without clearing it, so two calls in a row
    /// leave duplicates.
    /// </summary>
    public void GetHeroListByElement(ref List<HeroProperty> HeroList, int element)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> kPair in _property.HeroPropertyList.Array)
        {
            HeroStruct data = ViSealedDB<HeroStruct>.GetData((int)kPair.Value.Property.TemplateId);
            // GetData is used without a null check, so a hero whose template is missing from the
            // table throws here.
            if (data.ElementType != element) { continue; }
            // The stored property is cast to HeroProperty before it is added, as in GetMainHero.
            HeroList.Add((HeroProperty)kPair.Value.Property);
        }
    }

    /// <summary>
    /// Like GetHeroListByElement, this appends without clearing the caller's list first.
    /// </summary>
    public void GetHeroList(ref List<HeroProperty> HeroList, int type = 0)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> kPair in _property.HeroPropertyList.Array)
        {
            // A type of 0 or below means no filter: every hero is added.
            if (type > 0)
            {
                // The table lookup runs only when filtering, so an unfiltered call never touches
                // the hero table.
                HeroStruct data = ViSealedDB<HeroStruct>.GetData((int)kPair.Value.Property.TemplateId);
                if (data.DefinitionType != type) { continue; }
            }
            HeroList.Add((HeroProperty)kPair.Value.Property);
        }
    }

    public void GetEquipList(ref List<EquipProperty> EquipList, int type)
    {
    }

    /// <summary>
    /// Keyed by chapter ID. A miss returns null.
    /// </summary>
    public ReceiveDataChapterProperty GetChapter(int ChapterID)
    {
        ViStreamInt32 kKey = new ViStreamInt32(ChapterID);
        ReceiveDataChapterProperty kData = new ReceiveDataChapterProperty();
        return _property.ChapterList.TryGetValue(kKey, out kData) ? kData : null;
    }

    /// <summary>
    /// Keyed by the full 64-bit mail index. A miss returns null.
    /// </summary>
    public ReceiveDataMailProperty GetMail(Int64 MailIndex)
    {
        ViStreamInt64 kKey = new ViStreamInt64(MailIndex);
        ReceiveDataMailProperty kData = new ReceiveDataMailProperty();
        return _property.MailList.TryGetValue(kKey, out kData) ? kData : null;
    }

    public ControlProperty GetControlProperty(ControlType iType)
    {
        ViStreamUInt16 kKey = new ViStreamUInt16((UInt16)iType);
        // Checks the raw node dictionary first, so the indexer below cannot throw
        // KeyNotFoundException.
        if (_property.ControlList.Array.ContainsKey(kKey))
        {
            // Unlike the getters above, this reads the node directly. A miss returns
            // kDefaultControl, which is never assigned in this class.
            return (ControlProperty)_property.ControlList.Array[kKey].Property;
        }

        return kDefaultControl;
    }

    /// <summary>
    /// A miss returns the shared kDefaultActivity, so callers must treat the result as read-only.
    /// </summary>
    public ReceiveDataCommonActivityProperty GetCommonActivity(Int32 iTaskID)
    {
        ViStreamInt32 kKey = new ViStreamInt32(iTaskID);
        // The same two-step ContainsKey-then-indexer read as GetControlProperty, here on the
        // activity node dictionary.
        if (_property.CommonActivityInfo.Array.ContainsKey(kKey))
        {
            return _property.CommonActivityInfo.Array[kKey].Property;
        }

        return kDefaultActivity;
    }

    /// <summary>
    /// Keyed by activity ID. A miss returns the shared kDefaultEightDay, which every missing ID
    /// receives.
    /// </summary>
    public ReceiveDataEightDayProperty GetEightDayProperty(Int32 activityID)
    {
        ViStreamInt32 kKey = new ViStreamInt32(activityID);
        if (_property.EightDayList.Array.ContainsKey(kKey))
        {
            return _property.EightDayList.Array[kKey].Property;
        }

        return kDefaultEightDay;
    }

    #region TelretorScript
    public int GetDoubleRewardRate(DoubleRewardType iType)
    {
        // The reward type is cast to sbyte to match the DoubleRewardList key type.
        ViStreamInt8 key = new ViStreamInt8((SByte)iType);
        // This reads LocalPlayer, not this instance, so calling it on a remote Player still gives
        // the local player's rates.
        if (LocalPlayer.Property.DoubleRewardList.Array.ContainsKey(key))
            return (int)(LocalPlayer.Property.DoubleRewardList.Array[key].Property.Value);
        // A missing entry means no multiplier, so the neutral rate 1 is returned rather than 0.
        return 1;
    }

    /// <summary>
    /// Reads LocalPlayer's ActivityRankValue in the same way as GetDoubleRewardRate. A missing rank
    /// type gives 0 here, not 1.
    /// </summary>
    public int GetActivityRankValue(RankType iType)
    {
        ViStreamInt8 key = new ViStreamInt8((SByte)iType);
        if (LocalPlayer.Property.ActivityRankValue.Array.ContainsKey(key))
            return (int)LocalPlayer.Property.ActivityRankValue.Array[key].Property.Value;
        return 0;
    }
    #endregion

    /// <summary>
    /// Gives 0 when the controller singleton is absent. When the controller exists, its LocalPlayer
    /// is dereferenced directly, so it must already be set.
    /// </summary>
    public static UInt64 LocalPlayerID
    { get { return LocalPlayerControler.Instance != null ? LocalPlayerControler.Instance.LocalPlayer.ID : 0; } }

    /// <summary>
    /// With no controller, LocalPlayerID is 0, and the display ID is 0 as well.
    /// </summary>
    public static int LocalShowPlayerID()
    { return GetShowPlayerID(LocalPlayerID); }

    /// <summary>
    /// Bits 40 to 55 give the server number, which is multiplied by 1,000,000, and the low 20 bits
    /// are added. Example: ID (5 &lt;&lt; 40) + 1234 gives 5,001,234. The low part can reach
    /// 1,048,575, and server numbers above 2146 push the sum past int.MaxValue before the cast.
    /// </summary>
    public static int GetShowPlayerID(UInt64 PlayerID)
    { return (int)(((PlayerID >> 40 & 0xFFFFUL) * 1000000) + (PlayerID & 0xFFFFFUL)); }

    public static UInt64 GetPlayerIDByShowID(int ShowID)
    {
        // Integer division and modulo split the display ID. 5,001,234 gives server 5 and local
        // part 1234.
        int iServerID = ShowID / 1000000;
        // Rebuilds a full ID from a display ID: server ID goes back into the bits from 40 up, the
        // low part is added back, and the fixed constant supplies the high bits that the display
        // form drops. Only the low six decimal digits survive, so the local part must fit below
        // 1,000,000.
        UInt64 newID = 864691128455135232UL + ((UInt64)iServerID << 40) + (UInt64)ShowID % 1000000;
        // Continuing the example, the result is the fixed constant plus (5 << 40) plus 1234.
        // GetShowPlayerID on that value gives 5,001,234 again.
        return newID;
    }

    //called when player start connect cell
    public override void StartProperty(UInt16 channelMask, ViIStream IS)
    {
        // The Lua side of the property has to be ready before the property object starts reading
        // the stream, which may raise property callbacks.
        ViLua.InitLuaPlayerProperty();
        // A fresh property object is created on each start, so any data received before a
        // reconnect is discarded instead of merged.
        this._property = new PlayerReceiveProperty();
        // Passes this player as the owner, so the property object can call back into it while it
        // reads the stream.
        this._property.StartProperty(channelMask, IS, this);
    }

    //called when player enter current space
    public void StartInViewData(ViIStream IS)
    {
        ViVector3 kLoginPoint;
        kLoginPoint = new ViVector3();
        // The fields must be read in this exact order (position, direction, path) to stay aligned
        // with the stream, even though the direction and path are not used below.
        ViVector3Serialize.Read(IS, out kLoginPoint);
        float fDirection;
        IS.Read(out fDirection);
        System.Collections.Generic.List<ViVector3> lstPath;
        ViVector3Serialize.Read(IS, out lstPath);

        // Called once the whole in-view record has been read, with the login position from the
        // stream.
        OnEnterSpace(kLoginPoint);

        if (lstPath.Count > 0)
        {

        }

        float fYaw = (float)ArpgUtility.Yaw2Angle(fDirection);
        UnityEngine.Vector3 kPos = MathConvert.Convert(kLoginPoint);

        // GetCharacter always looks up the fixed ID 1001. The name is set only when that character
        // already exists.
        iCharacterControllerBaseInterface kChar = GetCharacter();
        if (null != kChar)
        {
            // Reads Property, so StartProperty must have run before StartInViewData.
            kChar.SetCharacterName(Property.PlayerName.Value);
        }
    }
    //called when leave cell section.
    public void EndProperty()
    {
        // The character lookup uses the same fixed ID as GetCharacter. A missing character skips
        // the deactivation step.
        iCharacterControllerBaseInterface kChar = GetCharacter();
        if (null != kChar)
        { kChar.Deactived(); }

        // The character is deactivated while _property is still valid. After this line Property is
        // null, so Name and other property readers throw until StartProperty runs again.
        this._property.EndProperty(this);
        this._property = null;
        
    }
    //called before real start
    public void PreStart()
    {
        base.PreStart();
    }
    //called when player start
    public void Start()
    {
        base.Start();
    }

    //called when player end
    public void End()
    {
        base.End();
    }

    public void OnPropertyUpdateStart(byte channel)
    {
    }

    public void OnPropertyUpdate(byte channel, ViIStream IS)
    {
        // Hands the channel update to the property object. _property must be set, so an update
        // that arrives after EndProperty throws.
        this._property.OnPropertyUpdate(channel, IS, this);
    }

    public void OnPropertyUpdateEnd(byte channel)
    {
    }


    //进入一个新的场景区域，有可能是跨场景，也有可能是最初的进入游戏
    public void OnEnterSpace(ViVector3 pos)
    {
    }

    //随机地形 进入游戏场景
    public void EnterSpace(Int32 SpaceID, bool _selfEnterBattle, int monsterLevel)
    {
        // Leftover entities and death hooks from the previous space are cleared before the new map
        // loads, so they do not attach to it.
        GameEntityManager.CleanEntityDeadEvent();
        // Battle entities of the previous level are removed along with the death hooks, before the
        // map changes.
        GameEntityManager.ClearAllLevelBattleEntity();
        // The camera goes back to following the local player before the new map loads.
        cMainCameraManager.Instance.ResetCameraToLocalFollower();

        // The selfEnterBattle flag goes to the map load. It is true for the main space and for
        // battles that contain a local group.
        GameWorld.Instance.LoadMap((uint)SpaceID, _selfEnterBattle);
        // Map NPCs are filled after the map load call, so they are added to the scene that LoadMap
        // just set up.
        FillSpaceNPC(SpaceID, monsterLevel);
    }

    public void FillSpaceNPC(Int32 SpaceID, int monsterLevel)
    {
        // A null list means the map has no trigger objects, and no NPCs are added.
        List<TriggerObjectStruct> triggerObject = LevelMainLogicModule.GetTriggerObjectListByMap(SpaceID);
        if (triggerObject == null)
        {
            return;
        }

        foreach (TriggerObjectStruct data in triggerObject)
        {
            // Only trigger types 1 and 11 with a monster assigned create NPCs. Any other trigger
            // entry is ignored here.
            if ((data.Type == 1 || data.Type == 11) && data.MonsterID > 0)
            {
                SpaceNpcProperty monster = new SpaceNpcProperty();
                // The trigger's own ID becomes the NPC's ID, so it must be unique among the map's
                // trigger objects.
                monster.ID = (UInt64)data.ID;
                monster.TemplateID = (UInt32)data.MonsterID;
                // Every NPC filled for this map gets the same level passed in by the caller.
                monster.MonsterLevel = monsterLevel;

                MonsterBasic basic = ViSealedDB<MonsterBasic>.Data(data.MonsterID);
                // MaxHP comes from the monster table entry for the trigger's MonsterID and is cast
                // to UInt32.
                monster.MaxHP = (UInt32)basic.MaxHP;

                // The table's Y and Z are swapped into the space position's z and y, and the same
                // swap appears in GetPosition. Both must change together.
                monster.Pos.x = data.Pos.X;
                monster.Pos.z = data.Pos.Y;
                monster.Pos.y = data.Pos.Z;

                GameWorld.Instance.Scene.AddNpc(monster);
            }
        }
    }

    public void OnEnterGVESpace(BattleSpaceProperty kProperty, List<string> NameList)
    {
        // Guard against a duplicate enter message. The flag is set before the battle is built, so
        // a second message that arrives during loading is logged and dropped. The flag is not
        // reset anywhere in this class.
        if (cGameChiefDispatcher.ChallengeEnterProcessIsRuning)
        {
            HayUtil.Debug.LogError("[严重错误][重复收到 OnEnterGVESpace 指令][TransKey: " + kProperty.TransKey +
                "][SpaceID: " + kProperty.SpaceID + "][BattleType:" + kProperty.BattleType + "][Param: " + kProperty.Param + "]");
            return;
        }
        else
        {
            cGameChiefDispatcher.ChallengeEnterProcessIsRuning = true;
        }

        // The online player names are stored on the controller before the shared battle setup
        // runs.
        LocalPlayerControler.Instance.OnlineGVEPlayerNames = NameList;
        OnEnterBattleSpace(kProperty);
    }
    public void OnEnterMultiBattleSpace(BattleSpaceProperty kProperty, List<OtherDetailProperty> PlayerList)
    {
        // The same duplicate-enter guard as OnEnterGVESpace, using the same shared flag.
        if (cGameChiefDispatcher.ChallengeEnterProcessIsRuning)
        {
            HayUtil.Debug.LogError("[严重错误][重复收到 OnEnterMultiBattleSpace 指令][TransKey: " + kProperty.TransKey +
                "][SpaceID: " + kProperty.SpaceID + "][BattleType:" + kProperty.BattleType + "][Param: " + kProperty.Param + "]");
            return;
        }
        else
        {
            cGameChiefDispatcher.ChallengeEnterProcessIsRuning = true;
        }
        // HP carried from an earlier tower or expedition run must not leak into a multiplayer
        // battle.
        LocalPlayerControler.Instance.HeroLeftHPDict.Clear();

        OnEnterBattleSpace(kProperty);
        // The list is assigned after OnEnterBattleSpace, because that method clears
        // MultiPlayerList. Assigning it first would wipe it.
        LocalPlayerControler.Instance.MultiPlayerList = PlayerList;
    }

    public void OnEnterTowerSpace(BattleSpaceProperty kProperty, TowerSpaceInfo TowerInfo)
    {
        if (cGameChiefDispatcher.ChallengeEnterProcessIsRuning)
        {
            HayUtil.Debug.LogError("[严重错误][重复收到 OnEnterTowerSpace 指令][TransKey: " + kProperty.TransKey +
                "][SpaceID: " + kProperty.SpaceID + "][BattleType:" + kProperty.BattleType + "][Param: " + kProperty.Param + "]");
            return;
        }
        else
        {
            cGameChiefDispatcher.ChallengeEnterProcessIsRuning = true;
        }

        // CurPage is rebuilt to hold exactly these two window modules, in this order, in place of
        // whatever it held before.
        PageTurnMgr.CurPage.Clear();
        PageTurnMgr.CurPage.Add(WNDMODULE.WND_ACTIVITYNEW);
        PageTurnMgr.CurPage.Add(WNDMODULE.WND_Ladder);

        LocalPlayerControler.Instance.HeroLeftHPDict.Clear();
        // An empty HP list leaves the dictionary empty after the clear above.
        if (TowerInfo.HeroHPList.Count > 0)
        {
            foreach (HeroHP Hp in TowerInfo.HeroHPList)
            {
                // Dictionary.Add throws on a repeated HeroIndex, so the server list must hold one
                // entry per hero.
                LocalPlayerControler.Instance.HeroLeftHPDict.Add(Hp.HeroIndex, Hp.LeftHP);
            }
        }

        // The tower info is stored on the controller before the shared battle setup, so it is
        // available during that setup.
        LocalPlayerControler.Instance.TowerSpaceInfo = TowerInfo;
        // OnEnterBattleSpace clears HeroLeftHPDict at its end, so the HP filled above only reaches
        // code that reads it during that call.
        OnEnterBattleSpace(kProperty);

        // Set after entering, because the battle window is set up during OnEnterBattleSpace.
        AllWndInstance.Instance.BattleWndInstance.StartEnergy = TowerInfo.StartEnergy;
    }

    /// <summary>
    /// Follows the tower handler's pattern, but the page list and tower info are left as they were.
    /// </summary>
    public void OnEnterExpeditionSpace(BattleSpaceProperty kProperty, List<HeroHP> HPList, int StartEnergy)
    {
        if (cGameChiefDispatcher.ChallengeEnterProcessIsRuning)
        {
            HayUtil.Debug.LogError("[严重错误][重复收到 OnEnterExpeditionSpace 指令][TransKey: " + kProperty.TransKey +
                "][SpaceID: " + kProperty.SpaceID + "][BattleType:" + kProperty.BattleType + "][Param: " + kProperty.Param + "]");
            return;
        }
        else
        {
            cGameChiefDispatcher.ChallengeEnterProcessIsRuning = true;
        }

        LocalPlayerControler.Instance.HeroLeftHPDict.Clear();
        if (HPList.Count > 0)
        {
            foreach (HeroHP Hp in HPList)
            {
                // The same rule as the tower handler applies: a HeroIndex repeated in HPList makes
                // Add throw.
                LocalPlayerControler.Instance.HeroLeftHPDict.Add(Hp.HeroIndex, Hp.LeftHP);
            }
        }

        OnEnterBattleSpace(kProperty);

        // StartEnergy is written to the battle window after the shared setup, in the same order as
        // the tower handler.
        AllWndInstance.Instance.BattleWndInstance.StartEnergy = StartEnergy;
    }

    /// <summary>
    /// The shared setup behind every battle-enter handler. It reports loading, clears per-battle
    /// state, sorts the groups, loads the map, spawns entities for each faction, and finally
    /// publishes the groups to the controller.
    /// </summary>
    public void OnEnterBattleSpace(BattleSpaceProperty kProperty)
    {
        // The statistic payload carries the space ID, status "1" and time "0", all as strings.
        JsonData data = new JsonData();
        data["space_id"] = kProperty.SpaceID.ToString();
        data["status"] = "1";
        data["time"] = "0";

        // The start time is stamped just before the loading statistic is sent, so the later finish
        // report can measure load time from here.
        GameChiefDispatcherHelper.StatisticDataForRepeatForLevelStartTime = Time.realtimeSinceStartup;
        cGameChiefDispatcher.Instance.SendStatisticDataForRepeat(eStatisticForRepeatType.LevelLoading, data.ToJson());

        // The current space is exited before any per-battle state is reset or the new map is
        // loaded.
        GameWorld.Instance.Scene.ExitSpace();
        // Pending team invites are dropped whenever a battle is entered.
        UIDataMgr.Ins.TeamData.TeamInviteInfoList.Clear();
        UIDataMgr.Ins.Task.CheckCurMissionIsUnfinished(kProperty.SpaceID);
        cWndManager.Instance.OutCallDestoryToBattleWnd();

        // These resets clear module-level state left by an earlier battle, so none of it carries
        // into the new one.
        BattleGuardianEntityDispatchModule.ResetBattleGuardianEntityDispatchModule();

        PassiveSkillHandlerManager.ResetLevelStartTimeMark();
        AIDecisionManager.CleanSelfControlHeroSkillEnemyTargets();

        // The count resets to 0 here and is set again only when a group belonging to the local
        // player is found in the loop.
        GameEntityManager.BattleHeroEntityCount = 0;
        GameEntityManager.CleanEntityDeadEvent();

        GameWorld.ResetBossLevelFlag();

        // OnEnterBattleSpace进来的时候，一定是进入到了一场新战斗
        LocalPlayerControler.Instance.LocalHeroPosIndicatorDict.Clear();
        HeroEntityRelevantDataCollectManager.CleanLocalEnterBattleHeros();
        //这个必须放在EnterSpace之前以让下面的函数可以使用正确参数
        LocalPlayerControler.Instance.BattleSpaceInfo = kProperty;
        SkillExportDataSerializeModule.CleanSyncDatas();
        //战场可能重复进入所以进来先清理一下。
        LocalPlayerControler.Instance.MultiPlayerList.Clear();
        // Cleared here and refilled by monster index in the loop. DoSyncHP reads it to decide
        // whether HP is shared.
        LocalPlayerControler.Instance.BattleMonsterDic.Clear();

        LevelSettleDataMoudle.CleanLocalEnemyHeros();

        BattleDamageHelper.ResetBattleEntitySkyBlessingLevel();
        // Turns the hit-action-event disable switch off for the new battle.
        SkillControllerContextManager.DebugActionDisableHitedActionEvent = false;
        GameEntityManager.CreateChaosDummyEntity();

        if (kProperty.BattleType == (int)SpaceTypeDefine.SpaceType.SPACE_EXPLORE)
        {
        }
        else if (kProperty.BattleType == (int)SpaceTypeDefine.SpaceType.SPACE_TOWERBATTLE)
        {
        }

        // One monster level, used both for the map's NPCs and for the synced battle monsters.
        int monsterLevel = kProperty.MonsterLevel;

        // If no group carries the local PlayerID, this stays a newly constructed group and is
        // still passed to every self-side spawn call below. The same holds for the enemy group
        // when there is no NPC group.
        BattleGroupStruct battleSelfGroup = new BattleGroupStruct();
        BattleGroupStruct battleEnemyGroup = new BattleGroupStruct();
        List<BattleGroupStruct> battleRemoteEnemyGroupList = new List<BattleGroupStruct>();

        // Set to true only when some group's PlayerID equals LocalPlayerID.
        bool _selfEnterBattle = false;//自己进入战场

        // The groups are stored before the loop because the loop writes GroupID into each group.
        LocalPlayerControler.Instance.BattleGroupList = kProperty.HeroGroupList;

        for (int i = 0; i < kProperty.HeroGroupList.Count; ++i)
        {
            BattleGroupStruct _battleGroup = kProperty.HeroGroupList[i];

            // A guardian group is created only when both the trump template and the trump index
            // are positive. Guardian group numbers are i + 1, so they start at 1.
            if (_battleGroup.HeroInfo.TrumpTemplateID > 0 && _battleGroup.HeroInfo.TrumpIndex > 0)
            {
                BattleGuardianEntityDispatchModule.CreateBattleGuardianEntityGroup(i + 1, _battleGroup.HeroInfo.TrumpIndex, _battleGroup.HeroInfo.TrumpTemplateID);
                // Heroes join the guardian group only when VerifyGroup accepts the group just
                // created and the hero list is not empty.
                if (BattleGuardianEntityDispatchModule.VerifyGroup(i + 1) && _battleGroup.HeroInfo.HeroList != null && _battleGroup.HeroInfo.HeroList.Count > 0)
                {
                    foreach (var item in _battleGroup.HeroInfo.HeroList)
                    {
                        BattleGuardianEntityDispatchModule.AddHeroBattleEntityToBattleGuardianEntityGroup(i + 1, (ulong)item.ID);
                    }
                }
            }

            for (int j = 0; j < _battleGroup.MonsterList.Count; ++j)
            {
                // Written with the indexer, so a monster index that repeats keeps its last
                // template and does not throw.
                LocalPlayerControler.Instance.BattleMonsterDic[_battleGroup.MonsterList[j].Index] = _battleGroup.MonsterList[j].TemplateID;

                // Every monster template is queued for preloading before the map load.
                PreLoadingModuleBase.AddPreRole(_battleGroup.MonsterList[j].TemplateID);

                // Every monster overwrites the same global flag, so only the last monster
                // processed decides whether the boss runs in remote mode. Index 10010 selects
                // local control.
                if (_battleGroup.MonsterList[j].Index != 10010UL)
                {
                    ConstValue.OnlineBossModeForceRemoteMode.SetValue(true);
                }
                else
                {
                    ConstValue.OnlineBossModeForceRemoteMode.SetValue(false);
                }
            }

            // GroupID is the position of the group in the server list, cut to sbyte, so more than
            // 127 groups would wrap.
            _battleGroup.GroupID = (sbyte)i;

            // Resolves the group's hero info into hero properties. The list is used for
            // preloading, for the position index and, in NPC groups, for enemy registration.
            List<HeroProperty> TmpHeroList = AttributeControler.GetHero(_battleGroup.HeroInfo);
            foreach (HeroProperty hero in TmpHeroList)
            {
                PreLoadingModuleBase.AddPreRole(hero.TemplateId);

                // Add throws if the same hero ID appears in two groups.
                LocalPlayerControler.Instance.LocalHeroPosIndicatorDict.Add(hero.ID, i);
            }

            // PlayerID 0 marks an NPC group. If there are several, the last one becomes the enemy
            // group.
            if (_battleGroup.PlayerID == 0)//NPC
            {
                battleEnemyGroup = _battleGroup;

                // The enemy side's blessing level is reset to 1 whenever an NPC group is found.
                BattleDamageHelper.LocalEnemyBattleHeroSkyBlessingLevel = 1;
                for (int j = 0; j < _battleGroup.HeroInfo.HeroList.Count; j++)
                {
                    // Indexes TmpHeroList by the count of HeroInfo.HeroList, so this assumes
                    // GetHero returns at least that many heroes in the same order.
                    HeroProperty hero = TmpHeroList[j];
                    LevelSettleDataMoudle.RegisterLocalEnemyHero((ulong)hero.ID);
                }
            }
            else if (_battleGroup.PlayerID == (long)LocalPlayerID)//Player : active
            {
                battleSelfGroup = _battleGroup;
                // The local side's blessing level is reset to 1 when the local player's group is
                // found.
                BattleDamageHelper.LocalBattleHeroSkyBlessingLevel = 1;

                _selfEnterBattle = true;
                // The expected local battle hero count is the length of the local group's hero
                // list.
                GameEntityManager.BattleHeroEntityCount = battleSelfGroup.HeroInfo.HeroList.Count;
                
            }
            else//Player : remote slave
            {
                // Any group with a nonzero PlayerID other than the local one is collected here,
                // whatever its side.
                battleRemoteEnemyGroupList.Add(_battleGroup);
            }
        }


        //UI本地赋值
        if (kProperty.BattleType == (int)SpaceTypeDefine.SpaceType.SPACE_MATCHBATTLE)
        {//竞技场：本地赋值战斗组信息
            // The arena loading view is flagged, and its two hero lists are filled from the self
            // and NPC enemy groups.
            UIDataMgr.Ins.ArenaDataNew.IsPvpLoading = true;
            UIDataMgr.Ins.ArenaDataNew.ShangZhenHeroIdList = AttributeControler.GetHero(battleSelfGroup.HeroInfo);
            UIDataMgr.Ins.ArenaDataNew.OthershangZhenHeroIdList = AttributeControler.GetHero(battleEnemyGroup.HeroInfo);
        }
        else if (kProperty.BattleType == (int)SpaceTypeDefine.SpaceType.SPACE_GLOBALPVP)
        {//夺魂：本地赋值战斗组信息
            UIDataMgr.Ins.ArenaDataNew.IsPvpLoading = true;
            UIDataMgr.Ins.ArenaDataNew.ShangZhenHeroIdList = AttributeControler.GetHero(battleSelfGroup.HeroInfo);
            // In this mode the enemy list is appended from every remote group in turn. The
            // existing OthershangZhenHeroIdList is not cleared here first.
            for (int i = 0; i < battleRemoteEnemyGroupList.Count; i++)
            {
                UIDataMgr.Ins.ArenaDataNew.OthershangZhenHeroIdList.AddRange(AttributeControler.GetHero(battleRemoteEnemyGroupList[i].HeroInfo));
            }
        }
        else if (kProperty.BattleType == (int)SpaceTypeDefine.SpaceType.SPACE_SEVENARENA)
        {//群英赛：本地赋值战斗组信息
            // The same pattern for this space type, using the seven-versus-seven data manager's
            // flag and lists.
            UIDataMgr.Ins.UISevenVSSevenDataMgr.IsSevenArenaLoading = true;
            UIDataMgr.Ins.UISevenVSSevenDataMgr.SelfList = AttributeControler.GetHero(battleSelfGroup.HeroInfo);
            UIDataMgr.Ins.UISevenVSSevenDataMgr.EnemyList = AttributeControler.GetHero(battleEnemyGroup.HeroInfo);
        }
    

        // The map load has to follow the BattleSpaceInfo assignment and the group split above, and
        // it comes before any hero entities are created.
        EnterSpace(kProperty.SpaceID, _selfEnterBattle, monsterLevel);

        if (_selfEnterBattle)
        {
            // The self group's heroes are resolved again after the map load and recorded as the
            // local heroes entering the battle.
            List<HeroProperty> TmpHeroList = AttributeControler.GetHero(battleSelfGroup.HeroInfo);
            for (int j = 0; j < TmpHeroList.Count; j++)
            {
                HeroEntityRelevantDataCollectManager.AddLocalEnterBattleHeros((uint)TmpHeroList[j].TemplateId);
            }
        }

        // Local heroes, guardians and spirit beasts are always local masters. They sync to the
        // server only in online mode and are otherwise simulated locally.
        LocalPlayerControler.Instance.SetBattleHeroEntitys(battleSelfGroup, true, Faction.LocalHero, battleSelfGroup.Tribe, LocalEntityControlMode.LECM_LOCALMASTER, GameWorld.Instance.IsOnlineGameMode() ? LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER : LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
        LocalPlayerControler.Instance.SetHeroBattleGuardianEntitys(battleSelfGroup, Faction.LocalHero, LocalEntityControlMode.LECM_LOCALMASTER, GameWorld.Instance.IsOnlineGameMode() ? LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER : LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
        // In online mode with the boss flag set, monsters are driven by the remote master.
        // Otherwise the local client drives them.
        LocalPlayerControler.Instance.SetSyncBattleMonsterEntitys(battleSelfGroup, monsterLevel, (GameWorld.Instance.IsOnlineGameMode() && ConstValue.OnlineBossModeForceRemoteMode.Value) ?
                                                                  LocalEntityControlMode.LECM_REMOTESLAVE : LocalEntityControlMode.LECM_LOCALMASTER, GameWorld.Instance.IsOnlineGameMode() ? LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER : LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
        LocalPlayerControler.Instance.SetBattleSpiritBeastEntitys(battleSelfGroup, Faction.LocalHero, LocalEntityControlMode.LECM_LOCALMASTER, GameWorld.Instance.IsOnlineGameMode() ? LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER : LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);

        // The enemy group is always simulated locally and never synced, even in online mode. Its
        // tribe comes from the self group.
        LocalPlayerControler.Instance.SetBattleHeroEntitys(battleEnemyGroup, false, Faction.LocalEnemy, battleSelfGroup.Tribe, LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
        LocalPlayerControler.Instance.SetHeroBattleGuardianEntitys(battleEnemyGroup, Faction.LocalEnemy, LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
        LocalPlayerControler.Instance.SetBattleSpiritBeastEntitys(battleEnemyGroup, Faction.LocalEnemy, LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);

        if (GameWorld.Instance.IsOnlineGameMode())
        {
            // Remote groups are spawned only in online mode. Offline they are still collected and
            // published below, but no entities are created for them.
            foreach (var battleRemoteEnemyGroup in battleRemoteEnemyGroupList)
            {
                // In the online group-versus-boss mode, remote players' groups fight on the local
                // side. In other modes they are enemies.
                Faction _federation = GameWorld.Instance.IsOnlineGVsBossMode() ? Faction.LocalHero : Faction.LocalEnemy;

                LocalPlayerControler.Instance.SetBattleHeroEntitys(battleRemoteEnemyGroup, false, _federation, battleRemoteEnemyGroup.Tribe, LocalEntityControlMode.LECM_REMOTESLAVE, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
                LocalPlayerControler.Instance.SetHeroBattleGuardianEntitys(battleRemoteEnemyGroup, _federation, LocalEntityControlMode.LECM_REMOTESLAVE, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
                LocalPlayerControler.Instance.SetBattleSpiritBeastEntitys(battleRemoteEnemyGroup, _federation, LocalEntityControlMode.LECM_REMOTESLAVE, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
                LocalPlayerControler.Instance.SetSyncBattleMonsterEntitys(battleRemoteEnemyGroup, monsterLevel, LocalEntityControlMode.LECM_REMOTESLAVE, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
            }
        }

        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            // The pet container is sized before one ID per group is added to it.
            BattlePetContainer.Instance.InitSize(4);
            for (int i = 0; i < kProperty.HeroGroupList.Count; ++i)
            {
                BattleGroupStruct _battleGroup = kProperty.HeroGroupList[i];
                // Reads the first hero of every group, so each group must have at least one hero
                // in this mode.
                var info = _battleGroup.HeroInfo.HeroList[0].ID;
                // OnlineGveSelfID becomes the first hero ID of the local player's own group.
                if(kProperty.HeroGroupList[i].PlayerID == (long)LocalPlayerID)
                {
                    LocalPlayerControler.Instance.OnlineGveSelfID = info;
                }
                BattlePetContainer.Instance.AddID((ulong)info);
            }
        }

        // The groups are published to the controller after all spawning. The remote list is copied
        // element by element into the controller's own list.
        LocalPlayerControler.Instance.battleSelfGroup = battleSelfGroup;
        LocalPlayerControler.Instance.battleEnemyGroup = battleEnemyGroup;
        LocalPlayerControler.Instance.battleRemoteEnemyGroupList.Clear();
        foreach (var battleRemoteEnemyGroup in battleRemoteEnemyGroupList)
        {
            LocalPlayerControler.Instance.battleRemoteEnemyGroupList.Add(battleRemoteEnemyGroup);
        }
        // Cleared last, so HP entries filled by tower or expedition enter handlers only last for
        // the length of this method.
        LocalPlayerControler.Instance.HeroLeftHPDict.Clear();

        // Computed from the self and enemy hero info even when either group is a newly
        // constructed, empty one.
        BattleDamageHelper.CalculatePowerQuellFactor(battleSelfGroup.HeroInfo, battleEnemyGroup.HeroInfo);
    }

    public void OnEnterMainSpace(MainSpaceProperty kProperty)
    {
        // The same loading statistic and start-time stamp as OnEnterBattleSpace, here for the main
        // space ID.
        JsonData data = new JsonData();
        data["space_id"] = kProperty.SpaceID.ToString();
        data["status"] = "1";
        data["time"] = "0";

        GameChiefDispatcherHelper.StatisticDataForRepeatForLevelStartTime = Time.realtimeSinceStartup;
        cGameChiefDispatcher.Instance.SendStatisticDataForRepeat(eStatisticForRepeatType.LevelLoading, data.ToJson());

        // 战斗恢复后 清空战斗中的技能同步队列
        SkillExportDataSerializeModule.CleanSyncDatas();

        // Guardian dispatch state from the battle is reset on return to the main space.
        BattleGuardianEntityDispatchModule.ResetBattleGuardianEntityDispatchModule();


        // The battle result and map windows are closed only if they are open.
        if (AllWndInstance.Instance.ShowBattleResultWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ShowBattleResultWndInstance.Comp.CloseUI();
        }
        if (AllWndInstance.Instance.MapWndInstance.IsOpen())
        {
            AllWndInstance.Instance.MapWndInstance.Comp.CloseUI();
        }
        if (null != LocalPlayerControler.Instance)
        {
            // BattleType 0 marks that the player is no longer in a battle space.
            LocalPlayerControler.Instance.BattleSpaceInfo.BattleType = 0;
        }
        // 角色头顶的成就点 改变了
        if (cCharacterManager.VerifyLocalPlayer)
        {
            // The badge is read from LocalPlayer's property, not from this instance, and then
            // pushed to the local character's head bar.
            cCharacterManager.LocalPlayerBadgetId = LocalPlayer.Property.BadgeActiveID.Value;
            cCharacterManager.Player.RoleHeadbar.ResetBadget(cCharacterManager.LocalPlayerBadgetId);
        }
        // The room connection is only for battles, so it is closed when returning to the main
        // space.
        GameApplication.Instance.RoomConn.ForceDisconnect();

        MainSpacePos = kProperty.EnterPos;

        // The dynamic NPC list is cleared and then rebuilt from the message, so NPCs from an
        // earlier visit do not remain.
        NPCManagerByInteraction.Instance.DynamicNPCManager.Clear();
        foreach (NPCProperty kNPCInfo in kProperty.NPCList)
        {
            // Every NPC goes to the dynamic manager whatever its type. Only the branches below
            // decide what reaches the interaction manager.
            NPCManagerByInteraction.Instance.DynamicNPCManager.AddNPC(kNPCInfo);
            // The type is compared as int here, while OnCreateNPC compares the same types as byte.
            if (((int)IntercationType.TREASURE_Publisher) == kNPCInfo.NPCType)
            {
                // DIGGING NPCs carry "level,neededLevel" in Str. Malformed text makes int.Parse
                // throw and stops the rest of the NPC list.
                string[] strs = kNPCInfo.Str.Split(',');
                int iLevel = int.Parse(strs[0]);
                int iNeedLevel = int.Parse(strs[1]);
                // Level and NeedLevel come from the two parsed fields. Example: Str "12,30" gives
                // Level 12 and NeedLevel 30.
                NPCManagerByInteraction.Instance.IntercationNPCManager.AddNPC(kNPCInfo.NPCIndex, new IntercationNPCModel { ID = kNPCInfo.NPCIndex, Type = (IntercationType)kNPCInfo.NPCType, TriggerID = kNPCInfo.TriggerID, IsDynamic = true, Level = iLevel, NeedLevel = iNeedLevel });
            }
            else if (((int)IntercationType.TREASURE_ELITE) == kNPCInfo.NPCType)
            {
                // TREASUREELITE NPCs carry "eliteID,level". The field order is the reverse of the
                // DIGGING layout.
                string[] strs = kNPCInfo.Str.Split(',');
                int iEliteID = int.Parse(strs[0]);
                int iLevel = int.Parse(strs[1]);
                // Example: Str "7,15" gives TreasureEliteID 7 and Level 15.
                NPCManagerByInteraction.Instance.IntercationNPCManager.AddNPC(kNPCInfo.NPCIndex, new IntercationNPCModel { ID = kNPCInfo.NPCIndex, Type = (IntercationType)kNPCInfo.NPCType, TriggerID = kNPCInfo.TriggerID, IsDynamic = true, Level = iLevel, TreasureEliteID = iEliteID });
            }
            else if (((int)IntercationType.TREASURE_FRIEND_BOX) == kNPCInfo.NPCType)
            {
            }
            else
            {
                // Any other type is registered with no level or elite fields. The friend-box type
                // above is kept out of the interaction manager.
                NPCManagerByInteraction.Instance.IntercationNPCManager.AddNPC(kNPCInfo.NPCIndex, new IntercationNPCModel { ID = kNPCInfo.NPCIndex, Type = (IntercationType)kNPCInfo.NPCType, TriggerID = kNPCInfo.TriggerID, IsDynamic = true });
            }
        }

        // The main space always loads with selfEnterBattle true and monster level 0.
        EnterSpace(kProperty.SpaceID, true, 0);
    }

    public void OnExitSpace(UInt32 spaceID)
    {
        // Skill sync data is cleared for any player that exits. The scene exit and auto-play reset
        // below happen only for the local player.
        SkillExportDataSerializeModule.CleanSyncDatas();
        // With no controller, LocalPlayerID is 0, so this matches only a player whose ID is 0.
        if (ID == LocalPlayerID)
        {
            GameWorld.Instance.Scene.ExitSpace();
            ManualAutoPlayModuleManager.Instance.Reset();
        }
    }

    public bool OnGMExec(String cmd)
    {
        // A single character cannot form a command plus prefix, so it is rejected before LastGm is
        // recorded.
        if (cmd.Length <= 1) { return false; }

        LastGm = cmd;
        // Splits on space (0x20) with empty entries removed, so runs of spaces do not create empty
        // parameters.
        String[] inputcmds = cmd.Split(new char[] { (char)0x20 }, System.StringSplitOptions.RemoveEmptyEntries);
        // A command made only of spaces, such as "  ", passes the length check but splits into no
        // tokens and is rejected here.
        if (inputcmds.Length <= 0) { return false; }
        // The command word keeps its prefix character. ".cmd a b" gives readycmd ".cmd" and pars
        // ["a", "b"].
        String readycmd = inputcmds[0];
        List<String> pars = new List<String>();
        for (UInt32 i = 1; i < inputcmds.Length; ++i) { pars.Add(inputcmds[i]); }

        // The prefix is tested on the raw string, so a leading space sends the command to the
        // final else and returns false. The player invoker is tried before the account invoker,
        // and the call returns false if both decline.
        if (cmd.StartsWith(".") || cmd.StartsWith("/"))
        {
            //Player processing
            if (PlayerCommandInvoker.Exec(LocalPlayer, readycmd, pars)) { return true; }

            //Account processing
            if (AccountCommandInvoker.Exec(Account.Instance, readycmd, pars)) { return true; }
        }
        else if (cmd.StartsWith("-"))
        {//服务器临时修改的GM指令，以-开头
            // Commands starting with "-" are recognised but return false, which reports them as
            // not handled.
            if (readycmd == "-addhp" || readycmd == "-reducehp")
            {
                return false;
            }
            else if (readycmd == "-changehp")
            {
                return false;
            }
            else if (readycmd == "-modPhyAtk")
            {
                return false;
            }
            else if (readycmd == "-modMagAtk")
            {
                return false;
            }
            else if (readycmd == "-lua")
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        // Reached when a prefixed command is accepted by neither invoker, or when a "-" command
        // matches none of the names above.
        return false;
    }

    public ViVector3 GetPosition()
    {
        // Stays a zero vector when the local character is absent.
        ViVector3 res = new ViVector3();

        if (cCharacterManager.Player != null)
        {
            // x is copied unchanged. Only y and z swap.
            res.x = cCharacterManager.Player.AveWorldPosition.x;
            // The engine's y and z are swapped back into the server's axis order, the reverse of
            // the swap in FillSpaceNPC.
            res.y = cCharacterManager.Player.AveWorldPosition.z;
            res.z = cCharacterManager.Player.AveWorldPosition.y;
        }

        return res;
    }

    float _LastUpdatePosTime = 0.0f;
    //更新本角色的同步请求
    public void UpdateReqMoveTo(float deltaTime)
    {
        // Example with 0.2 s frames: 0.2, then 0.4, then 0.6. The third call passes the 0.5 test,
        // sends, and resets to 0.
        _LastUpdatePosTime += deltaTime;
        // Throttles position requests to at most one every 0.5 s of accumulated time. The
        // accumulator resets only after sending, so a long frame sends once and does not catch up.
        if (_LastUpdatePosTime <= 0.5f) { return; }//0.5f是同步间隔时间

        // The position update is issued before the move-to request on each send.
        _ReqUpdatePosOnTime();
        _ReqMoveToOnTime();

        _LastUpdatePosTime = 0.0f;
    }

    //定时触发的主角移动路由请求
    void _ReqMoveToOnTime()
    {
    }

    //为了方便定时发包而设置
    void _ReqUpdatePosOnTime()
    {
    }


    public static void PrintRoute(List<ViVector3> route, ViVector3 beginPos, ViVector3 endPos)
    {
        foreach (ViVector3 p in route)
        {
        }
    }

    public void REQ_MoveTo(ViVector3 kViVvector)
    {
    }


    public bool IsEnableWear(ref Dictionary<EquipSlotType, ReceiveDataItemProperty> list, ref Dictionary<EquipSlotType, List<ReceiveDataItemProperty>> bag)
    {
        return false;
    }

    bool _IsWeapon(ItemStruct item)
    {
        return false;
    }

    public void EndMovie(UInt32 uiMovieID)
    {
    }
    public void EndMovie()
    {
    }
    public void EndCaveEnterMovie()
    {
    }
    public void REQ_Dash(ViVector3 kPos, float yaw)
    {
    }

    //心跳包, 被动接收, 不主动发
    public void OnRoomPing(long PingTime)
    {
        // Answers the room heartbeat by notifying the room connection.
        GameApplication.Instance.RoomConn.OnPing();
    }

    //地图扫荡响应, 快速战斗完毕
    public void OnSweepMission(UInt32 SpaceID, List<RewardProperty> ClearSpaceResultList, RewardProperty AppendReward)
    {
        // This changes the caller's list: the extra reward becomes its last entry before display.
        ClearSpaceResultList.Add(AppendReward);
        // The window receives the list with the extra reward already appended.
        AllWndInstance.Instance.SaoDangWndInstance.SetData(ClearSpaceResultList);
        // A guide event with an empty payload is fired after the sweep window gets its data.
        NotifyCenter.FireEvent(IEventType.Guide, new IEvent());
    }

    public void OnClearSpace(FinishSpaceResult Result)
    {
        
        // The result is handed to the result window before settlement starts.
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetData(Result);
        // Any star count above 0 counts as a win.
        cGameChiefDispatcher.Instance.EnterChallengeSellte(Result.Star > 0, GetChallengeSellteMode(Convert.ToInt32(Result.Star > 0)));

        // The room connection is told the battle is finished after settlement has been entered.
        GameApplication.Instance.RoomConn.FinishBattle();
    }

    public void OnExpeditionClearSpace(ExpeditionFinishSpaceResult Result)
    {
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetExpeditionResult(Result);
        // When the battle was skipped, the result window is opened directly with the victory
        // sound, and the settle flow never runs.
        if (UIDataMgr.Ins.ExpeditionModel.mIsSkipBattle)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_victory);
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_ShowBattleResult);
        }
        else
        {
            // Any nonzero IsWin counts as a win. The bool is turned into 1 or 0 for
            // GetChallengeSellteMode.
            cGameChiefDispatcher.Instance.EnterChallengeSellte(Result.IsWin != 0, GetChallengeSellteMode(Convert.ToInt32(Result.IsWin != 0)));
        }
    }

    public cGameChiefDispatcher.ChallengeSellteMode GetChallengeSellteMode(int ret)
    {
        // The initial value is replaced in every branch below. Example: ret 1 in a tower space
        // gives TOWER_VICTORY, and ret 0 gives NORMAL_FAIL in any space.
        cGameChiefDispatcher.ChallengeSellteMode iMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY;
        // ret of 1 or more is a victory, and the space type picks which victory flow runs.
        // Activity spaces are checked before tower spaces.
        if (ret >= 1)
        {
            if(GameWorld.Instance.IsActivitySpace())
            {
                iMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY;
            }
            else if (GameWorld.Instance.IsTowerSpace())
            {
                iMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY;
            }
            else
            {
                iMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY;
            }
        }
        else
        {
            iMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL;
        }

        return iMode;
    }

    public void PingStat()
    {


        if (LocalPlayerControler.Instance != null)
        {
            LocalPlayerControler.PingStat st = LocalPlayerControler.Instance.GetPingStat();
        }
    }

    //设置时间放缩率：百分位，比如50%即半速，200%即双倍速
    public void TimeScale(int iScale)
    {
        // A percentage such as 50 gives 0.5 and 200 gives 2.0. A value of 0 pauses Time-scaled
        // updates.
        Time.timeScale = iScale * 0.01f;
    }

    //策划需求，点击移动
    public void MoveToNPC(UInt32 NPCTemplateID)
    {

        // The target position is looked up by NPC template ID.
        Vector3 kPosition = NPCNavPosition.GetPos(NPCTemplateID);

        // 自动寻路---a*寻路 VA*寻路---Navmesh寻路
        iCharacterControllerBaseInterface control = GameWorld.Instance.GetCharacter(LocalPlayerControler.Instance.GetLocalPlayerEntityID());
        // Nothing moves when the local player's character cannot be found.
        if (control != null)
        {
            // The template ID doubles as the target ID of the manual move command.
            control.MoveToNPC_ManualCommand(kPosition, 1f, (UInt64)NPCTemplateID);
        }
    }

    //获取更换伙伴的CD时间值
    public float GetSwitchPetCDTime()
    {
        // The constant is cast to float each time it is read.
        return (float)ConstValue.VALUE_SWITCHPET_CD;
    }

    public static bool AddBuff(int iSpellTemplateID, int iSpellID,int BuffTemplateID, UInt64 uiCasterID, UInt64 uiTargetID)
    {
        return true;
    }

    public void StartBattleProperty()
    {
    }

    public void AddBuff(int uiServantTemplateID, UInt32 uiBuffTemplateID)
    {
        BuffStruct3 kBuff3 = ViSealedDB<BuffStruct3>.GetData(uiBuffTemplateID);
        // An unknown buff template ends the call before any entity lookup.
        if (kBuff3 == null)
        {
            return;
        }

        // The entity is found by servant template, not by entity ID.
        GameBattleEntity kEntity = LocalPlayerControler.Instance.GetBattleEntityByTemplate(uiServantTemplateID);
        // The same entity is passed as both caster and target of the buff.
        BattleDamageHelper.CheckAddBuff(uiBuffTemplateID, kBuff3.EffectType, kEntity, kEntity);
    }

    public cGameChiefDispatcher.ChallengeSellteMode GetArnaneChallengeSellteMode(byte ret)
    {
        // An arena result of 0 or 1 counts as a win. Any other byte is a loss.
        if (ret == 0 || ret == 1)
            return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY;
        else
            return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL;
    }

    /// <summary>
    /// Maps the bool onto the arena victory and fail modes, the same modes
    /// GetArnaneChallengeSellteMode returns.
    /// </summary>
    public cGameChiefDispatcher.ChallengeSellteMode  GetGrabChallengeSellteMode(bool isWin)
    {
        if(isWin)
            return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY;
        else
            return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL;
    }

    public void OnSpaceLoot(List<byte> kList)
    {
    }

    // 聊天
    public void OnChat(List<ChatProperty> kProperty)
    {
        // The whole message list is handed to the chat data manager unchanged.
        UIDataMgr.Ins.ChatData.ReceiveMsg(kProperty);
    }

    private string _GetRewardsString(List<int> itemList)
    {
        // Example: item names "A", "B", "C" become "A,B,C". A comma goes before every item except
        // the first.
        string item = string.Empty;
        for (int i = 0; i < itemList.Count; ++i )
        {
            if (i > 0) { item += ","; }
            // The item lookup is not null-checked, so an unknown item ID throws here.
            item += UICommon.GetTextName(ViSealedDB<ItemStruct>.GetData(itemList[i]).NameLocalID);
        }

        // Text 242 is a format string with one slot that receives the comma-joined item names.
        string StrTemplate = UICommon.GetTextName(242);
        // An empty item list fills the template slot with an empty string.
        return string.Format(StrTemplate,item);
    }

    public void OnLeaveSpace()
    {
    }

    public void OnResponePlayerFightNextEnemies(UInt32 SpaceID, List<SpaceNpcProperty> kSpaceNPCPropertyList)
    {
        cCharacterManager.Instance.HideMainCityNpc();
    }


    public void OnResponePlayerAcquireHang(UInt32 uiBarrierID)
    {
    }
    public void OnGlobalNotice(List<NoticeInfo> NoticeList)
    {
        // Notices that arrive while the system message window is closed are not stored.
        if (AllWndInstance.Instance.SystemMessageWndInstance.IsOpen())
        {
            foreach (NoticeInfo Info in NoticeList)
            {
                AllWndInstance.Instance.SystemMessageWndInstance.SetMessage(Info.NoticeID, Info.Content);
            }
        }
    }

    public void OnRewardResult(Int16 Type, Int32 Param, Int32 Param2, RewardProperty result)
    {
        // The GainType enum is compared through GetHashCode, which for an enum equals its
        // underlying value.
        if (Type == GainType.GAIN_FINISH_TASK.GetHashCode())
        {
            // The finished task's Param is registered as a function to show.
            UIDataMgr.Ins.OpenFunctionData.AddShowFunction(Param);
            // Rewards are keyed by task ID, and a later result for the same task replaces the
            // earlier one.
            if (UIDataMgr.Ins.TaskBusinessData.Rewards.ContainsKey(Param))
                UIDataMgr.Ins.TaskBusinessData.Rewards[Param] = result;
            else
                UIDataMgr.Ins.TaskBusinessData.Rewards.Add(Param, result);

            // The popup shows only when the main window is active. CurrentTask is cleared unless
            // the early return below is taken.
            if (AllWndInstance.Instance.MainWndInstance.IsActive())
            {
                // Returning here also skips clearing CurrentTask below while the beast view is
                // active.
                if (AllWndInstance.Instance.BeastController.IsActive())
                    return;
                AllWndInstance.Instance.MainWndInstance.Comp.ShowPopup();

            }
            UIDataMgr.Ins.TaskBusinessData.CurrentTask = null;


        }
        else if (Type == GainType.GAIN_DRAW_CARD.GetHashCode())
        {
            // The draw-card result goes straight to its window, with no open check.
            AllWndInstance.Instance.ChouKaWndInstance.SetChouKaResult(result);
        }
        else if (Type == GainType.GAIN_LUCKYWHEEL.GetHashCode())
        {
            // The reward and end position are stored before the window is asked to read them, so
            // GetRewardData sees the new values.
            UIDataMgr.Ins.LuckyWheelMng.Reward = result;
            UIDataMgr.Ins.LuckyWheelMng.EndPosition = Param;
            if (AllWndInstance.Instance.LuckyWheelWnd.IsOpen())
            {
                AllWndInstance.Instance.LuckyWheelWnd.Comp.GetRewardData();
            }
        }
        else if (Type == GainType.GAIN_TOWERFIRST.GetHashCode())
        {
            // The result is written to the window's component with no open check.
            AllWndInstance.Instance.QuanMinChongCiController.Comp.result = result;
        }
        else if (Type == GainType.GAIN_RECHARGEREWARD.GetHashCode())
        {
            LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
            // GetLuaView is used without a null or open check, so this assumes the Lua view
            // exists.
            ViewController.csComp.CallLuaFunction("DiamondRS_OnRewardProperty", result);
        }
        else
        {
            // Pet capture and every other reward type that is not handled above share the generic
            // reward window shown below.
            if (Type == GainType.GAIN_CATCHPET.GetHashCode())
            {
                // The captured character is unbound and discarded if it still exists.
                iCharacterControllerBaseInterface control = cCharacterManager.GetCharacterInAllGroup(UIDataMgr.Ins.LingZang.PVEPVPNPCID);
                if (control != null)
                {
                    control.UnbindCharacter();
                    cCharacterManager.Instance.DiscardCharacterInstance(control);
                }
                if (AllWndInstance.Instance.InteractionControll.IsOpen())
                {
                    AllWndInstance.Instance.InteractionControll.UILogic.CloseWnd();
                }
            }
            else if(Type == GainType.GAIN_DIAMOND_ZHUANPANCHOUJIANG.GetHashCode())
            {
                // The box ID and the last-reward flag are stored, and the reward window is set to
                // double amounts when Param is -1.
                UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID = Param;
                UIDataMgr.Ins.ExpeditionModel.mIsLastReward = Param2 == 1;
                // 激活: 点击奖品
                if ((AllWndInstance.Instance.ExpeditionWnd.IsOpen()) && null != AllWndInstance.Instance.ExpeditionWnd.GetComp() && AllWndInstance.Instance.ExpeditionWnd.GetComp().MysteriousBoxComp.gameObject.activeSelf)
                {
                    AllWndInstance.Instance.ExpeditionWnd.GetComp().MysteriousBoxComp.Hide();
                }
                // 非激活: 点击
                AllWndInstance.Instance.ShowRewardWndInstance.DoubleAmount = Param == -1;
            }

            // The reward window is activated before SetData so that Comp exists when it is used.
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_ShowReward);
            AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetData(result);
            // The confirm callback is wired only when both components exist. The waiting window is
            // then closed.
            if (Type == GainType.GAIN_DIAMOND_ZHUANPANCHOUJIANG.GetHashCode() && null != AllWndInstance.Instance.ShowRewardWndInstance.Comp && null != AllWndInstance.Instance.ExpeditionWnd.GetComp())
            {
                // 转盘抽取
                AllWndInstance.Instance.ShowRewardWndInstance.Comp.OnConfirmCallBackII = AllWndInstance.Instance.ExpeditionWnd.GetComp().OnShowRewardCallback;
                UICommon.CloseWaitingWnd();
            }
            else if (Type == GainType.GAIN_GUARDIANMULREWARD.GetHashCode())//守护灵界面奖励
            {
                AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetTitle(90100580);
            }
            else if (Type == GainType.GAIN_EXPANSIONPACKREWARD.GetHashCode())//扩展包奖励
            {
                // For expansion pack rewards, the pack window is destroyed and its button hidden
                // on the main window.
                SoundManager.Instance.PlayBtnScrollCloseSound();

                cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_UIExpansionPackWnd, true);
                AllWndInstance.Instance.MainWndInstance.Comp.HideExpansionPackBtn();
            }

        }
    }
    public void OnBuyActiveShop()
    {
        // The active shop reward shows only if the draw-card window is open.
        if (AllWndInstance.Instance.ChouKaWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ChouKaWndInstance.ShowReward();
        }
    }

    public void OnCheckBattle(UInt32 ID)
    {
        // Acknowledges the serialized skill data for this ID.
        SkillExportDataSerializeModule.SerializeACK(ID);
    }

    public iCharacterControllerBaseInterface GetCharacter()
    {
        // Always looks up character ID 1001, so every Player instance gets the same character.
        return GameWorld.Instance.GetCharacter(1001);
    }

    public String Name
    {
        get { return Property.PlayerName.Value; }
    }
    public PlayerReceiveProperty Property
    {
        get { return _property; }
    }
    public override ViRPCInvoker RPC
    {
        // Messages sent through RPC go over the cell connection, while RoomRPC below uses the room
        // connection.
        get { return GameApplication.Instance.CellConn.RPC; }
    }
    public ViRPCInvoker RoomRPC
    {
        get { return GameApplication.Instance.RoomConn.RPC; }
    }
    public ViTupleCaller Caller
    {
        get { return _eventCaller; }
    }

    /// <summary>
    /// Whether the battle group with this GroupID (its index in the battle's group list) is this
    /// player's own.
    /// </summary>
    public bool IsSelf(sbyte groupID)
    {
        List<BattleGroupStruct> groups = LocalPlayerControler.Instance.BattleGroupList;
        // Example with 3 groups: groupID 2 compares groups[2].PlayerID with this player's ID,
        // while -1 or 3 return false. The check uses this instance's ID, not LocalPlayerID.
        return groups != null && groupID >= 0 && groupID < groups.Count && groups[groupID].PlayerID == (long)ID;
    }

    public void OnCreatePlayerInSpace(List<PlayerSpaceProperty> PlayerSpacePropertyList)
    {
        if (PlayerSpacePropertyList.Count > 0)
        {
            foreach (PlayerSpaceProperty PlayerSpaceProperty in PlayerSpacePropertyList)
            {
                // Each listed player becomes a remote slave.
                RemoteSlavePlayerManager.AddRemoteSlave(PlayerSpaceProperty);
            }
        }
    }

    public void OnDeletePlayerInSpace(List<UInt64> PlayerList)
    {
        if (PlayerList.Count > 0)
        {
            for (int i = 0; i < PlayerList.Count; i++)
            {
                // Each listed ID is removed from the remote slaves.
                RemoteSlavePlayerManager.DelRemoteSlave(PlayerList[i]);
            }
        }
    }

    public void OnSyncPos(List<SyncPosInfo> SyncPosList)
    {
        foreach (SyncPosInfo Info in SyncPosList)
        {        
            // The local player's own battle entities are skipped.
            if(LocalPlayerControler.Instance.IsSelfBattleEntity(Info.TargetID))
            { // Battle里的本地玩家角色控制之类的同步数据由其他系列同步数据控制
                continue;
            }    
            // DeltaTime becomes the sync time tag downstream.
            DoSyncPos(Info.DeltaTime, Info.TargetID, Info.Pos, Info.NowPos, Info.Speed);
        }
    }

    public void DoSyncPos(Int64 DeltaTime, UInt64 TargetID, ViVector3 Pos, ViVector3 StartPos, Int32 Speed, bool IsSkillSyncPos = false)
    {
        // Challenge mode feeds the remote battle receivers, and main city mode moves remote slave
        // players. Position updates in any other mode are dropped.
        if (cGameChiefDispatcher.IsChallengeMode)
        {
            // Inside the challenge-mode branch this inner test is always false, so blocked targets
            // do not return early here.
            if (!cGameChiefDispatcher.IsChallengeMode && NavigationCommon.IsBlock(Pos.x, Pos.z))
            {
                return;
            }

            // Targets that have no position receiver are ignored.
            if (LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.HasReceiver(TargetID))
            {
                // When the target is on a blocked ground cell, the position is moved to a
                // reachable one along a path. The path starts from the newest queued sync point,
                // or the entity's current root if nothing is queued.
                if (cGameChiefDispatcher.IsChallengeMode && NavigationCommon.IsBlock(Pos.x, Pos.z) && NavigationCommon.IsBlockNavLayerGround(Pos.x, Pos.z))
                {
                    LocalRemoteBattleEnityPositionSyncDateReceiver Target = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.GetRemoteBattleEntity(TargetID);
                    Vector3 CalucalteStartWolrdPos = new Vector3();
                    CalucalteStartWolrdPos.x = Pos.x;
                    CalucalteStartWolrdPos.y = Pos.y;
                    CalucalteStartWolrdPos.z = Pos.z;
                    // Without queued sync data, the path starts from the entity's current root
                    // position.
                    Vector3 RedirectStartWolrdPos = Target.LocalRemoteEntity.RootPosition;                    
                    if (Target.HasSyncData)
                    {
                        LocalRemoteBattleEnityPositionSyncDate FrontSyncData = Target.QueryFrontSyncData;                       
                        RedirectStartWolrdPos = FrontSyncData.SyncPosition;
                    }
                    Vector3 FinalPosition = NavigationCommon.TryGetValidGroundPositionByPath(RedirectStartWolrdPos, CalucalteStartWolrdPos, false);
                    // ERRORGROUNDHEIGHT marks that no valid path was found. The update is dropped
                    // and the entity keeps its last position.
                    if (FinalPosition.y == NavigationCommon.ERRORGROUNDHEIGHT)
                    {
                        return; // 没找到合理的线路，那就维持原状
                    }
                    else
                    {
                        Pos.x = FinalPosition.x;
                        Pos.y = FinalPosition.y;
                        Pos.z = FinalPosition.z;
                    }
                }
                // A record is taken from the receiver manager, filled with the position and time
                // tag, and handed back to it for this target.
                LocalRemoteBattleEnityPositionSyncDate Data = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.GetEmptySyncData(LRBESDTD.LRBESDTD_UNKWON);
                Data.SyncPosition.x = Pos.x;
                Data.SyncPosition.y = Pos.y;
                Data.SyncPosition.z = Pos.z;
                Data.TimeTag = DeltaTime;
                LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.ReceiveSyncData(TargetID, Data);
            }
        }
        else if (cGameChiefDispatcher.IsMainCityMode)
        {
            // In the main city the position is passed on directly, with no block check.
            RemoteSlavePlayerManager.SyncRemoteSlavePos(TargetID, Pos);
        }
    }

    public void OnTrialRewardRes()
    {
        // An empty reward list is passed to the trial data.
        List<RewardProperty> list = new List<RewardProperty>();
        UIDataMgr.Ins.TrialDataNew.OnrRewardBack(list);
    }

    public void OnSelectPvpTargets(AckPvpTargetProperty TopTargetProperty, List<AckPvpTargetProperty> PvpTargetList)
    {
        UIDataMgr.Ins.ArenaDataNew.OnArenaBaseInfoBack(PvpTargetList);
    }

    public void OnArenaLog(List<GlobalPVPReportProperty> kList)
    {
        UIDataMgr.Ins.ArenaDataNew.OnArenaLog(kList);
    }
    public void OnLevelUp(UInt32 NewLevel)
    {
        // The SDK report runs only when an SDK is present and the specific SDK check passes.
        if (SdkManagerNew.Instance.HasSdk() && SdkManagerNew.Instance.IsLinYouSDK())
        {
            JsonData myJsondata = new JsonData();
            myJsondata["roleName"] = LocalPlayer.Property.PlayerName.Value;
            // The same JsonData is reused, so the second report carries the role name and level
            // plus roleId and type.
            myJsondata["roleLevel"] = (long)NewLevel;

            SdkManagerNew.Instance.UpgradeRole(myJsondata.ToJson());

            // The ID is stored as a double, which holds integers exactly only up to 2 to the 53rd.
            myJsondata["roleId"] = (double)LocalPlayer.ID;
            myJsondata["type"] = 3;
            SdkManagerNew.Instance.ReportOptData(myJsondata.ToJson());
        }

        if(AllWndInstance.Instance.PlayerLevelUpWndInstance.IsOpen())
        {//角色升级界面
            // The level-up window is refreshed only when it is open.
            AllWndInstance.Instance.PlayerLevelUpWndInstance.Comp.PlayerLevelUp();
        }
    }

    public void OnActivateBlood(List<UInt32> FailBloodList)
    {
        
    }

    public void OnAllLoadFinish(SByte Flag)
    {
        // Flag 0 starts the battle and the room heartbeat. Any other flag plays the server's
        // start-battle command.
        if (Flag == 0) //所有人第一次加载ok, room 开始心跳检测
        {
            //战斗开始
            GameApplication.Instance.RoomConn.StartBattle();

            //客户端发送开始战斗的信号
            GameWorld.Instance.Scene.ServerAllClientReadyCommand();

            // The touch notice window is closed once everyone has loaded, if it is open.
            if(AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen())
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_TouchNotice, true);
            }
        }
        else
        {
            GameWorld.Instance.Scene.ServerStartBattleCommand();
        }//所有人第n加载ok, 开始战斗动画

    }


    public void OnFireSkill(List<FireSkillStruct> kList)
    {
        for (int i = 0; i < kList.Count; ++i)
        {
            FireSkillStruct kFire = kList[i];
            // Skills cast by the local player's own battle entities are skipped.
            if (LocalPlayerControler.Instance.IsSelfBattleEntity(kFire.SourceID))
            {
                continue;
            }
            DoFireSkill(kFire);
        }
    }

    //召唤物添加
    public void OnSummonObject(List<SummonObjectInfo> kList)
    {
        // While local damage confirmation is on, every server summon message is ignored.
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            return;
        }
        for (int i = 0; i < kList.Count; ++i)
        {
            SummonObjectInfo kObjectInfo = kList[i];
            // A new attribute set is built for each summon from the message's fields.
            SummonSpecialAttribute kAttribute = new SummonSpecialAttribute();
            kAttribute.MaxHP = kObjectInfo.MaxHP;
            kAttribute.PhyAttack = kObjectInfo.PhyAttack;
            kAttribute.MagAttack = kObjectInfo.MagAttack;
            kAttribute.PhyDefence = kObjectInfo.PhyDefence;
            kAttribute.MagDefence = kObjectInfo.MagDefence;
            kAttribute.PhyDefenceDec = kObjectInfo.PhyDefenceDec;
            kAttribute.MagDefenceDec = kObjectInfo.MagDefenceDec;
            kAttribute.Hit = kObjectInfo.Hit;
            kAttribute.Dodge = kObjectInfo.Dodge;
            kAttribute.CritVal = kObjectInfo.CritVal;
            kAttribute.CritDefence = kObjectInfo.CritDefence;
            kAttribute.LifeTime = kObjectInfo.LifeTime;

            // The position is passed with x, y and z in their original order.
            LocalPlayerControler.Instance.SyncCreateSummonMonster(kObjectInfo.MonsterID, kObjectInfo.BelongID, kObjectInfo.Index, new UnityEngine.Vector3(kObjectInfo.Position.x, kObjectInfo.Position.y, kObjectInfo.Position.z), kObjectInfo.Direct, kAttribute);
        }
    }

    public void DoFireSkill(FireSkillStruct kFire)
    {
        // Outside challenge mode, fired skills are ignored.
        if (cGameChiefDispatcher.IsChallengeMode)
        {
            // The skill is applied only when the caster has a skill receiver.
            if (LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnitySkillSyncDateReceiver, LocalRemoteBattleEnitySkillSyncDate>.HasReceiver(kFire.SourceID))
            {
                // The caster's position is synced first, so the skill plays from where the server
                // says the caster stood.
                DoSyncPos(kFire.DeltaTime, kFire.SourceID, kFire.SourcePos, kFire.SourcePos, 0, true);

                LocalRemoteBattleEnitySkillSyncDate Data = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnitySkillSyncDateReceiver, LocalRemoteBattleEnitySkillSyncDate>.GetEmptySyncData(LRBESDTD.LRBESDTD_UNKWON);

                Data.SkillerPosition.x = kFire.SourcePos.x;
                Data.SkillerPosition.y = kFire.SourcePos.y;
                Data.SkillerPosition.z = kFire.SourcePos.z;
                Data.SkillTargetID = kFire.TargetID;
                Data.SkillUniqueID = kFire.ID;
                Data.SkillTemplate = kFire.SkillID;
                Data.SkillTargetPosition.x = kFire.TargetPos.x;
                Data.SkillTargetPosition.y = kFire.TargetPos.y;
                Data.SkillTargetPosition.z = kFire.TargetPos.z;
                Data.SkillTargetGroundPosition.x = kFire.GroundPos.x;
                Data.SkillTargetGroundPosition.y = kFire.GroundPos.y;
                Data.SkillTargetGroundPosition.z = kFire.GroundPos.z;
                Data.TimeTag = kFire.DeltaTime;
                Data.IsControlMode = kFire.IsControlMode == 1;
                // Extra sync data is stored only when at least one list has entries. A key of 0
                // means the skill carries none.
                if ( kFire.SyncData_Int.Count > 0 || kFire.SyncData_String.Count > 0 || kFire.SyncData_Vector3.Count > 0 ) 
                {
                    Data.SyncSkillDataKey = SkillSyncDataUnitManager.StoreSkillSyncData(kFire.SyncData_Int, kFire.SyncData_String, kFire.SyncData_Vector3);
                }
                else
                {
                    Data.SyncSkillDataKey = 0;
                }
                // Example: 5 parameters with a 4-slot array copy only the first 4.
                if (kFire.SpellParam.Count > 0)
                {
                    // Extra server parameters beyond the fixed auxiliary array are dropped.
                    int Limiter = Mathf.Min(kFire.SpellParam.Count, Data.SkillAuxParameters.Length);
                    for (int i = 0; i < Limiter; ++i)
                    {
                        Data.SkillAuxParameters[i] = kFire.SpellParam[i];
                    }
                    // The list goes back to the pool and the field is cleared, so the pooled list
                    // cannot be used through kFire again.
                    CSharpBasicObjectListCollectionCachePool<SByte>.Discard(kFire.SpellParam);
                    kFire.SpellParam = null;
                }
                // The filled record goes to the caster's skill receiver.
                LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnitySkillSyncDateReceiver, LocalRemoteBattleEnitySkillSyncDate>.ReceiveSyncData(kFire.SourceID, Data);
            }
        }
    }
    public void OnSyncHP(List<SyncHPInfo> kList)
    {
        foreach (SyncHPInfo kInfo in kList)
        {
            // Each entry is handled on its own, in list order.
            DoSyncHP(kInfo);
        }
    }

    public void DoSyncHP(SyncHPInfo Info)
    {
        // When the target is a battle monster, the same HP is applied to every battle monster. All
        // monsters in the battle share one health value.
        if (LocalPlayerControler.Instance.BattleMonsterDic.ContainsKey(Info.TargetID))
        {
            foreach (KeyValuePair<UInt64, Int32> kPair in LocalPlayerControler.Instance.BattleMonsterDic)
            {
                // Info is changed as the loop runs, so after this call TargetID holds the last
                // monster's key, not the original target.
                Info.TargetID = kPair.Key;
                _SyncHP(Info);
            }
        }
        else
        {
            _SyncHP(Info);
        }
    }

    void _SyncHP(SyncHPInfo Info)
    {
        // A target ID with no entity is ignored.
        GameBattleEntity kEntity = GameEntityManager.Get(Info.TargetID);
        // The HP change is LeftHP minus the current HP. With HP 800 and LeftHP 500, ModHP receives
        // -300.
        if (null != kEntity)
        { kEntity.ModHP(Info.LeftHP - kEntity.HP, Info, HitRet.HIT_RET_NULL, false, false); }
    }

    public void OnSetAction(UInt64 PlayerID, Int16 Action, Int64 Target)
    {
        // Actions are applied only in main city mode.
        if (cGameChiefDispatcher.IsMainCityMode)
        {
            RemoteSlavePlayerManager.SyncRemoteSlaveAction(PlayerID, Action);
        }
    }
    public void OnShowOtherDetail(Int16 SystemType, OtherDetailProperty Detail)
    {
        // SystemType 108 is ignored on purpose. 300, 301 and 303 go to their windows, and any
        // other type goes to the interaction view.
        if (SystemType == 108)
        {
            return;
        }
        if (SystemType == 301)
        {
            // Type 301 is shown only when the player check window is open.
            if (AllWndInstance.Instance.PlayerCheckWndInstance.IsOpen())
            {
                AllWndInstance.Instance.PlayerCheckWndInstance.Comp.OpenOtherPlayerInfoWnd(Detail);
            }
        }
        else if (SystemType == 300)
        {
            // Type 300 stores the hero list whatever the window state, then refreshes the arena
            // window if its component exists.
            UIDataMgr.Ins.HeroDataMgr.SetOtherPlayerHeroList(Detail);
            if (AllWndInstance.Instance.ArenaMainIns.Comp != null)
            {
                AllWndInstance.Instance.ArenaMainIns.Comp.ShowPlayerinfo();
            }
        }
        else if (SystemType == 303)
        {
            UIDataMgr.Ins.HeroDataMgr.SetBattleHeroInfo(Detail.HeroInfo);

            // Type 303 stores the battle hero info and then opens the hero info window.
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_UIHeroInfoMain);
        }
        else
        {
            InteractionManager.Player.ShowData(Detail);
        }
    }
    public void OnCreateNPC(NPCProperty NPCInfo)
    {
        // Any earlier record for this index is removed first, so a re-created NPC replaces it and
        // is not added twice.
        NPCManagerByInteraction.Instance.IntercationNPCManager.RemoveNPC(NPCInfo.NPCIndex);
        // The dynamic manager builds the space NPC property that is used below.
        SpaceNpcProperty Property = NPCManagerByInteraction.Instance.DynamicNPCManager.CreateNPC(NPCInfo);
        if (((byte)IntercationType.TREASURE_Publisher) == NPCInfo.NPCType)
        {
            // Level and NeedLevel come from the created property's MonsterLevel and Param.
            NPCManagerByInteraction.Instance.IntercationNPCManager.AddNPC(NPCInfo.NPCIndex, new IntercationNPCModel { ID = NPCInfo.NPCIndex, Type = (IntercationType)NPCInfo.NPCType, TriggerID = NPCInfo.TriggerID, IsDynamic = true, Level = Property.MonsterLevel, NeedLevel = Property.Param });
            // The local player's own dig NPC goes to the dig event flow. Another player's NPC is
            // spawned and shown.
            if (NPCInfo.OwnerID == LocalPlayerID)
            {
                LingZangMgr.Instance.ProcessDigEvent((byte)DigType.CREATE, Property.MonsterLevel, NPCInfo, 0);
            }
            else
            {
                //是别人的NPC
                GameWorld.Instance.Scene.AddNpc(Property);
                LocalPlayerControler.Instance.CreateNPC(Property, true, true, 0f, true);
                iCharacterControllerBaseInterface control = cCharacterManager.GetCharacterInAllGroup(Property.ID);
                // GetCharacterInAllGroup is used without a null check, so this assumes CreateNPC
                // registered the character under Property.ID.
                control.PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);
                // With root motion off, the animation cannot move the character's transform.
                control.MainController.SetActive(false);
                Animator anim = control.mCharacterRootGameObjectRef.GetComponent<Animator>();
                anim.applyRootMotion = false;

                // The head bar name is built from text 15397 with the NPC's level filled in.
                string name = string.Format(UICommon.GetTextName(15397), Property.MonsterLevel.ToString());
                control.RoleHeadbar.InitName(HeadNameColorType.LingZangPVEOrBox, name);
            }
        }
        else if (((byte)IntercationType.TREASURE_ELITE) == NPCInfo.NPCType)
        {
        }
        else if (((byte)IntercationType.TREASURE_FRIEND_BOX) == NPCInfo.NPCType)
        {
        }
    }

    RoleHeadBar GetRoleHeadBar(UInt64 characterid)
    {
        // Returns null for the local player, so only other players' head bars are changed.
        if (characterid == Player.LocalPlayer.ID)
        {
            return null;
        }
        iCharacterControllerBaseInterface kControl;
        kControl = GameWorld.Instance.GetCharacter(characterid);
        if (null == kControl)
        {
            return null;
        }
        if (null == kControl.RoleHeadbar)
        {
            return null;
        }
        // Reached only when the character and its head bar both exist.
        return kControl.RoleHeadbar;
    }

    public void OnDigReward(SByte Hard)
    {
        // An empty NPC record and a 0 are passed along with the hardness.
        LingZangMgr.Instance.ProcessDigEvent((byte)DigType.REWARD, Hard, new NPCProperty(), 0);//拿到奖励设置为空
    }

    public void OnDigFriendBox(Int32 BoxID, SByte Rank)
    {
        SpaceNpcProperty Property = new SpaceNpcProperty();

        // The box ID is offset by a random value to make a local character ID that does not clash.
        // Two boxes can still collide now and then.
        Property.ID = (UInt64)(ViRandom.Value(0, 100000000) + BoxID);
        // The box data is looked up by rank. An unknown rank ends digging with no box.
        TreasureFirendBox BoxInfo = ViSealedXMLHashDB<TreasureFirendBox, TreasureFirendBoxDataCollect>.GetData(Rank);
        if (null == BoxInfo)
        {
            LingZangMgr.Instance.CurDigState = LingZangMgr.CurDigStateType.END_DIGGING;
            return;
        }
        Property.TemplateID = (UInt32)BoxInfo.FirendBoxSkin;
        // The box is placed 3 units beyond the player's radius, straight ahead of the player.
        float fDistance = cCharacterManager.Player.CharacterRadius + 3;
        // Example: a radius of 0.5 places the box 3.5 units ahead of the root.
        Vector3 kNewPos = cCharacterManager.Player.Root.transform.forward * fDistance + cCharacterManager.Player.RootPosition;
        Property.Pos.x = kNewPos.x;
        // The engine's y and z are swapped into the server's space position order.
        Property.Pos.z = kNewPos.y;
        Property.Pos.y = kNewPos.z;
        GameWorld.Instance.Scene.AddNpc(Property);
        LocalPlayerControler.Instance.CreateNPC(Property, true, true, 0f, true);
        // The box character is posed and its controller deactivated in the same way as another
        // player's dig NPC in OnCreateNPC.
        iCharacterControllerBaseInterface control = cCharacterManager.GetCharacterInAllGroup(Property.ID);
        control.PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);
        control.MainController.SetActive(false);
        Animator anim = control.mCharacterRootGameObjectRef.GetComponent<Animator>();
        anim.applyRootMotion = false;
        UIFrameCheck.EnableUICamera(true);
        MultiFunctionModel model = new MultiFunctionModel();
        InteractionManager.NPC.SetNPCUIData(model, BoxInfo.FirendBoxSkin);
        model.Remark = UICommon.GetTextName(15683);
        model.Title = UICommon.GetTextName(90710150);
        model.RoleName = model.Title;
        model.ButtonTips = ViSealedDB<UITextStruct>.Data(77077).Name;
        model.IsForce = true;
        // The delegate captures BoxID, BoxInfo and control, and runs only when the dialog button
        // is clicked.
        model.ButtonClickBack = delegate(object val)
        {
            // The reward request is sent for the captured BoxID.
            PlayerClientCellInvoker.TreasureGetFriendBoxReward(Player.LocalPlayer, BoxID);
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
            // RequirePlayer - 1 is shown, which excludes the local player.
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(15363), BoxInfo.RequirePlayer - 1));
            // The box character is discarded only after the click.
            control.UnbindCharacter();
            cCharacterManager.Instance.DiscardCharacterInstance(control);
        };

        InteractionManager.NPC.OpenDilogWin(model);

        // The dig state ends once the dialog is open, before any click.
        LingZangMgr.Instance.CurDigState = LingZangMgr.CurDigStateType.END_DIGGING;
    }

    public void OnDigSpace(Int32 SpaceID, short Level)
    {
        // The space ID and level go to the dig event with an empty NPC record.
        LingZangMgr.Instance.ProcessDigEvent((byte)DigType.SPACE, SpaceID, new NPCProperty(), Level);
    }

    public void OnOpenTreasureBox(Int32 RewardID)
    {
        // Searches record 0's mission list for the reward ID. The first match opens the reward
        // window, and no match shows nothing.
        List<RewardData> plist = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList;

        for (int i = 0; i < plist.Count; ++i)
        {
            if (plist[i].ID == RewardID)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_ShowReward);
                AllWndInstance.Instance.ShowRewardWndInstance.SetData(plist[i].Items.ToArray());
                break;
            }
        }   
    }

    public void OnOneTreasureBox(TreasureBoxProperty Box)
    {

    }
    
    public void OnRetApplyMsg(SByte Type)
    {


    }

    public void KickTeamPlayer()
    {
    }

    private void ShowMessage(string str)
    {
        // The notice window is opened and then given the text, with an empty title.
        cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
    }

    public void OnDelNPC(Int32 NPCID)
    {
        // The int NPC ID is converted to the character key, and a missing character is ignored.
        iCharacterControllerBaseInterface control = cCharacterManager.GetCharacterInAllGroup((ulong)NPCID);
        if (control == null) { return; }
        control.UnbindCharacter();
        cCharacterManager.Instance.DiscardCharacterInstance(control);
    }

    public void OnTreasureEliteList(List<TreasureEliteProperty> EliteList)
    {

    }

    public void OnChangeBattleHero(Int64 PlayerID, Int64 HeroID)
    {
    }

    public void OnActivityInfo(List<ActivityProperty> ActivityList)
    {
        for (int i = 0; i < ActivityList.Count; ++i)
        {
		}
    }

    public void OnDigPVP(PlayerBasePorperty TargetInfo)
    {
        LingZangMgr.Instance.OnProcessTreasurePVP(TargetInfo);
    }

    public void OnRequestReady()
    {
    }

    public void OnSpaceDamageList(List<DamageInfo> DamageList)
    {
    }

    public void OnSetOtherFlag(Int64 PlayerID, Int64 TargetID, SByte Flag, Int32 Value)
    {
    }

    public void OnWatchPlayer(Int64 PlayerID, Int64 TargetID)
    {

    }

    public void OnChangeBattlePlayerState(Int64 PlayerID, SByte State)
    {
        // The offline state goes to the battle HUD only when the battle window is open.
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.PlayerOffLine(PlayerID, State);
        }
    }

    public void OnInviteDuel(string InviterName)
    {

	}

    public void OnStartDuelReady(PlayerBasePorperty Target)
    {
    }

    public void OnDuelState(SByte Type)
    {
    }

    public void OnDuelResult(Int64 Winner, Int64 Loser)
    {
    }

    public void OnArenaClearSpace(ArenaFinishSpaceResult FinishResult)
    {
        //赋值
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetData(FinishResult);
        // Any star count above 0 counts as a win, as in OnClearSpace.
        cGameChiefDispatcher.Instance.EnterChallengeSellte(FinishResult.SpaceResult.Star > 0, GetChallengeSellteMode(Convert.ToInt32(FinishResult.SpaceResult.Star > 0)));
    }

    public void OnPlayMovment(Int64 PlayerID, SByte Type)
    {
        // Movement messages about the local player are ignored; only other players' characters
        // play the action.
        if ((Int64)LocalPlayerID != PlayerID)
        {
            iCharacterControllerBaseInterface control = cCharacterManager.GetCharacterInAllGroup((ulong)PlayerID);
            if (control != null)
            {
                // Type 1 plays action state 92 and sets the head bar to mode 2. Type 2 changes
                // nothing.
                if (Type == 1)
                {
                    control.PlaySpecialAction_AICommand(MecanimaControlParameter.MecanimaState_Name[92]);
                    control.RoleHeadbar.ShowWaBao(2);
                }
                else if (Type == 2)
                {
                }
            }
        }



    }

    public void OnHeroAttribute(List<BattleAttr> AttrList)
    {
        // Builds one warning line where each attribute name is followed directly by its value and
        // a space.
        string str = string.Empty;
        foreach (BattleAttr Attr in AttrList)
        {
            str += UICommon.GetAttriNameByPropertyIndex((PropertyIndex)Attr.Type);
            str += Attr.Value.ToString() + " ";
        }
        HayUtil.Debug.LogWarning(str);
    }

    public void OnChangeBuff(BuffResult ChangeList)
    {
        //座驾 召唤物有的是一个ObjectIndex

        GameBattleEntity kEntity = GameEntityManager.Get(ChangeList.ObjectIndex);
        // An object index with no entity is ignored.
        if (null != kEntity)
        {
            // Buffs are not applied to dead entities or to entities not yet activated. A buff
            // packet can arrive before the entity is initialised, and it is dropped rather than
            // queued.
            if (kEntity.IsDead)
            {
                return;
            }
            if (!kEntity.IsActived)
            {// buff数据包 在entity没有 initialization 就到达
                return;
            }
            kEntity.SyncBuffs(ChangeList);
        }
    }

    public void OnAddFriendApplyReply(FriendBaseProperty FriendPropertyInfo)
    {
        // The apply tip is raised only when the system message window is active, stamped with the
        // server time.
        if (AllWndInstance.Instance.SystemMessageWndInstance.IsActive())
        {
            TipMessageData data = new TipMessageData(MesTipType.HaoYou, ViTimerInstance.SeverTime, AllWndInstance.Instance.SystemMessageWndInstance.Comp.OnReceiveFriendApply);
            data.FriendProperty = FriendPropertyInfo;
            AllWndInstance.Instance.SystemMessageWndInstance.Comp.HadNewMesTip(data);
        }
    }


    public void OnSkyMonsterInviteApplyReply(FriendBaseProperty FriendPropertyInfo)
    {
        if (AllWndInstance.Instance.SystemMessageWndInstance.IsActive())
        {
            // Same pattern as the friend apply, with the group-invite tip type and its own
            // handler.
            TipMessageData data = new TipMessageData(MesTipType.ZuDui, ViTimerInstance.SeverTime, AllWndInstance.Instance.SystemMessageWndInstance.Comp.OnReceiveSkyMonsterInviteApply);
            data.FriendProperty = FriendPropertyInfo;
            AllWndInstance.Instance.SystemMessageWndInstance.Comp.ShowSkyMonsterMessage(data);
        }
    }

    public void OnFriendListReply(List<FriendBaseProperty> RecommendList)
    {
        if (AllWndInstance.Instance.PlayerListWndInstance.IsOpen())
        {
            // The recommended list is shown only when the player list window is open.
            AllWndInstance.Instance.PlayerListWndInstance.Comp.SetData(RecommendList);
        }
    }

    public void OnRefreshFriendInfoReply()
    {
    }

    public void OnNoticeFriendPlayerID(SByte Type, UInt64 PlayerID)
    {
        // Returns early for the local player or for a character with no head bar.
        RoleHeadBar headbar = GetRoleHeadBar(PlayerID);
        if (null == headbar)
        {
            return;
        }

        // The initial colour is used only by the Type 1 branch, which replaces it.
        HeadNameColorType color = HeadNameColorType.TaRen;
        // Type 1 marks the player as a friend. Type 2 recomputes the colour with the friend colour
        // excluded. Any other type changes nothing.
        if (1 == Type)
        {
            color = HeadNameColorType.HaoYou;
            headbar.ReSetNameColor(PlayerID, color);
        }
        else if (2 == Type)
        {
            headbar.ReSetNameColor(PlayerID, headbar.GetNameColorNotIncludeParam(PlayerID, HeadNameColorType.HaoYou));
        }
    }

    public void OnPlayerRankInfo(PlayerRankList RankList)
    {
        // The general rank window is updated first, whatever the rank type.
        if(AllWndInstance.Instance.RankWndInstance.IsOpen())
        {
            AllWndInstance.Instance.RankWndInstance.Comp.SetPlayerRankList(RankList);
        }
        // Rank types 8 and 103 are also sent to the ladder and lucky wheel windows after the
        // general rank window.
        if (RankList.RankType == (int)RankType.RANK_LADDER)
        {
            if (AllWndInstance.Instance.LadderWndInstance.IsOpen())
                AllWndInstance.Instance.LadderWndInstance.Comp.SetPlayerRankList(RankList);
            return;
        }
        else if (RankList.RankType == (int)RankType.RANK_LUCKYWHEEL)
        {
            if (AllWndInstance.Instance.LuckyWheelWnd.IsOpen())
                AllWndInstance.Instance.LuckyWheelWnd.Comp.OnPlayerRankInfo(RankList);
            return;
        }
    }
    public void OnHeroRankInfo(HeroRankList RankList)
    {
        if (AllWndInstance.Instance.RankWndInstance.IsOpen())
        {
            AllWndInstance.Instance.RankWndInstance.Comp.SetHeroRankList(RankList);
        }
    }

    public void OnPlayerBeastRankInfo(PlayerBeastRankList RankList)
    {
        if (AllWndInstance.Instance.RankWndInstance.IsOpen())
        {
            AllWndInstance.Instance.RankWndInstance.Comp.SetBeastRankList(RankList);
        }
    }
    public void OnGlobalPlayerRank(GlobalPlayerRankList RankList)
    {
        // Rank 52 is stored as the ground ranking and 51 as the sky ranking. The self rank is
        // updated for any type.
        if (RankList.RankType == (int)RankType.RANK_SEVEN_BATTLE_DI)
        {
            UIDataMgr.Ins.UISevenVSSevenDataMgr.GroundRank = RankList;
        }
        else if (RankList.RankType == (int)RankType.RANK_SEVEN_BATTLE_TIAN)
        {
            UIDataMgr.Ins.UISevenVSSevenDataMgr.SkyRank = RankList;
        }
        // The self rank is updated and the sky rank window opened for every rank type, including
        // types stored in neither field.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.UpdateSelfRank(RankList.RankType, RankList.SelfRank, RankList.SelfValue);
        UIDataMgr.Ins.UISevenVSSevenDataMgr.OpenSkyRankWnd();
    }

    public void OnFestivalReward(byte Type, UInt32 TargetID, UInt32 Step)
    {
        switch (Type)
        {
            // Type 1 goes to the Lua activity view when it is open. Types 2 and 3 go to the daily
            // task manager with false and true.
            case 1:
                {
                    LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
                    if (ViewController.IsOpen())
                    {
                        ViewController.csComp.CallLuaFunction("ShowReward", (int)TargetID, (int)Step);
                    }
                }
                break;
            case 2:
                UIDataMgr.Ins.DailyMainTaskMgr.ShowReward(false, Type, TargetID, Step);
                break;
            case 3:
                UIDataMgr.Ins.DailyMainTaskMgr.ShowReward(true, Type, TargetID, Step);
                break;
            default:
                break;
        }
    }

    //账号被封
    public void OnAccountDiable()
    {
        // The tip window is opened before its data is set, with one OK button.
        cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_COMMOMTIP);
        CommonTipStruct kTip = new CommonTipStruct();
        kTip.BtnNum = 1;
        // Pressing OK exits the game to the main title.
        kTip.OnOk = OnConfirmReturnToLogin;
        kTip.Content = "该账号已被封，请重新登录！";
        AllWndInstance.Instance.ComTipIns.SetData(kTip);
    }

    void OnConfirmReturnToLogin()
    {
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();
    }

    //空间镜像进度记录
    public void OnTowerSweep(Int32 CurFloor, List<Int32> RewardFloor)
    {
        // The current floor is stored before the pass window is filled.
        LocalPlayerControler.Instance.SweepFloor = CurFloor;
        UIDataMgr.Ins.UILadderDataMgr.InitResReward();
        // The ladder window switches to the pass child before the pass window's Comp receives the
        // data.
        AllWndInstance.Instance.LadderWndInstance.SwitchToChild(WNDMODULE.WND_LadderPass);
        AllWndInstance.Instance.LadderPassWndInstance.Comp.SetData(CurFloor, RewardFloor);
    }

    //System_MirrorSpace
    public void OnFinishTowerSpace(Int16 Floor, Int32 Score, SByte IsLimit, List<SByte> ChooseBuffType, Int32 CurStar)
    {
        // Buff choices and stars are stored before the result is shown.
        AllWndInstance.Instance.BuyBuffWndInstance.ChooseBuffType = ChooseBuffType;
        AllWndInstance.Instance.BuyBuffWndInstance.CurStar = CurStar;
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetLadderResult(0, Floor, Score, IsLimit);
        // Settlement always takes the victory path. GetChallengeSellteMode(1) then picks the
        // activity, tower or normal victory mode from the space type.
        cGameChiefDispatcher.Instance.EnterChallengeSellte(true, GetChallengeSellteMode(Convert.ToInt32(true)));
    }

    //System_MirrorSpace
    //玩家是否死亡
    public void OnTowerDie(SByte Flag)
    {
        // Calls the tower revive on the battle HUD.
        AllWndInstance.Instance.BattleWndInstance.HudComp.TowerOnRevive();
    }

    //System_MirrorSpace
    //塔结算
    public void OnTowerFinal(Int32 AllScore, Int16 Floor, SByte isTop, List<Int32> RewardFloor)
    {
        // A result kind of 2 means the top was reached, and 1 means a normal end.
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetLadderResult(isTop == 1?2:1, Floor, AllScore, 0, RewardFloor);
        cGameChiefDispatcher.Instance.EnterChallengeSellte(true, GetChallengeSellteMode(Convert.ToInt32(true)));
    }

    public void OnBankExchange(List<BankRewardInfoProperty> kList)
    {
        // Every exchange entry is recorded before the bank window shows the result.
        for (int i = 0; i < kList.Count; i++)
        {
            UIDataMgr.Ins.BankBusiness.AddDetail(kList[i]);
        }
        if(AllWndInstance.Instance.BankController.IsOpen())
        {
            AllWndInstance.Instance.BankController.Comp.ShowResult(kList);
        }
    }

    public void OnTreasureGetFriendBoxList(List<TreasureFriendBoxInfo> kList)
    {
        UIDataMgr.Ins.LingZang.OnGetFriendBoxList(kList);
    }

    public void OnGetGlobalLevelInfo(GlobalLevelProperty kInfo)
    {
        // The window opens only when it is not already open.
        if(AllWndInstance.Instance.QuanMinChongCiController.IsOpen())
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_QuanMinChongCi);
    }

    public void OnDominateStrength(SByte iFlag)
    {
        // Acts only when the equip panel is active in the hierarchy. Flag 1 shows text 77120.
        if (AllWndInstance.Instance.MasterWndInstance.Comp.equip.gameObject.activeInHierarchy)
        {
            if (iFlag == 1)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(77120));
            }
            else if (iFlag == 0)
            {
                
            }
        }
    }

    public void OnDominateStarup(SByte iFlag)
    {
        if(AllWndInstance.Instance.MasterWndInstance.Comp.equip.gameObject.activeInHierarchy)
        {
            if (iFlag == 0)
            {

            }
            else if (iFlag == 1)
            {
                // Flag 1 plays the star-up failure on the equip panel.
                AllWndInstance.Instance.MasterWndInstance.Comp.equip.StarUpFailure();
            }
        }
    }

    public void OnDominateActive(SByte iType, SByte iFlag)
    {

    }

    public void OnDominateLingQiAddExp(List<DominateLingQiLevelUpProperty> levelUpList)
    {
        // Each link of the chain is checked before use. Only then is the change list stored and
        // the active panel refreshed.
        if (AllWndInstance.Instance.MasterWndInstance != null
            && AllWndInstance.Instance.MasterWndInstance.IsOpen()
            && AllWndInstance.Instance.MasterWndInstance.Comp != null
            && AllWndInstance.Instance.MasterWndInstance.Comp.treasure != null
            && AllWndInstance.Instance.MasterWndInstance.Comp.treasure.gameObject.activeSelf
            && AllWndInstance.Instance.MasterWndInstance.Comp.treasure.ActiveComp != null
            && AllWndInstance.Instance.MasterWndInstance.Comp.treasure.ActiveComp.gameObject.activeSelf)
        {
            // The level-up list is stored on the model before the panel refresh reads it.
            UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList = levelUpList;
            AllWndInstance.Instance.MasterWndInstance.Comp.treasure.ActiveComp.RefreshDataByChangeList();
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZaiTreasure);
        }
    }

    public void OnDominateBeastAddExp(DominateLingQiLevelUpProperty levelInfo)
    {
        // Only Type values above 1 are shown, and only when the beast window is open.
        if (levelInfo.Type > 1 && AllWndInstance.Instance.BeastController.IsOpen())
        {
            AllWndInstance.Instance.BeastController.UILogic.ShowBJ(levelInfo.Type);
        }
    }

    public void OnExpeditionInfo(ExpeditionDetail Info)
    {
        UIDataMgr.Ins.ExpeditionModel.ResponseExpeditionInfo(Info);
    }

    public void OnChangeExpedition(SByte Slot, SByte Flag)
    {
        UIDataMgr.Ins.ExpeditionModel.ResponseExpeditionFlag(Slot, Flag);
    }

    public void OnExpeditionSlotHP(SByte Slot, List<SByte> HPList)
    {
        UIDataMgr.Ins.ExpeditionModel.ResponseExpeditionHpList(Slot, HPList);
    }

    public void OnRoomIP(String IP, UInt16 Port, Int32 Token)
    {
        // Starts the room connection with the given address, port and token.
        GameApplication.Instance.RoomConn.Start(IP, Port, Token);
    }

    public void OnGetFriendState(List<MemberStateInfo> StateList)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnGetFriendState(StateList);
    }

    // 组队
    public void OnGroupDetail(GroupDetailInfo Info)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnGroupDetail(Info);
    }

    public void OnQuitGroup(SByte flag)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnQuitGroup(flag);
    }

    public void OnInviteGroup(SByte Type, Int64 PlayerID, String Name)
    {
        // Builds a friend record with an empty guild name and sends it through the group-invite
        // reply path.
        FriendBaseProperty TmpData;
        TmpData = new FriendBaseProperty();
        TmpData.GuildName = string.Empty;
        TmpData.Info = new GlobalPlayerBriefProperty();
        TmpData.Info.Name = Name;
        // The signed player ID is cast to UInt64 for the record.
        TmpData.Info.PlayerID = (UInt64)PlayerID;
        OnSkyMonsterInviteApplyReply(TmpData);
    }

    public void OnWaitMatchRoom(Int32 Second, SByte Flag)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnWaitMatchRoom(Second, Flag);
    }

    public void OnRoomDetail(RoomDetailInfo Info)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnRoomDetail(Info);
    }

    public void OnRoomMemberChange(SByte Slot, RoomMemberClient Info)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnRoomMemberChange(Slot, Info);
    }

    public void OnRoomError(SByte Error, Int32 iParam)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnRoomError(Error, iParam);
    }

    public void OnRollDetail(RollDetail Info)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnRollDetail(Info);
    }

    public void OnGroupBattleFlag(Int64 PlayerID, SByte Flag)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnGroupBattleFlag(PlayerID, Flag);
    }

    public void OnAoyiPoint(Int64 PlayerID, SByte Point)
    {
        UIDataMgr.Ins.SkyMonsterModel.OnAoyiPoint(PlayerID, Point);
    }

    public void OnHotDrawCard(SByte iRound)
    {
        if(AllWndInstance.Instance.ChouKaWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ChouKaWndInstance.Comp.SetCurSceneChouKaMain();
        }
    }

    /// <summary>
    /// 七日礼包等的包数据
    /// </summary>
    /// <param name="EightDayData"></param>
    public void OnFesttivalEightDay(EightDayInfoPropertyList EightDayData)
    {
        // The data is stored before the main window opens the eight-day view, and DataIsNew is set
        // afterwards.
        UIDataMgr.Ins.EightDayData.EightDaysData = EightDayData;
        if(AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.OpenEightDay();
        }
        UIDataMgr.Ins.EightDayData.DataIsNew = true;
    }

    public void OnFesttivalEightDayChange()
    {
    }

    public void OnFoundationData(int iFoundationTotalNum)
    {
        LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
        // The total is passed to Lua only when the activity view is open.
        if (ViewController.IsOpen())
        {
            ViewController.csComp.CallLuaFunction("FoundationScript_SetAmount", iFoundationTotalNum);
        }
    }

    /// <summary>
    /// 常规活动的 Info
    /// </summary>
    /// <param name="Info"></param>
    public void OnCommonActivityInfo(CommonActivityDetail Info)
    {
        // Both the Lua data manager and the C# business data receive the detail before any view is
        // chosen.
        ViLua.CallLuaFunction("UIDataMng_SetActivityDetail", Info);
        UIDataMgr.Ins.AcitivityBusiness.SetActivityDetail(Info);
        UICommon.CloseWaitingWnd();

        LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
        LuaViewController DayChargeViewController = ViLua.GetLuaView("DayChargeWnd");
        // The open activity view takes priority over the day-charge view.
        if (ViewController.IsOpen())
        {
            ViewController.csComp.CallLuaFunction("SetDynamicActivity", Info);
        }
        else if(DayChargeViewController.IsOpen())
        {
            // The day number is the count of whole calendar days between the day-charge start and
            // the server's current date.
            TimeSpan TmpSpan = ViTickCount.Date(ViTimerInstance.SeverTime) - ViTickCount.Date(UIDataMgr.Ins.UIMasterData.DayCharge.StartTime);
            // Example: a start date of the 1st and a server date of the 4th give DayNum 3.
            int DayNum = TmpSpan.Days;
            DayChargeViewController.csComp.CallLuaFunction("InitView", DayNum, Info);
        }
        else
        {
            // When neither Lua window is open, the activity window is switched in and then set up.
            AllWndInstance.Instance.MainWndInstance.SwitchToChild("WND_ActivitySystem_Lua");
            // SetActivity is called with no arguments here, unlike the double-reward handlers.
            ViewController.csComp.CallLuaFunction("SetActivity");
        }
    }

    /// <summary>
    /// 运营活动变化
    /// </summary>
    /// <param name="Index"></param>
    public void OnOperateActivityChange(int Index)
    {
        // The index is removed from all three activity detail stores.
        UIDataMgr.Ins.AcitivityBusiness.RemoveActivityDetail(Index);
        UIDataMgr.Ins.AcitivityBusiness.RemoveDoubleActivityDetail(Index);
        UIDataMgr.Ins.AcitivityBusiness.RemoveFestivalDropDetail(Index);
        // The cached activity is only compared when one is set. A default value means none has
        // been received yet.
        if (!UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.Equals(default(OperateActivityBase)))
        {
            if (UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.Index == Index)
            {
                // The daily info is reset when its activity index changes.
                UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo = default(ZhuZaiZhengBaDailyInfo);
            }
        }
        if (!UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.Equals(default(OperateActivityBase)))
        {
            if (UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.Index == Index)
            {
                UIDataMgr.Ins.UIMasterData.ElementBattleDetail = default(ElementBattleDetail);
                // When the element activity changes, its details are cleared and requested again
                // right away.
                PlayerClientCellInvoker.GetOperateActivityInfo(LocalPlayer, UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.Index);
            }
        }
        if (UIDataMgr.Ins.LuckyWheelMng.GetActivityIndexCurrent() == Index)
        {
            // Marks that the lucky wheel data must be fetched again. OnLuckyWheelDetail clears the
            // mark when the data arrives.
            UIDataMgr.Ins.LuckyWheelMng.bReqData = true;
        }
    }
    //请求支付
    public void OnPlayerRequestChargeList(string callbackUrl,string appOrderID, sbyte iEnable)
    {
        // Logs the three values and then forwards them to the SDK manager.
        UnityEngine.Debug.Log("OnPlayerRequestChargeList,callbackUrl:" + callbackUrl + " appOrderID:" + appOrderID + " iEnable:" + iEnable);
        SdkManagerNew.Instance.OnResponseChargeList(callbackUrl,appOrderID,iEnable);
    }

    public void OnInscriptionResonse(SByte iType, Int32 InscriptionID, SByte iSuccess)
    {
    }

    public void OnZhuZaiZhengBaDetail(ZhuZaiZhengBaDailyInfo info)
    {
        UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo = info;
        // The corner mark is set whether or not the window is open.
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZaiZhengBa);
        if (AllWndInstance.Instance.MasterSupremacyWnd.IsOpen())
        {
            AllWndInstance.Instance.MasterSupremacyWnd.Comp.Init();
        }
    }

    public void OnZhuZaiZhengBaRank(SByte Type, List<PlayerRank> kList)
    {
        if (AllWndInstance.Instance.MasterSupremacyWnd.IsOpen())
        {
            // Types 101 and 102 go to the rank and treasure views. The element window below is
            // checked separately and takes 104, 105 and 106.
            switch (Type)
            {
                case 101:
                    AllWndInstance.Instance.MasterSupremacyWnd.Comp.SetRank(kList);
                    break;
                case 102:
                    AllWndInstance.Instance.MasterSupremacyWnd.Comp.SetTreasure(kList);
                    break;
            }
        }
        if (AllWndInstance.Instance.MasterElementWnd.IsOpen())
        {
            if (Type == 106)
            {
                AllWndInstance.Instance.MasterElementWnd.Comp.SetTreasure(kList);
            }
            else if (Type == 104 || Type == 105)
            {
                AllWndInstance.Instance.MasterElementWnd.Comp.SetRank(Type, kList);
            }
        }
    }

    public void OnDoubleRewardDetail(DoubleRewardDetail Info)
    {
        // The detail is stored and the waiting window closed before any view is chosen.
        UIDataMgr.Ins.AcitivityBusiness.SetDoubleActivityDetail(Info);
        UICommon.CloseWaitingWnd();
        LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
        if (ViewController.IsOpen())
        {
            // Both this handler and OnFestivalDropDetail call the same Lua function with the
            // activity index.
            ViewController.csComp.CallLuaFunction("SetDoubleReward", Info.Index);
        }
        else
        {
            AllWndInstance.Instance.MainWndInstance.SwitchToChild("WND_ActivitySystem_Lua");
            ViewController.csComp.CallLuaFunction("SetActivity", Info.Index);
        }
    }

    public void OnFestivalDropDetail(FestivalDropDetail Info)
    {
        UIDataMgr.Ins.AcitivityBusiness.SetFestivalDropDetail(Info);
        UICommon.CloseWaitingWnd();
        LuaViewController ViewController = ViLua.GetLuaView("ActivitySystemWnd");
        if (ViewController.IsOpen())
        {
            ViewController.csComp.CallLuaFunction("SetDoubleReward", Info.Index);
        }
        else
        {
            AllWndInstance.Instance.MainWndInstance.SwitchToChild("WND_ActivitySystem_Lua");
            ViewController.csComp.CallLuaFunction("SetActivity", Info.Index);
        }
    }

    public void OnSelfControlObject(List<long> kObjectList)
    {
        if (kObjectList.Count > 0)
        {
            for (int i = 0; i < kObjectList.Count; ++i)
            {
                Int64 iObjectID = kObjectList[i];
                // Each object is switched to local master in both the entity manager and the
                // guardian module.
                GameEntityManager.EntitySwitchToLocalMaster((UInt64)iObjectID);
                BattleGuardianEntityDispatchModule.HeroBattleEntitySwitchToLocalMaster((UInt64)iObjectID);
            }
        }
    }

    public void OnResSyncGTData(sbyte iType)
    {
    }

    public void OnServerOpenTime(long OpenTime)
    {
        // Logs the server open date together with the server's current date.
        String str = "server open time:";
        str += ViTickCount.Date(OpenTime).ToString();
        str += " not time:" + ViTickCount.Date(ViTimerInstance.SeverTime).ToString();
        HayUtil.Debug.LogWarning(str);
    }

    //语音
    public void OnSendVoice(VoiceInfo Info)
    {
    }

    public void OnLuckyWheelDetail(LuckyWheelDetail Info)
    {
        // The detail is stored before the wheel window is shown.
        UIDataMgr.Ins.LuckyWheelMng.DetailData = Info;
        UIDataMgr.Ins.LuckyWheelMng.bReqData = false;
        UIDataMgr.Ins.LuckyWheelMng.ShowWnd();
    }

    public void OnGetZhuZaiZhengHonourAvatar(ZhuZaiZhengHonourAvatarInfo info)
    {
        if (MasterShowMgr.Ins.MasterShowController != null)
        {
            MasterShowMgr.Ins.MasterShowController.SetMasterShowStatue(info);
        }
    }

    public void OnSkyMonsterNotice(GlobalPlayerBriefProperty kInfo)
    {
        UIDataMgr.Ins.SkyMonsterModel.WorldInviteCallback(kInfo);
    }

    public void OnSevenBattleDetail(SevenBattleDetail kInfo)
    {
        UIDataMgr.Ins.UISevenVSSevenDataMgr.SetSevenBattleDetail(kInfo);
        UIDataMgr.Ins.UISevenVSSevenDataMgr.OpenSevenVSSevenWnd();
    }

    public void OnUpdateSevenBattleGroup(sbyte iGroupID, SevenBattleGroup Info)
    {
        UIDataMgr.Ins.UISevenVSSevenDataMgr.UpdateSevenBattleGroup(iGroupID, Info);
    }

    public void OnSevenBattleSelfRank(sbyte iType, Int32 iRank, Int32 iValue)
    {
        UIDataMgr.Ins.UISevenVSSevenDataMgr.UpdateSelfRank(iType, iRank, iValue);
    }
    public void OnSevenBattleRankInfo(Int64 iTarget, List<SevenBattleRankDetail> kList)
    {
        // Acts only when the rank window is active and the target is the player currently being
        // checked.
        if (AllWndInstance.Instance.SkyRankWnd.IsActive() && iTarget == UIDataMgr.Ins.UISevenVSSevenDataMgr.curCheck.Info.Info.PlayerID)
        {
            AllWndInstance.Instance.SkyRankWnd.SwitchToChild(WNDMODULE.WND_UISevenVSSevenCheckWnd);
            AllWndInstance.Instance.SevenVSSevenCheckWnd.Comp.SetData(UIDataMgr.Ins.UISevenVSSevenDataMgr.curCheck, kList);
        }

    }

    public void OnSevenBattleTopicChange(sbyte Topic)
    {
        SevenBattleDetail TmpDetail = UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail;
        TmpDetail.Topic = Topic;
        // SevenBattleDetail is copied, changed and written back through the setter, so the manager
        // sees the change.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.SetSevenBattleDetail(TmpDetail); ;
    }
    public void OnRecharge(string OrderID, sbyte Status)
    {
        UnityEngine.Debug.Log("OnRecharge,Status:"+ Status +" OrderID:" + OrderID);
        // The pay state entry is removed by order ID whatever the Status.
        SdkManagerHelper.RemovePayStateResult(OrderID);
        
    }

    public void OnElementBattleDetail(ElementBattleDetail Info)
    {
        // Stores the detail and sets the element corner mark, then rebuilds the window if it is
        // open.
        UIDataMgr.Ins.UIMasterData.ElementBattleDetail = Info;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eElement);
        if(AllWndInstance.Instance.MasterElementWnd.IsOpen())
        {
            AllWndInstance.Instance.MasterElementWnd.Comp.Init();
        }
    }
    public void OnElementRank(SByte Type, List<PlayerRank> List)
    {
    }
    public void OnElementClearSpace(ElementSpaceResult Result)
    {
        UIDataMgr.Ins.UIMasterData.ElementResult = Result;
        AllWndInstance.Instance.ShowBattleResultWndInstance.SetElementResult();
        // The result is shown as a win but the settle mode is taken from false, so element spaces
        // always use the normal-fail settle flow.
        cGameChiefDispatcher.Instance.EnterChallengeSellte(true, GetChallengeSellteMode(Convert.ToInt32(false)));
    }

    public void OnRequestChargeSign(string SignValue)
    {
        SdkManagerNew.Instance.OnRequestChargeSign(SignValue);
    }

    public void OnServerError(UInt16 msgID)
    {
    }

    public void OnTeamList(List<TeamBaseInfo> TeamList)
    {
    }
    public void OnTeamDetail(TeamDetailInfo Info)
    {
    }
    public void OnTeamResult(Int32 Result)
    {
    }
    public void OnTeamInvite(Int64 iInviterID, string Name, SByte Area, TeamTypeStruct Info)
    {
        // The invite is built from the message and stamped with the server time.
        TeamInviteInfo TmpInfo = new TeamInviteInfo();
        TmpInfo.ID = iInviterID;
        TmpInfo.Name = Name;

        // Area is stored in the Arena field.
        TmpInfo.Arena = Area;
        TmpInfo.TeamType = Info;
        TmpInfo.Time = ViTimerInstance.SeverTime;

        // Only one invite is kept per inviter: an older one is removed, and the new one goes to
        // the end of the list.
        for (int i = 0; i < UIDataMgr.Ins.TeamData.TeamInviteInfoList.Count; ++i)
        {
            if (UIDataMgr.Ins.TeamData.TeamInviteInfoList[i].ID == iInviterID)
            {
                UIDataMgr.Ins.TeamData.TeamInviteInfoList.RemoveAt(i);
                break;
            }
        }
        // Example: for [A, B, C], a new invite from B gives [A, C, B].
        UIDataMgr.Ins.TeamData.TeamInviteInfoList.Add(TmpInfo);

        if (AllWndInstance.Instance.MainWndInstance.IsOpen())
        {
            // The main window's invite button is refreshed only when that window is open.
            AllWndInstance.Instance.MainWndInstance.Comp.SetTeamInviteBtn();
        }
    }

    public void OnPlayerStateList(SByte Type, List<PlayerStateInfo> StateList)
    {
    }

    public void OnBattleRecordHistory(BattleHistoryInfo Info)
    {

    }
    public void OnCrossCostDetail(CrossCostDetail Info, CrossCostSelfInfo SelfInfo)
    {
    }

    public void OnCrossCostSelfInfo(CrossCostSelfInfo SelfInfo)
    {
    }

    public void OnJiuGongGeRecords(List<JiuGongGeRecord> RecordList)
    {
    }

    public void OnJuGongGeDetail(JuGongGeDetail Info)
    {
    }

    //战神红包显示
    public void OnShowRedPackage(PlayerBasePorperty kBase, Int32 Index, Int32 PackageID)
    {
    }

    //领到红包
    public void OnGainRedPackage(Int32 iNumber)
    {
    }

    public void OnOpenSystem(List<Int32> SystemList)
    {
        // The list reference replaces the stored one, with no copy.
        UIDataMgr.Ins.OpenFunctionData.FunctionControlList = SystemList;
    }
}
