/*
 * Holds the client's single world object. It keeps the current space id and its SpaceData row, a
 * scene reused across maps, an entity ID counter, and static switches that decide whether battle
 * logic runs locally, runs on the server, or is only watched. LoadMap changes maps in a fixed
 * order: remember the old id, look up the new row, switch the scene off, set the mode switches,
 * then load the scene. Space-type queries look the row up again by SpaceID on every call, so they
 * follow LoadMap at once. Target queries scan GameEntityManager.AliveEntitieList, screen each
 * entity through CheckValidGameUnit, and keep a minimum, a maximum or a buff match.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameWorld
{
    /// <summary>
    /// Born position and yaw returned by GetBornPos; the position is kept as a ViVector3 and
    /// converted to a Unity Vector3 only when read.
    /// </summary>
    private ViVector3 _newSpacePos;
    private float _yaw;

    /// <summary>
    /// Row of the space loaded by the last LoadMap, exposed as Info. It is assigned after
    /// Scene.LoadMap returns, so during that call Info still gives the previous space's row, or
    /// null before the first load.
    /// </summary>
    private SpaceData _Info;
    /// <summary>
    /// Display switches that are only stored here and exposed through DisplayGrid, DisplayBlock and
    /// DisplayPath; each starts at 0.
    /// </summary>
    private uint _DisplayGrid = 0;
    private uint _DisplayBlock = 0;
    private uint _DisplayPath = 0;
    /// <summary>
    /// One scene object lives as long as the world and is reused for every map; LoadMap switches it
    /// off and reloads it rather than creating a new one.
    /// </summary>
    private GameSence _Scene = new GameSence();
    /// <summary>
    /// Counter behind GetNewID; the first ID handed out is 100000 and each call moves it up by one.
    /// </summary>
    private ulong _NewGameEntityID = 100000;
    /// <summary>
    /// Private, so the only instance is the one Instance creates.
    /// </summary>
    private GameWorld() { }

#region [BattleData]
    /// <summary>
    /// Cache of the config list read by LevelIsMatchSpiritSkillLevelTypeFilter. Null means it is
    /// not built yet, and each key maps to itself so the dictionary works as a set.
    /// </summary>
    static Dictionary<int, int> SpiritSkillLevelTypeFilterDict = null;
#endregion

    //是否是boss关卡
    public static bool BossLevelFlag = false;

    static GameWorld _Instance = null;
    public static GameWorld Instance
    {
        get
        {
            // Created on first read; every later read returns the same object, so instance fields
            // keep their values across map loads.
            if (_Instance == null)
                _Instance = new GameWorld();
            return _Instance;
        }
    }

    public GameSence Scene
    {
        get
        {
            return _Scene;
        }
    }
    /// <summary>
    /// Written only by LoadMap, and the key every space-type query uses to look up its SpaceData
    /// row.
    /// </summary>
    public uint SpaceID
    {
        get;
        private set;
    }
    /// <summary>
    /// Switches the world to targetSpaceID. For the online space types, _selfEnterBattle decides
    /// whether the local player fights or watches (see SetGameMode).
    /// </summary>
    public void LoadMap(uint targetSpaceID, bool _selfEnterBattle)
    {
        // Captured before SpaceID is overwritten; swapping these two lines would make LastSpaceID
        // equal the new id.
        LastSpaceID = SpaceID;
        SpaceID = targetSpaceID;

        // SetGameMode reads this row's Type, so targetSpaceID needs a SpaceData row.
        SpaceData kSpaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(SpaceID);

        // The scene is turned off before the mode and map change; Scene.LoadMap is the next call
        // made on it.
        Scene.Active = false;

        // The mode statics are set before Scene.LoadMap, so anything run during the map load
        // already reads the new mode. Every branch of SetGameMode also clears
        // ReadyReceiveBattleEntitySyncData.
        SetGameMode(kSpaceData, _selfEnterBattle);

        Scene.LoadMap(kSpaceData);

        // Assigned last, so Info points at the new row only after the scene load has returned.
        _Info = kSpaceData;
    }

    /// <summary>
    /// Fills both ref outputs from _newSpacePos and _yaw; whatever the caller passed in is
    /// overwritten.
    /// </summary>
    public void GetBornPos(ref Vector3 pos, ref float yaw)
    {
        pos = MathConvert.Convert(_newSpacePos);
        yaw = _yaw;
    }

    #region [Setup character stuff]
    public GameBattleEntity GetGameBattleUnit(ulong ID)
    {
        // Only entities in the alive table are found; an ID not in it gives null.
        Dictionary<ulong, GameBattleEntity> tbBattle = GameEntityManager.AliveEntities;
        GameBattleEntity kObj;
        if (tbBattle.TryGetValue(ID, out kObj))
            return kObj;

        return null;
    }

    public iCharacterControllerBaseInterface GetCharacter(ulong uiID)
    {
        ulong ID = uiID;
        // Searches every character group and returns the controller found, or null when no group
        // holds the ID.
        iCharacterControllerBaseInterface kChar = cCharacterManager.GetCharacterInAllGroup(ID);
        if (kChar == null)
        {
            return null;
        }
        return kChar;
    }
    #endregion

    #region [世界类型]
    //大世界（目前有极光古城，还有ARPG，可以去9001->PositionUI->ExploreSpaceUI）
    public bool IsInBigSpace() { return IsSpaceType(SpaceType.MAIN_SPACE); }

    //这个可以去PvpManager里看常规PVP、Arena和跨服天梯
    public bool IsPvpSpace() { return IsArenaSpace() || IsSpaceType(SpaceType.EXPEDITION_SPACE) || IsSpaceType(SpaceType.LINGZHEN_SPACE); }
    /// <summary>
    /// True for arena or expedition spaces. Unlike IsPvpSpace above, LINGZHEN spaces are left out.
    /// </summary>
    public bool IsEnablePowerQuellSpace() { return IsSpaceType(SpaceType.ARENA_SPACE) || IsSpaceType(SpaceType.EXPEDITION_SPACE); }

    /// <summary>
    /// 所有战斗场景, 判断逻辑通过spaceType来判断
    /// 通过IsStorySpace和IsActivitySpace
    /// </summary>
    /// <returns></returns>
    public bool IsBattleSpace() { return IsStorySpace() || IsActivitySpace() || IsPvpSpace(); }

    /// <summary>
    /// 锁定型地图判断，上阵需要滤掉幻兽
    /// </summary>
    public bool IsLockSpace()
    {
        // This check and the four after it read the local player's interaction type rather than
        // the current SpaceData type. For the same map they can therefore disagree with the
        // SpaceType-based checks.
        return LocalPlayerControler.Instance.GetSpaceType() == IntercationType.BATTLE_ARENA || LocalPlayerControler.Instance.GetSpaceType() == IntercationType.TREASURE_PVP;
    }
    public bool IsDaLuoJinChiSpace()
    {
        return LocalPlayerControler.Instance.GetSpaceType() == IntercationType.BATTLE_TRIAL_DALUOJINCHI;
    }

    public bool IsLingShouGuSpace()
    {
        return LocalPlayerControler.Instance.GetSpaceType() == IntercationType.BATTLE_TRIAL_LINGSHOUGU;
    }

    public bool IsSevenArenaSpace()
    {
        return LocalPlayerControler.Instance.GetSpaceType() == IntercationType.BATTLE_SEVEN_BATTLE;
    }

    public bool IsElementSpace()
    {
        return LocalPlayerControler.Instance.GetSpaceType() == IntercationType.BATTLE_ELEMENT_BATTLE;
    }

    /// <summary>
    /// 锁定型地图判断，上阵需要滤掉幻兽
    /// </summary>
    public bool IsArenaSpace() { return IsSpaceType(SpaceType.ARENA_SPACE); }

    // 关卡节点界面
    public bool IsStorySpace() { return IsSpaceType(SpaceType.BATTLE_SPACE); }

    /// <summary>
    /// Compares the SpaceData type with ELEMENTBATTLE_SPACE, while IsElementSpace above compares
    /// the player's interaction type.
    /// </summary>
    public bool IsElementBattleSpace() { return IsSpaceType(SpaceType.ELEMENTBATTLE_SPACE); }

    // 从活动界面进入的战斗
    public bool IsActivitySpace() { return IsSpaceType(SpaceType.ACTIVITY_SPACE); }

    //由于经验扩充活动需求，临时加上判断
    // 从活动界面进入的战斗
    public bool IsExpeditionSpace() { return IsSpaceType(SpaceType.EXPEDITION_SPACE); }

    /// <summary>
    /// 是否是经验叠加地图 经验叠加buff的  7330
    /// </summary>
    /// <returns></returns>
    public bool LevelIsMatchSpiritSkillLevelTypeFilter()
    {
        // The cache is built on the first call only; changes to
        // ConstValue.SpiritSkillLevelTypeFilter after that are not picked up.
        if (SpiritSkillLevelTypeFilterDict == null)
        {
            SpiritSkillLevelTypeFilterDict = new Dictionary<int, int>();
            for (int i = 0; i < ConstValue.SpiritSkillLevelTypeFilter.Value.Count; i++)
            {
                // Skips repeated entries, since Dictionary.Add throws on a key that is already
                // present; a list of 3, 5, 3 gives keys 3 and 5.
                if (!SpiritSkillLevelTypeFilterDict.ContainsKey(ConstValue.SpiritSkillLevelTypeFilter.Value[i]))
                {
                    SpiritSkillLevelTypeFilterDict.Add(ConstValue.SpiritSkillLevelTypeFilter.Value[i], ConstValue.SpiritSkillLevelTypeFilter.Value[i]);
                }
            }
        }
        // True when the current space type is one of the listed values. When SpaceID has no row
        // the type is the fallback 10001, so the answer is then true only if 10001 is listed.
        return SpiritSkillLevelTypeFilterDict.ContainsKey(GetSpaceType());
    }

    /// <summary>
    /// Always false; no space counts as this kind.
    /// </summary>
    public bool IsActivityMoneySpace() { return false; }
    public bool IsTowerSpace() { return IsSpaceType(SpaceType.CRAFT_SPACE); }

    public bool IsInitBattleSpace()
    {
        // Looks up the mission whose ID is ConstValue.InitMission; if there is no such mission the
        // answer is false.
        MissionData initMissionDate = MissionDataManager.Instance.GetData((uint)ConstValue.InitMission.Value);
        if (initMissionDate == null)
        {
            return false;
        }
        // True when that mission's space is the one currently loaded.
        return initMissionDate.SpaceDataID == (SpaceID);
    }

    /// <summary>
    /// Static flag shared by every caller; it stays set until ResetBossLevelFlag or a direct write
    /// puts it back to false.
    /// </summary>
    public static bool IsBossLevel()
    {
        return BossLevelFlag;
    }

    public static void ResetBossLevelFlag()
    {
        BossLevelFlag = false;
    }

    #endregion

    public bool IsSpaceType(int spaceType)
    {
        // Compares against the type looked up now, so the answer reflects the latest LoadMap
        // without any caching.
        return GetSpaceType() == spaceType;
    }

    public bool IsSpaceType(SpaceType spaceType)
    {
        // Lets callers pass the enum; it is cast to int and compared the same way.
        return IsSpaceType((int)spaceType);
    }

    public int GetSpaceType()
    {
        // Looks the row up on every call; when SpaceID has no row the reported type is 10001.
        SpaceData spaceInfo = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(SpaceID);
        return spaceInfo != null ? spaceInfo.Type : 10001;
    }

    public int GetSpaceFightTimeLimit()
    {
        // Gives the row's TimeLimit, or 0 when SpaceID has no row.
        SpaceData spaceInfo = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(SpaceID);
        if (spaceInfo != null)
            return spaceInfo.TimeLimit;

        return 0;
    }

    public bool IsMainSpace() { return IsSpaceType(SpaceType.MAIN_SPACE); }

    public bool IsTransAble(uint spaceID)
    {
        // Reads the row of the given spaceID, not of the current space. The result is true only
        // when its IsTransAble field is exactly 1, and the row must exist.
        SpaceData si = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(spaceID);
        return si.IsTransAble == 1;
    }

    #region [Targets choose]
    /// <summary>
    /// Maps only LocalHero and LocalEnemy onto each other; any other faction yields Unkown.
    /// CheckValidGameUnit always rejects Unkown as the matched faction, so enemy searches started
    /// from any other faction find no one.
    /// </summary>
    private Faction GetEnemyFaction(Faction faction)
    {
        switch (faction)
        {
            case Faction.LocalEnemy:
                return Faction.LocalHero;
            case Faction.LocalHero:
                return Faction.LocalEnemy;
            default:
                break;
        }
        return Faction.Unkown;
    }

    /// <summary>
    /// Camp version of GetEnemyFaction; anything but hero or enemy yields Camp_Unkown, which the
    /// static CheckValidGameUnit rejects as a matched camp.
    /// </summary>
    public static LocalEntityCamp GetEnemyBattleCamp(LocalEntityCamp _BattleCamp)
    {
        switch (_BattleCamp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:
                return LocalEntityCamp.Camp_LocalHero;
            case LocalEntityCamp.Camp_LocalHero:
                return LocalEntityCamp.Camp_LocalEnemy;
            default:
                break;
        }
        return LocalEntityCamp.Camp_Unkown;
    }

    /// <summary>
    /// uiTarget m_mapTemplateGroupBuffs
    /// </summary>
    /// <param name="uiTarget"></param>
    /// <param name="uiBuffTemplate"></param>
    /// <returns></returns>
    static bool ContainBuffTemplate(GameBattleEntity uiTarget, int uiBuffTemplate)
    {
        // A null target counts as not carrying the template.
        if (uiTarget == null)
            return false;
        // True only when the template key exists, its list is non-null and the list holds at least
        // one buff. A key kept with an empty list counts as absent.
        if (uiTarget.TemplateGroupBuffs.ContainsKey(uiBuffTemplate) && uiTarget.TemplateGroupBuffs[uiBuffTemplate] != null && uiTarget.TemplateGroupBuffs[uiBuffTemplate].Count > 0)
            return true;
        return false;
    }
    /// <summary>
    /// uiTarget m_mapBuffGroupBuffs
    /// </summary>
    /// <param name="uiTarget"></param>
    /// <param name="uiBuffGroup"></param>
    /// <returns></returns>
    static bool ContainBuffGroup(GameBattleEntity uiTarget, int uiBuffGroup)
    {
        if (uiTarget == null)
            return false;
        // Same three-part test as ContainBuffTemplate, applied to BuffGroupBuffs keyed by buff
        // group.
        if (uiTarget.BuffGroupBuffs.ContainsKey(uiBuffGroup) && uiTarget.BuffGroupBuffs[uiBuffGroup] != null && uiTarget.BuffGroupBuffs[uiBuffGroup].Count > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Collects, in AliveEntitieList order, the IDs of every alive entity of uiFaction that passes
    /// CheckValidGameUnit and carries the buff template. kSelf is dereferenced for its faction, so
    /// it must not be null.
    /// </summary>
    private List<ulong> TargetsByBuff(GameBattleEntity kSelf, Faction uiFaction, int uiBuffTemplate)
    {
        List<ulong> list = new List<ulong>();
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(kSelf.GetBattleFaction(), it, uiFaction))
                continue;

            if (ContainBuffTemplate(it, uiBuffTemplate))
                list.Add(it.ID);
        }

        return list;
    }

    /// <summary>
    /// Same scan as TargetsByBuff, but it stops at the first match. With withOutMe set, kSelf is
    /// skipped even when it carries the buff.
    /// </summary>
    private bool IsTargetsByBuff(GameBattleEntity kSelf, Faction uiFaction, int uiBuffTemplate, bool withOutMe = false)
    {
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (withOutMe && it.ID == kSelf.ID)
                continue;

            if (!CheckValidGameUnit(kSelf.GetBattleFaction(), it, uiFaction))
                continue;

            if (ContainBuffTemplate(it, uiBuffTemplate))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the ID in uiList with the smallest ViVector3.DistanceH2 to uiSelf, or 0 for a null
    /// or empty list. On a tie the earlier ID stays, because the test is strict.
    /// </summary>
    private ulong NearestTargets(GameBattleEntity uiSelf, List<ulong> uiList)
    {
        float fMinDist = float.MaxValue;
        ulong uiFriend = 0;
        if (uiList != null && uiList.Count > 0)
        {
            for (int i = 0; i < uiList.Count; i++)
            {
                // Each ID is resolved again through GameEntityManager.Get, so the list must hold
                // IDs of entities still known there.
                GameBattleEntity it = GameEntityManager.Get(uiList[i]);
                float fDist = ViVector3.DistanceH2(uiSelf.Position, it.Position);
                if (fDist < fMinDist)
                {
                    fMinDist = fDist;
                    uiFriend = it.ID;
                }
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// 校验有效性，默认存活；
    /// kTargetMatchedFaction 须为有效战斗阵营，且与 kTarget 的战斗阵营一致；
    /// _verifyCondition == true 时还需满足对应阵营的 condition
    /// </summary>
    /// <param name="kCasterFaction"></param>
    /// <param name="kTarget"></param>
    /// <param name="kTargetMatchedFaction"></param>
    /// <param name="_verifyCondition"></param>
    /// <returns></returns>
    public bool CheckValidGameUnit(Faction kCasterFaction ,GameBattleEntity kTarget, Faction kTargetMatchedFaction, bool _verifyCondition = true)//default == true
    {
        // Any failed check returns false. The checks run in this order: missing target; excluded
        // kinds (battle beast, buff monster, guardian); non-combat factions on either side; then
        // host, death, faction match, exit, birth, validity and activity states. Last, when
        // _verifyCondition is true, one availability flag is chosen by comparing the caster's
        // faction with the matched faction.
        if (kTarget == null)
            return false;

        if (kTarget.IsBattleBeast)
            return false;

        if (kTarget.IsBuffMonster)
            return false;

        if (kTarget.IsBattleGuardianEntity)
            return false;

        // The matched faction must be a combat side: LocalPlayer, LocalNeutral, Unkown and TOTAL
        // are rejected here. This is also what ends searches built on GetEnemyFaction's Unkown
        // result.
        if (kTargetMatchedFaction == Faction.LocalPlayer ||
                 kTargetMatchedFaction == Faction.LocalNeutral ||
                 kTargetMatchedFaction == Faction.Unkown ||
                 kTargetMatchedFaction == Faction.TOTAL)
        {
            return false;
        }

        // The target's eFaction is screened the same way before its battle faction is compared
        // below.
        if (kTarget.eFaction == Faction.LocalPlayer ||
                 kTarget.eFaction == Faction.LocalNeutral ||
                 kTarget.eFaction == Faction.Unkown ||
                 kTarget.eFaction == Faction.TOTAL)
        {
            return false;
        }

        if (!kTarget.BattleHostIsValid)
            return false;

        if (kTarget.IsDead)
            return false;

        // Compares GetBattleFaction, not eFaction, with the matched faction.
        if (kTarget.GetBattleFaction() != kTargetMatchedFaction)
            return false;

        if (kTarget.IsExitBattle())
            return false;

        // A target still in its born state is not selectable yet.
        if (kTarget.IsBorn())
            return false;

        if (!kTarget.IsValid)
            return false;

        if (!kTarget.IsActived)
            return false;

        // Example: a LocalHero caster with matched faction LocalEnemy takes the enemy branch, so
        // AvailableTargetToEnemyCamp decides. With matched faction LocalHero,
        // AvailableTargetToOwnerCamp is read instead.
        if (_verifyCondition)
        {
            if (kCasterFaction == kTargetMatchedFaction)
            {
                if (!kTarget.AvailableTargetToOwnerCamp)
                    return false;
            }
            else
            {
                if (!kTarget.AvailableTargetToEnemyCamp)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Controller-level check. A null target, DamagedTarget false, a non-combat camp on either
    /// side, or AvailableTarget false all fail. _verifyBattleCamp false lets a target of any combat
    /// camp through. _verifyCondition picks the owner or enemy availability flag, as in the entity
    /// version.
    /// </summary>
    public static bool CheckValidGameUnit(LocalEntityCamp kCasterBattleCamp, iCharacterControllerBaseInterface kTarget, LocalEntityCamp kTargetMatchedBattleCamp, bool _verifyBattleCamp = true, bool _verifyCondition = true)//default == true
    {
        if (kTarget == null)
            return false;

        if (!kTarget.DamagedTarget)
            return false;

        if (kTargetMatchedBattleCamp == LocalEntityCamp.Camp_LocalPlayer ||
            kTargetMatchedBattleCamp == LocalEntityCamp.Camp_LocalNeutral ||
            kTargetMatchedBattleCamp == LocalEntityCamp.Camp_Unkown)
        {
            return false;
        }

        if (kTarget.BattleCamp == LocalEntityCamp.Camp_LocalPlayer ||
                 kTarget.BattleCamp == LocalEntityCamp.Camp_LocalNeutral ||
                 kTarget.BattleCamp == LocalEntityCamp.Camp_Unkown)
        {
            return false;
        }

        if (!kTarget.AvailableTarget)
            return false;

        // With this off, kTargetMatchedBattleCamp still takes part in the camp screen above and in
        // the owner-or-enemy choice below.
        if (_verifyBattleCamp)
        {
            if (kTarget.BattleCamp != kTargetMatchedBattleCamp)
                return false;
        }

        if (_verifyCondition)
        {
            if (kCasterBattleCamp == kTargetMatchedBattleCamp)
            {
                if (!kTarget.AvailableTargetToOwnerCamp)
                    return false;
            }
            else
            {
                if (!kTarget.AvailableTargetToEnemyCamp)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the nearest valid enemy by DistanceH2. It gives 0 when uiSelf is unknown, when its
    /// faction has no enemy side, or when no enemy passes CheckValidGameUnit.
    /// </summary>
    public ulong GetNearestEnemy(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        float fMinDist = float.MaxValue;

        ulong uiTarget = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, enemyFaction))
                continue;

            float fDist = ViVector3.DistanceH2(uiSelf.Position, it.Position);
            // Strict less-than keeps the first entity in list order when distances are equal.
            if (fDist < fMinDist)
            {
                fMinDist = fDist;
                uiTarget = it.ID;
            }
        }

        return uiTarget;
    }

    /// <summary>
    /// Picks the lowest current HP among valid allies, the caster included. Because the start value
    /// is int.MaxValue, any valid ally is picked, so 0 comes back only when none passes.
    /// </summary>
    public ulong GetFriendByHPMinValue(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int minHP = int.MaxValue;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction))
                continue;

            int nHP = it.HP;
            if (nHP < minHP)
            {
                minHP = nHP;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// As GetFriendByHPMinValue, but the caster itself is skipped, so a caster with no other valid
    /// ally gets 0.
    /// </summary>
    public ulong GetFriendByHPMinValue2(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int minHP = int.MaxValue;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (it.ID == uiSelfID)
                continue;
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction))
                continue;

            int nHP = it.HP;
            if (nHP < minHP)
            {
                minHP = nHP;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// Picks the ally with the lowest HPPercent, caster included, starting from 100 with a strict
    /// test, so allies at 100 are never chosen. Example: allies at 100, 60 and 40 give the one at
    /// 40; all at 100 give 0.
    /// </summary>
    public ulong GetFriendByLostHPPercent(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int minLostHPPercent = 100;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction))
                continue;

            int fLostHPPercent = it.HPPercent;
            if (fLostHPPercent < minLostHPPercent)
            {
                minLostHPPercent = fLostHPPercent;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// Same as GetFriendByLostHPPercent with the caster skipped; the explicit true equals the
    /// default condition check.
    /// </summary>
    public ulong GetFriendByLostHPPercent2(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int minLostHPPercent = 100;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (it.ID == uiSelfID)
                continue;
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction, true))
                continue;

            int fLostHPPercent = it.HPPercent;
            if (fLostHPPercent < minLostHPPercent)
            {
                minLostHPPercent = fLostHPPercent;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// Picks the ally with the largest LostHP, caster included. The start of 0 and the strict test
    /// mean an ally with no lost HP is never chosen, so an undamaged team returns 0.
    /// </summary>
    public ulong GetFriendByLostHP(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int maxLostHP = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction))
                continue;

            int fLostHP = it.LostHP;
            if (fLostHP > maxLostHP)
            {
                maxLostHP = fLostHP;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }
    /// <summary>
    /// Same as GetFriendByLostHP with the caster skipped.
    /// </summary>
    public ulong GetFriendByLostHP2(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        int maxLostHP = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (it.ID == uiSelfID)
                continue;
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, friendFaction))
                continue;

            int fLostHP = it.LostHP;
            if (fLostHP > maxLostHP)
            {
                maxLostHP = fLostHP;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }
    /// <summary>
    /// Picks the enemy with the highest current HP. The start of 0 and the strict test mean enemies
    /// at 0 HP are never picked, and ties go to the first in list order.
    /// </summary>
    public ulong GetEnemyByHP(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        int maxHP = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, enemyFaction))
                continue;

            int nHP = it.HP;
            if (nHP > maxHP)
            {
                maxHP = nHP;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// Picks the enemy with the highest GetMagicAttack. An enemy whose value is 0 or less is never
    /// chosen, and 0 comes back when no enemy exceeds 0.
    /// </summary>
    public ulong GetMagicEnemyByMaxDamage(ulong uiSelfID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        int maxMagicAttack = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, enemyFaction))
                continue;

            int fMagicAttack = it.GetMagicAttack();
            if (fMagicAttack > maxMagicAttack)
            {
                maxMagicAttack = fMagicAttack;
                uiFriend = it.ID;
            }
        }

        return uiFriend;
    }

    /// <summary>
    /// True when uiTargetID is the first unit, in list order, holding the highest HP among valid
    /// units of the target's own battle faction. The caster's faction only decides which
    /// availability flag the check reads.
    /// </summary>
    public bool IsHighestHP(ulong uiSelfID, ulong uiTargetID)
    {
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiTarget == null || uiSelf == null)
            return false;

        int maxHP = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, uiTarget.GetBattleFaction()))
                continue;

            int nHP = it.HP;
            if (nHP > maxHP)
            {
                maxHP = nHP;
                uiFriend = it.ID;
            }
        }
        // A target that fails CheckValidGameUnit, or ties with an earlier unit, gives false. If
        // every unit has 0 HP, uiFriend stays 0 and the answer is false for any nonzero target ID.
        return uiFriend == uiTargetID;
    }

    /// <summary>
    /// Same test as IsHighestHP, using GetMagicAttack in place of HP.
    /// </summary>
    public bool IsHighestMagicAttack(ulong uiSelfID, ulong uiTargetID)
    {
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiTarget == null || uiSelf == null)
            return false;

        int maxMagicAttack = 0;

        ulong uiFriend = 0;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, uiTarget.GetBattleFaction()))
                continue;

            int fMagicAttack = it.GetMagicAttack();
            if (fMagicAttack > maxMagicAttack)
            {
                maxMagicAttack = fMagicAttack;
                uiFriend = it.ID;
            }
        }
        return uiFriend == uiTargetID;
    }

    /// <summary>
    /// 校验阵营
    /// </summary>
    /// <param name="uiSelfID"></param>
    /// <param name="uiTargetID"></param>
    /// <returns></returns>
    public static bool IsFriend(ulong uiSelfID, ulong uiTargetID)
    {
        // Two IDs are friends when both resolve and share a battle faction; an unknown ID makes
        // the pair not friends.
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        if (uiTarget == null || uiSelf == null)
            return false;

        if (uiTarget.GetBattleFaction() == uiSelf.GetBattleFaction())
            return true;

        return false;
    }

    /// <summary>
    /// Entity version of the same battle-faction test.
    /// </summary>
    public static bool IsFriend(GameBattleEntity kSelf, GameBattleEntity kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.GetBattleFaction() == kSelf.GetBattleFaction())
            return true;

        return false;
    }

    /// <summary>
    /// Controller version, which compares BattleCamp instead of battle faction.
    /// </summary>
    public static bool IsFriend(iCharacterControllerBaseInterface kSelf, iCharacterControllerBaseInterface kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.BattleCamp == kSelf.BattleCamp)
            return true;

        return false;
    }

    /// <summary>
    /// Friend test plus the target's AvailableTargetToOwnerCamp flag; an unknown ID gives false.
    /// </summary>
    public static bool IsAvailableFriendTarget(ulong uiSelfID, ulong uiTargetID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        if (uiTarget == null || uiSelf == null)
            return false;

        if (uiTarget.GetBattleFaction() != uiSelf.GetBattleFaction())
            return false;

        return uiTarget.AvailableTargetToOwnerCamp;
    }

    public static bool IsAvailableFriendTarget(GameBattleEntity kSelf, GameBattleEntity kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.GetBattleFaction() != kSelf.GetBattleFaction())
            return false;

        return kTarget.AvailableTargetToOwnerCamp;
    }

    public static bool IsAvailableFriendTarget(iCharacterControllerBaseInterface kSelf, iCharacterControllerBaseInterface kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.BattleCamp != kSelf.BattleCamp)
            return false;

        return kTarget.AvailableTargetToOwnerCamp;
    }

    /// <summary>
    /// Plain negation of IsFriend, so a missing entity makes IsEnemy true, whereas
    /// IsAvailableEnemyTarget returns false in that case.
    /// </summary>
    public static bool IsEnemy(ulong uiSelfID, ulong uiTargetID)
    {
        return !IsFriend(uiSelfID, uiTargetID);
    }

    /// <summary>
    /// Same negation for entities; a null input gives true.
    /// </summary>
    public static bool IsEnemy(GameBattleEntity kSelf, GameBattleEntity kTarget)
    {
        return !IsFriend(kSelf, kTarget);
    }

    /// <summary>
    /// Same negation for controllers; a null input gives true.
    /// </summary>
    public static bool IsEnemy(iCharacterControllerBaseInterface kSelf, iCharacterControllerBaseInterface kTarget)
    {
        return !IsFriend(kSelf, kTarget);
    }

    /// <summary>
    /// True when the battle factions differ and the target's AvailableTargetToEnemyCamp flag is
    /// set; an unknown ID gives false.
    /// </summary>
    public static bool IsAvailableEnemyTarget(ulong uiSelfID, ulong uiTargetID)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        if (uiTarget == null || uiSelf == null)
            return false;

        if (uiTarget.GetBattleFaction() == uiSelf.GetBattleFaction())
            return false;

        return uiTarget.AvailableTargetToEnemyCamp;
    }

    public static bool IsAvailableEnemyTarget(GameBattleEntity kSelf, GameBattleEntity kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.GetBattleFaction() == kSelf.GetBattleFaction())
            return false;

        return kTarget.AvailableTargetToEnemyCamp;
    }

    public static bool IsAvailableEnemyTarget(iCharacterControllerBaseInterface kSelf, iCharacterControllerBaseInterface kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kTarget.BattleCamp == kSelf.BattleCamp)
            return false;

        return kTarget.AvailableTargetToEnemyCamp;
    }

    /// <summary>
    /// The final availability step of CheckValidGameUnit on its own, but branching on the target's
    /// actual faction rather than a matched faction. A null on either side gives false.
    /// </summary>
    public static bool VerifyTargetConditionAvailable(GameBattleEntity kSelf, GameBattleEntity kTarget)
    {
        if (kTarget == null || kSelf == null)
            return false;

        if (kSelf.GetBattleFaction() == kTarget.GetBattleFaction())
        {
            if (!kTarget.AvailableTargetToOwnerCamp)
                return false;
        }
        else
        {
            if (!kTarget.AvailableTargetToEnemyCamp)
                return false;
        }

        return true;
    }

    /// <summary>
    /// 根据条件验证target是否可被选择，主要是判断阵营满不满足condition
    /// 满足返回true
    /// </summary>
    /// <param name="kSelf"></param>
    /// <param name="kTarget"></param>
    /// <returns></returns>
    public static bool VerifyTargetConditionAvailable(iCharacterControllerBaseInterface kSelf, iCharacterControllerBaseInterface kTarget)
    {
        // Controller version: the same camp reads AvailableTargetToOwnerCamp, another camp reads
        // AvailableTargetToEnemyCamp.
        if (kTarget == null || kSelf == null)
            return false;

        if (kSelf.BattleCamp == kTarget.BattleCamp)
        {
            if (!kTarget.AvailableTargetToOwnerCamp)
                return false;
        }
        else
        {
            if (!kTarget.AvailableTargetToEnemyCamp)
                return false;
        }

        return true;
    }

    /// <summary>
    /// 是主角阵营 
    /// </summary>
    /// <param name="uiTargetID"></param>
    /// <returns></returns>
    public bool IsLocalHeroCamp(ulong uiTargetID)
    {
        // True only for an existing entity whose battle faction is LocalHero; unknown IDs give
        // false.
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);
        if (uiTarget == null)
            return false;

        if (uiTarget.GetBattleFaction() == Faction.LocalHero)
            return true;

        return false;
    }

    /// <summary>
    /// 对面有活的玩家
    /// </summary>
    /// <param name="uiSelfID"></param>
    /// <param name="_verifyCondition"></param>
    /// <returns></returns>
    public bool EnemyIsAlive(ulong uiSelfID, bool _verifyCondition = true)
    {
        // True as soon as one valid unit of the opposing faction exists. Passing false for
        // _verifyCondition counts enemies even when their availability flags would exclude them.
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return false;

        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, enemyFaction, _verifyCondition))
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the nearest ally carrying the buff template, caster included, or 0 when there is
    /// none or the caster is unknown.
    /// </summary>
    public ulong GetFriendByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return 0;

        Faction friendFaction = uiSelf.GetBattleFaction();

        List<ulong> lstFriend = TargetsByBuff(uiSelf, friendFaction, uiBuffType);

        ulong id = NearestTargets(uiSelf, lstFriend);
        // The nearest ID is returned only if a fresh scan also finds a buffed ally; otherwise the
        // answer is 0.
        bool bRst = IsTargetsByBuff(uiSelf, friendFaction, uiBuffType);
        if (bRst)
        {
            return id;
        }

        return 0;
    }

    /// <summary>
    /// Returns all buffed allies, caster included, in list order. uiSelfID must resolve, because
    /// its faction is read directly.
    /// </summary>
    public List<ulong> GetFriendsByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction friendFaction = uiSelf.GetBattleFaction();

        List<ulong> lstFriend = TargetsByBuff(uiSelf, friendFaction, uiBuffType);

        return lstFriend;
    }

    /// <summary>
    /// As GetFriendsByBuff, but with the caster's ID removed from the result.
    /// </summary>
    public List<ulong> GetFriendsByBuff2(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction friendFaction = uiSelf.GetBattleFaction();

        List<ulong> lstFriend = TargetsByBuff(uiSelf, friendFaction, uiBuffType);

        List<ulong> lstDst = new List<ulong>();
        for (int i = 0; i < lstFriend.Count; i++)
        {
            if (lstFriend[i] == uiSelfID)
                continue;
            lstDst.Add(lstFriend[i]);
        }

        return lstDst;
    }

    /// <summary>
    /// Enemy version of GetFriendByBuff: the nearest buffed enemy, or 0. uiSelfID must resolve.
    /// </summary>
    public ulong GetEnemyByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        List<ulong> lstFriend = TargetsByBuff(uiSelf, enemyFaction, uiBuffType);

        ulong id = NearestTargets(uiSelf, lstFriend);
        bool bRst = IsTargetsByBuff(uiSelf, enemyFaction, uiBuffType);
        if (bRst)
        {
            return id;
        }

        return 0;
    }

    /// <summary>
    /// Returns all buffed enemies in list order; uiSelfID must resolve.
    /// </summary>
    public List<ulong> GetEnemysByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        List<ulong> lstFriend = TargetsByBuff(uiSelf, enemyFaction, uiBuffType);

        return lstFriend;
    }

    /// <summary>
    /// Whether any valid ally, caster included, carries the buff template.
    /// </summary>
    public bool IsFriendByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction friendFaction = uiSelf.GetBattleFaction();

        bool bRst = IsTargetsByBuff(uiSelf, friendFaction, uiBuffType);
        return bRst;
    }

    /// <summary>
    /// As IsFriendByBuff, but the caster does not count.
    /// </summary>
    public bool IsFriendByBuff2(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction friendFaction = uiSelf.GetBattleFaction();

        bool bRst = IsTargetsByBuff(uiSelf, friendFaction, uiBuffType, true);
        return bRst;
    }

    /// <summary>
    /// Whether any valid enemy carries the buff template.
    /// </summary>
    public bool IsEnemyByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());

        bool bRst = IsTargetsByBuff(uiSelf, enemyFaction, uiBuffType);
        return bRst;
    }

    public bool ContainBuff(ulong uiSelfID, ulong uiTargetID, int uiBuffTemplate)
    {
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);
        // The answer comes from the target's template buff lists; an unknown target gives false.
        return ContainBuffTemplate(uiTarget, uiBuffTemplate);
    }
    public bool ContainBuffGroup(ulong uiSelfID, ulong uiTargetID, int uiBuffGroup)
    {
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);
        // Buff-group counterpart; an unknown target gives false.
        return ContainBuffGroup(uiTarget, uiBuffGroup);
    }

    /// <summary>
    /// HP值是最大值
    /// </summary>
    /// <param name="uiTargetID"></param>
    /// <returns></returns>
    public bool BloodIsFull(ulong uiTargetID)
    {
        GameBattleEntity uiTarget = GameEntityManager.Get(uiTargetID);

        // Full when current HP is at least GetHPMax, so a value above max also counts. The target
        // ID must resolve.
        if (uiTarget.HP >= uiTarget.GetHPMax())
            return true;

        return false;
    }

    /// <summary>
    /// Returns valid allies within uiRadius of the caster by DistanceH, boundary included. The
    /// caster is listed too if it passes CheckValidGameUnit, since its distance to itself is 0. An
    /// unknown caster gives an empty list.
    /// </summary>
    public List<ulong> RadiusFriends(ulong uiSelfID, float uiRadius)
    {
        List<ulong> lstRst = new List<ulong>();
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);

        if (uiSelf == null)
            return lstRst;

        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, uiSelf.GetBattleFaction()))
                continue;

            if (ViVector3.DistanceH(it.Position, uiSelf.Position) <= uiRadius)
            {
                lstRst.Add(it.ID);
            }
        }

        return lstRst;
    }

    /// <summary>
    /// Returns valid enemies of the caster that lie within uiRadius of the given Unity point, not
    /// of the caster.
    /// </summary>
    public List<ulong> RadiusEnemys(ulong uiSelfID, Vector3 uiPos , float uiRadius)
    {
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        Faction enemyFaction = GetEnemyFaction(uiSelf.GetBattleFaction());
        ViVector3 vectorPos;
        // The Unity y and z are swapped into the ViVector3, so vectorPos.y holds uiPos.z and
        // vectorPos.z holds uiPos.y.
        vectorPos.x = uiPos.x;
        vectorPos.y = uiPos.z;
        vectorPos.z = uiPos.y;
        List<ulong> lstRst = new List<ulong>();
        // Squared once before the DistanceH2 comparison below; RadiusFriends instead compares
        // DistanceH with the raw radius. A radius of 3 becomes 9.
        uiRadius *= uiRadius;
        for (int i = 0; i < GameEntityManager.AliveEntitieList.Count; i++)
        {
            GameBattleEntity it = GameEntityManager.AliveEntitieList[i];
            if (!CheckValidGameUnit(uiSelf.GetBattleFaction(), it, enemyFaction))
                continue;

            if (ViVector3.DistanceH2(it.Position, vectorPos) <= uiRadius)
            {
                lstRst.Add(it.ID);
            }
        }

        return lstRst;
    }

    public ulong GetMockID(ulong uiSelfID)
    {
        // Returns the entity's MockID, or 0 when the entity is unknown; a stored MockID of 0 also
        // comes back as 0.
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        if (uiSelf == null)
            return 0;

        if (uiSelf.MockID != 0)
            return uiSelf.MockID;

        return 0;
    }

    public ulong GetConditionMockID(ulong uiSelfID)
    {
        // Same pattern for ConditionMockID.
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        if (uiSelf == null)
            return 0;

        if (uiSelf.ConditionMockID != 0)
            return uiSelf.ConditionMockID;

        return 0;
    }

    public ulong GetStrongMockID(ulong uiSelfID)
    {
        // Same pattern for StrongMockID.
        GameBattleEntity uiSelf = GameEntityManager.Get(uiSelfID);
        if (uiSelf == null)
            return 0;

        if (uiSelf.StrongMockID != 0)
            return uiSelf.StrongMockID;

        return 0;
    }

    #endregion

    public ulong GetNewID()
    {
        // Post-increment returns the current counter and then advances it, so successive calls get
        // 100000, 100001 and so on.
        return _NewGameEntityID++;
    }

    public SpaceData Info
    {
        // Null until the first LoadMap has finished.
        get { return _Info; }
    }

    public uint DisplayGrid
    {
        get { return _DisplayGrid; }
        set { _DisplayGrid = value; }
    }

    public uint DisplayBlock
    {
        get { return _DisplayBlock; }
        set { _DisplayBlock = value; }
    }

    public uint DisplayPath
    {
        get { return _DisplayPath; }
        set { _DisplayPath = value; }
    }

    /// <summary>
    /// Set by LoadMap to the SpaceID held before the switch, so it is 0 after the first load.
    /// </summary>
    public uint LastSpaceID { get; private set; }

    #region GameWorld for Scene Data Parameter
    /// <summary>
    /// 世界中心点
    /// </summary>
    /// <returns></returns>
    public static Vector3 GetWorldSpaceCenter()
    {
        // Each stored coordinate is divided by 100, and the result is the midpoint of the player
        // and enemy entry points. Example: entry X 200 and enemy entry X 600 become 2 and 6, so
        // the center x is 4. Info must already be loaded.
        Vector3 vecBornPosition = Vector3.zero;
        vecBornPosition.x = Instance.Info.EnterPosition.Data.Pos.X / 100f;
        vecBornPosition.y = Instance.Info.EnterPosition.Data.Pos.Y / 100f;
        vecBornPosition.z = Instance.Info.EnterPosition.Data.Pos.Z / 100f;
        Vector3 vecEnemyBornPosition = Vector3.zero;

        vecEnemyBornPosition.x = Instance.Info.EmenyEnterPos.Data.Pos.X / 100f;
        vecEnemyBornPosition.y = Instance.Info.EmenyEnterPos.Data.Pos.Y / 100f;
        vecEnemyBornPosition.z = Instance.Info.EmenyEnterPos.Data.Pos.Z / 100f;
        return (vecBornPosition + vecEnemyBornPosition) / 2;
    }

    public static Vector3 GetWorldOnlineBossPosition()
    {
        Vector3 vecOnlineBossPosition = Vector3.zero;
        // Same division by 100, applied to the online world boss point without any averaging.
        vecOnlineBossPosition.x = Instance.Info.OnlineWorldBossData.Data.Pos.X / 100f;
        vecOnlineBossPosition.y = Instance.Info.OnlineWorldBossData.Data.Pos.Y / 100f;
        vecOnlineBossPosition.z = Instance.Info.OnlineWorldBossData.Data.Pos.Z / 100f;
        return vecOnlineBossPosition;
    }
    #endregion

    #region battle mode

    //战斗胜利摆位大同小异，目前只特殊化区分在线世界Boss的摆位
    public static readonly Vector3[] VictoryPositionLocalDelta = {
        new Vector3( 0, 0, 0 ),
        new Vector3( 1.85f, 0, -1.505f ),
        new Vector3( -1.79f, 0, -1.493f ),
        new Vector3( 0.075f, 0, -3.2f ),
        new Vector3( -12, 0, 0 ),
    };

    /// <summary>
    /// Layout used instead of VictoryPositionLocalDelta in the online boss mode. Entry 0 is the
    /// anchor itself, and GetVictoryPosition clamps indexes past the end to the last entry.
    /// </summary>
    public static readonly Vector3[] OnlineWorldBossBattleModeVictoryPositionLocalDelta = {
        new Vector3( 0, 0, 0 ),
        new Vector3( -1.2f, 0, 0 ),
        new Vector3( -2.4f, 0, 0 ),
        new Vector3( -3.6f, 0, 0 ),
        new Vector3(-1.2f,0,-2f),
         new Vector3(0f,0,-2f),
         new Vector3(1.2f,0,-2f),
          new Vector3(2.4f,0,-2f),
           new Vector3(-2.4f,0,-2f),
           new Vector3(-3.6f,0,-2f),
           new Vector3(-4.8f,0,-2f),
           new Vector3(-6f,0,-2f),
           new Vector3(-12f, 0f, -2f), 
           new Vector3(-12f, 0f, -2f), 
    };

    /// <summary>
    /// Victory camera offset, look-at offset and field of view for other battles; the three
    /// OnlineWorldBoss values below are the matching set for that mode.
    /// </summary>
    public static Vector3 VictoryCameraLocalRelativelyPositionDelta
    = new Vector3( 0.37f, 2.72f, 4.77f );

    public static Vector3 VictoryCameraRelativelyLookAtDelta
    = new Vector3( 0, 1.1f, 0 );

    public static float VictoryCameraFov = 46.0f;

    public static Vector3 OnlineWorldBossBattleModeVictoryCameraLocalRelativelyPositionDelta
    = new Vector3(-2f,3.3f,8f );

    public static Vector3 OnlineWorldBossBattleModeVictoryCameraRelativelyLookAtDelta
    = new Vector3( -1.8f, 0.5f, -1f );

    public static float OnlineWorldBossBattleModeVictoryCameraFov = 48.0f;

    /// <summary>
    /// The victory place of the _index-th entity laid out around _anchor (the first one): the
    /// layout table's offset turned by the anchor's facing, and the anchor's yaw. An index past the
    /// table takes its last entry.
    /// </summary>
    public void GetVictoryPosition(Transform _anchor, int _index, ref Vector3 _position, ref float _rotation)
    {
        // The table is chosen by the current space type at call time. Example: index 7 with the
        // five-entry default table clamps to 4, giving offset (-12, 0, 0) rotated by the anchor. A
        // negative index clamps to 0, the anchor's own spot.
        Vector3[] deltas = IsOnlineGVsBossMode() ? OnlineWorldBossBattleModeVictoryPositionLocalDelta : VictoryPositionLocalDelta;
        Vector3 delta = deltas[Mathf.Clamp(_index, 0, deltas.Length - 1)];
        _position = _anchor.position + _anchor.rotation * delta;
        // Only the yaw is taken, so every placed entity faces the same way as the anchor.
        _rotation = _anchor.eulerAngles.y;
    }

 

    //局部战斗是否真正进行的同步
    public bool IsOnlineGameMode()
    {
        // True for the real-time PvP space type or the online boss space type.
        return IsSpaceType(SpaceType.REALTIMEPVP_SPACE) ||
        IsSpaceType( SpaceType.GVSBOSSBATTLE_SPACE );
    }

    //在线世界boss战斗（伤害统计）
    public bool IsOnlineGVsBossMode()
    {
        // Only the online boss space type; GetVictoryPosition uses this to pick its layout.
        return  IsSpaceType(SpaceType.GVSBOSSBATTLE_SPACE) ;
    }

    //游戏客户端战斗管理方式
    public static LocalClientBattleMainMode GameMode_LocalClientBattleMainMode      
    = LocalClientBattleMainMode.LCBMM_CombatantMode;
    //逻辑控制器活动方式
    public static LocalLevelControllerActiveMode GameMode_LocalLevelControllerActiveMode
    = LocalLevelControllerActiveMode.LLCAM_ACTIVELOCALCONTROLLER;
    //客户端逻辑控制器指令同步模式
    public static LocalLevelControllerCommandSyncMode GameMode_LocalLevelControllerCommandSyncMode
    = LocalLevelControllerCommandSyncMode.LLCCSM_ONLYLOCAL;
    //客户端逻辑控制器指令执行方式
    public static LocalLevelControllerCommandExecMode GameMode_LocalLevelControllerCommandExecMode
    = LocalLevelControllerCommandExecMode.LLCCEM_EXECLOCALCOMMAND;
    //客户端逻辑控制器指令检测结果执行模式
    public static LocalLevelConditionExecSellteResultMode GameMode_LocalLevelConditionExecSellteResultMode
    = LocalLevelConditionExecSellteResultMode.LLCESRM_EXECLOCALSELLTE;
    //伤害计算结果同步模式
    public static LocalDamageCalcResultSyncMode GameMode_LocalDamageCalcResultSyncMode
    = LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL;
    //伤害计算结果应用方式
    public static LocalDamageCalcResultConfirmationMode GameMode_LocalDamageCalcResultConfirmationMode
    = LocalDamageCalcResultConfirmationMode.LDCRCM_LOCALCONFIRMATION;


    public static void SetGameMode(
        SpaceData spaceInfo,
        bool _selfEnterBattle       )
    {
        // Space types 2000 and 3200 get a server-driven mode: combatant when the local player
        // entered the battle, spectator otherwise. Every other type runs fully local. spaceInfo
        // must not be null.
        if( spaceInfo.Type == 2000 ||
            spaceInfo.Type == 3200      )
        {
            if( _selfEnterBattle )
            {
                SetToOnlineCombatantGameMode();
            }
            else
            {
                SetToSpectatorGameMode();
            }
        }
        else
        {
            SetToLocalGameMode();
        }
    }

    public static void SetToLocalGameMode()
    {
        // Restores the same values the statics start with, so a client that never loaded an online
        // space already behaves this way. The local controller is active, commands and damage stay
        // local, and settlement and confirmation happen locally.
        mReceiveLocalRemoteBattleEntitySyncDataIsReadyed = false;
        GameMode_LocalClientBattleMainMode
        = LocalClientBattleMainMode.LCBMM_CombatantMode;
        GameMode_LocalLevelControllerActiveMode
        = LocalLevelControllerActiveMode.LLCAM_ACTIVELOCALCONTROLLER;
        GameMode_LocalLevelControllerCommandSyncMode
        = LocalLevelControllerCommandSyncMode.LLCCSM_ONLYLOCAL;
        GameMode_LocalLevelControllerCommandExecMode
        = LocalLevelControllerCommandExecMode.LLCCEM_EXECLOCALCOMMAND;
        GameMode_LocalLevelConditionExecSellteResultMode
        = LocalLevelConditionExecSellteResultMode.LLCESRM_EXECLOCALSELLTE;
        GameMode_LocalDamageCalcResultSyncMode
        = LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL;
        GameMode_LocalDamageCalcResultConfirmationMode
        = LocalDamageCalcResultConfirmationMode.LDCRCM_LOCALCONFIRMATION;
    }

    public static void SetToOnlineCombatantGameMode()
    {
        // The local player fights in a server-run battle. There is no local level controller,
        // commands are synced to and executed from the server, damage results are synced, and
        // settlement and damage confirmation come from the server.
        mReceiveLocalRemoteBattleEntitySyncDataIsReadyed = false;
        GameMode_LocalClientBattleMainMode 
        = LocalClientBattleMainMode.LCBMM_CombatantMode;
        GameMode_LocalLevelControllerActiveMode 
        = LocalLevelControllerActiveMode.LLCAM_NOLOCALCONTROLLER;
        GameMode_LocalLevelControllerCommandSyncMode 
        = LocalLevelControllerCommandSyncMode.LLCCSM_NEEDSYNCSERVER;
        GameMode_LocalLevelControllerCommandExecMode
        = LocalLevelControllerCommandExecMode.LLCCEM_EXECSERVERCOMMAND;
        GameMode_LocalLevelConditionExecSellteResultMode
        = LocalLevelConditionExecSellteResultMode.LLCESRM_EXECSERVERSELLTE;
        GameMode_LocalDamageCalcResultSyncMode
        = LocalDamageCalcResultSyncMode.LDCRSM_NEEDSYNCSERVER;
        GameMode_LocalDamageCalcResultConfirmationMode
        = LocalDamageCalcResultConfirmationMode.LDCRCM_SERVERCONFIRMATION;
    }

    public static void SetToSpectatorGameMode()
    {
        // Watching only: spectator main mode, no local controller, commands not sent, server
        // commands and settlement executed, damage not synced, and damage confirmed by the server.
        mReceiveLocalRemoteBattleEntitySyncDataIsReadyed = false;
        GameMode_LocalClientBattleMainMode
        = LocalClientBattleMainMode.LCBMM_SpectatorMode;
        GameMode_LocalLevelControllerActiveMode
        = LocalLevelControllerActiveMode.LLCAM_NOLOCALCONTROLLER;
        GameMode_LocalLevelControllerCommandSyncMode
        = LocalLevelControllerCommandSyncMode.LLCCSM_ONLYLOCAL;
        GameMode_LocalLevelControllerCommandExecMode
        = LocalLevelControllerCommandExecMode.LLCCEM_EXECSERVERCOMMAND;
        GameMode_LocalLevelConditionExecSellteResultMode
        = LocalLevelConditionExecSellteResultMode.LLCESRM_EXECSERVERSELLTE;
        GameMode_LocalDamageCalcResultSyncMode
        = LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL;
        GameMode_LocalDamageCalcResultConfirmationMode
        = LocalDamageCalcResultConfirmationMode.LDCRCM_SERVERCONFIRMATION;
    }

    public static bool CombatantMode
    {
        get
        {
            // True for the local and online combatant presets, false for spectator.
            return
            ( GameMode_LocalClientBattleMainMode
                == LocalClientBattleMainMode.LCBMM_CombatantMode );
        }
    }
    public static bool DisableLocalManualInput
    {
        get
        {
            // Manual input is disabled exactly when spectating.
            return SpectatorMode;
        }
    }

    public static bool SpectatorMode
    {
        get
        {
            return
            ( GameMode_LocalClientBattleMainMode
                == LocalClientBattleMainMode.LCBMM_SpectatorMode );
        }
    }

    //逻辑控制器活动方式
    public static bool ActiveLocalLevelControl
    {
        get
        {
            // True for the local preset; false for both online presets, which have no local
            // controller.
            return
            (
                ( GameMode_LocalLevelControllerActiveMode
                    == LocalLevelControllerActiveMode.LLCAM_ACTIVELOCALCONTROLLER )
                && CombatantMode
            );
        }
    }
    //客户端逻辑控制器指令同步
    public static bool NeedSyncLocalLevelControllerCommand
    {
        get
        {
            // True only for the online combatant preset, the one combatant preset that syncs
            // commands to the server.
            return
            (
                ( GameMode_LocalLevelControllerCommandSyncMode
                    == LocalLevelControllerCommandSyncMode.LLCCSM_NEEDSYNCSERVER )
                && CombatantMode
            );
        }
    }
    //检测客户端是否执行自检
    public static bool ExecLocalCondition
    {
        get
        {
            // True for the local preset; false for both online presets.
            return
            (
                ( GameMode_LocalLevelConditionExecSellteResultMode
                    == LocalLevelConditionExecSellteResultMode.LLCESRM_EXECLOCALSELLTE )
                && CombatantMode
            );
        }
    }
    //检测客户端是否执行自检
    public static bool DisableExecLocalCondition
    {
        get
        {
            // The opposite of ExecLocalCondition for all three presets; SpectatorMode alone makes
            // it true whatever the settle mode is.
            return
            (
                ( GameMode_LocalLevelConditionExecSellteResultMode
                    == LocalLevelConditionExecSellteResultMode.LLCESRM_EXECSERVERSELLTE )
                || SpectatorMode
            );
        }
    }
    //伤害计算结果同步
    public static bool EnableSyncDamageCalcResult
    {
        get
        {
            // True only for the online combatant preset.
            return
            (
                ( GameMode_LocalDamageCalcResultSyncMode
                    == LocalDamageCalcResultSyncMode.LDCRSM_NEEDSYNCSERVER )
                && CombatantMode
            );
        }
    }
    //伤害计算结果同步
    public static bool DisableSyncDamageCalcResult
    {
        get
        {
            // True for the local and spectator presets, the opposite of EnableSyncDamageCalcResult
            // for each preset.
            return
            (
                ( GameMode_LocalDamageCalcResultSyncMode
                    == LocalDamageCalcResultSyncMode.LDCRSM_ONLYLOCAL )
                || SpectatorMode
            );
        }
    }

    //客户端伤害计算结果是否应用
    public static bool EnableConfirmationLocalDamageResult
    {
        get
        {
            // True only for the local preset; both online presets confirm damage on the server.
            return
            (
                ( GameMode_LocalDamageCalcResultConfirmationMode
                    == LocalDamageCalcResultConfirmationMode.LDCRCM_LOCALCONFIRMATION )
                && CombatantMode
            );
        }
    }

    public static bool DisableConfirmationLocalDamageResult
    {
        get
        {
            // True for both online presets, the opposite of EnableConfirmationLocalDamageResult
            // for each preset.
            return
            (
                ( GameMode_LocalDamageCalcResultConfirmationMode
                    == LocalDamageCalcResultConfirmationMode.LDCRCM_SERVERCONFIRMATION )
                || SpectatorMode
            );
        }
    }
    /// <summary>
    /// Cleared by every SetTo preset, and so by every LoadMap; within this class only the
    /// ReadyReceiveBattleEntitySyncData setter turns it on.
    /// </summary>
    static bool mReceiveLocalRemoteBattleEntitySyncDataIsReadyed = false;

    public static bool ReadyReceiveBattleEntitySyncData
    {
        get
        {
            // Reads the flag above; it is false at the start of every map until something sets it
            // through the setter.
            return mReceiveLocalRemoteBattleEntitySyncDataIsReadyed;
        }
        set
        {
            mReceiveLocalRemoteBattleEntitySyncDataIsReadyed = value;
        }
    }


    #endregion
}
