/*
 * Keeps the battle numbers and buff state for one combatant: a BattleProperty attribute set, HP
 * held as EncInt32, a GameEntityInfo record, a counted state mask and several indexes over the
 * buffs currently alive on it. The static CreateHeroEntityGroup and the Init*BattleProperty
 * methods fill the attributes from hero attribute lists or from monster and growth tables, then
 * call ResetHP and InitSpell, so SetInfo has to run first. Each frame ExecEntityTicker counts down
 * summon lifetime and HP regeneration, fires passive auto-triggers and calls BuffTimeTicker.
 * BuffTimeTicker ticks every buff and then runs a fixed chain: new-buff passives, per-group effect
 * arbitration, control-action choice, avatar transformation, avatar-layer buffs, scale factor and
 * battle camp. AddBuff and RemoveBuff keep all buff indexes in step. Visual work goes through the
 * bound controller Master, which is looked up lazily and dropped whenever the avatar changes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
/// <summary>
/// 战斗逻辑实体,数值实例
/// 
/// </summary>
public class GameBattleEntity
{
    /// <summary>
    /// ProcessBuffControlAction only runs on frames where Time.frameCount divides evenly by this
    /// value, so with 2 the control-buff choice is made every other frame.
    /// </summary>
    const int    BuffControlActionProcessTicker = 2;
    /// <summary>
    /// 普通攻击等级
    /// </summary>
    public static readonly int   MonsterCommonSpellLevel = 1;

    /// <summary>
    /// 刷新GameBattleEntity主机视角的阵营
    /// </summary>
    bool                                    _NeedRefreshMasterBattleCamp = false;

    /// <summary>
    /// Character config cache: SetInfo loads it, the EntityConfig getter reloads it on demand when
    /// it is null, and CleanEntity nulls it.
    /// </summary>
    private CharacterConfigDefine mEntityConfig;
    private SummonMonsterStruct mSummonConfig;
    private bool mIsManualControl;
    /// <summary>
    /// The one control buff whose control action currently drives the controller; there is never
    /// more than one. RegisterExecutedControlBuff stops the previous one before replacing it, and
    /// RemoveBuff, ClearBuff and every avatar swap clear it.
    /// </summary>
    private Buff3 BattleMasterExecutedControlBuff;
    /// <summary>
    /// Reset to zero by Reset, the Init*BattleProperty methods and ClearBuff.
    /// </summary>
    private int mExecControlBuffCount;
    /// <summary>
    /// Re-entry guard for ClearBuff: it is true while ClearBuff ends and drops buffs, so a nested
    /// ClearBuff call during that time returns at once.
    /// </summary>
    private bool BuffIsClearing;
    protected BattleProperty _BattleProperty;
    protected GameEntityInfo _Info;
    /// <summary>
    /// Template the controller currently shows. SetInfo sets it to the entity's own template; the
    /// transform and restore methods overwrite it, and IsTranAvatarState compares the two.
    /// </summary>
    protected uint _MasterBindAvatar;
    /// <summary>
    /// Max HP recorded by ResetHP when the entity was last healed to full; later MaxHP changes do
    /// not update it.
    /// </summary>
    protected int _OriginalHPMax;
    private bool _NeedRefreshBuffEffect;
    /// <summary>
    /// Set whenever buffs change running state; ReCalcEntityScaleFactor recomputes the scale only
    /// when it is true.
    /// </summary>
    private bool _NeedReCalcEntityScaleFactor;
    /// <summary>
    /// Fraction of incoming damage turned into self-healing. AddDamageTransitions and
    /// DecDamageTransitions accumulate it, it never drops below 0, and ClearBuff zeroes it.
    /// </summary>
    private float _DamageTransitions;
    /// <summary>
    /// Set when an avatar-layer unit's wanted action changes; RefreshAvatarLayerBuff reconciles the
    /// units with the controller only while it is true.
    /// </summary>
    private bool _NeedRefreshAvatarBuff;
    /// <summary>
    /// Skill-slot enable table of 11 sections by CharacterConfigDefine.MaxSkillSlot slots, rebuilt
    /// in full by InitSpell.
    /// </summary>
    private bool[][] BattleSkillSlotValidTable;
    /// <summary>
    /// Spell template ID to spell level; it is created on the first BattleEntityAddSkill call, and
    /// GetSpellLevel returns 0 while it is null.
    /// </summary>
    private Dictionary<int, int> BattleSkillLevelDict;
    private int _DeadType;
    /// <summary>
    /// ResetHP zeroes _MockID and _ConditionMockID, but leaves _StrongMockID and _CharmID as they
    /// are.
    /// </summary>
    private ulong _MockID;
    private ulong _ConditionMockID;
    private ulong _StrongMockID;
    private ulong _CharmID;
    private bool _isExitBattle;
    private bool _isBorn;
    private bool _isDefenceBreak;
    /// <summary>
    /// Set only by BindMasterController and UnbindMasterController; the lazy Master lookup does not
    /// change it.
    /// </summary>
    private bool _BattleHostIsValid;
    private iCharacterControllerBaseInterface _kBindAvatarController;
    private float _ActivedEntityScaleFactor = 1f;
    /// <summary>
    /// Scratch set of buff IDs deleted in the current SyncBuffs batch, used to skip update entries
    /// for those same IDs.
    /// </summary>
    private Dictionary<int, int> SyncDelBuffs = new Dictionary<int, int>(new Int32Compare());
    /// <summary>
    /// Written only by SetHP, which clamps every new value into the range 0 to GetHPMax() at the
    /// time of writing.
    /// </summary>
    protected EncInt32 _HP = (EncInt32)0;
    /// <summary>
    /// Buffs grouped by template ID (Info.ID). Removal empties a list but leaves its key, so
    /// readers check Count instead of ContainsKey alone.
    /// </summary>
    private Dictionary<int, List<Buff3>> _TemplateGroupBuffs = new Dictionary<int, List<Buff3>>(new Int32Compare());
    /// <summary>
    /// Buffs grouped by BuffGroup. The same list objects are also kept in _BuffGroupBuffsList in
    /// creation order, so loops can walk every group by index.
    /// </summary>
    private Dictionary<int, List<Buff3>> _BuffGroupBuffs = new Dictionary<int, List<Buff3>>(new Int32Compare());
    private List<List<Buff3>> _BuffGroupBuffsList = new List<List<Buff3>>();
    /// <summary>
    /// Alive buffs keyed by their unique GetID(). Dictionary.Add throws on a duplicate, so one
    /// unique ID can be alive only once per entity.
    /// </summary>
    private Dictionary<int, Buff3> _AliveBuffsDict = new Dictionary<int, Buff3>(new Int32Compare());
    private List<Buff3> _AliveBuffs = new List<Buff3>();
    /// <summary>
    /// Buffs whose Info.Control is 1; _ControlTypeBuffDict below indexes the same buffs by unique
    /// ID.
    /// </summary>
    private List<Buff3> _ControlTypeBuffs = new List<Buff3>();
    /// <summary>
    /// Buffs with ChangeMonster set that passed _CanAddAvatarModelBuff; QueryBuffAvatarModel picks
    /// the shown avatar from these.
    /// </summary>
    private List<Buff3> _AvatarModelTypeBuffs = new List<Buff3>();
    private Dictionary<int, Buff3> _ControlTypeBuffDict = new Dictionary<int, Buff3>(new Int32Compare());
    /// <summary>
    /// Snapshot list: loops copy _AliveBuffs or a group list into it first, so a buff that removes
    /// itself while it ticks or ends does not shift the list being walked.
    /// </summary>
    private List<Buff3> _TempBuffs = new List<Buff3>();
    /// <summary>
    /// Buffs added since the last PreProcessNewBuffs call; that method fires the receive-buff
    /// passives for them and then empties the list.
    /// </summary>
    private List<Buff3> _NewBuffs = new List<Buff3>();
    /// <summary>
    /// Reference count per immune buff group: each AddImmuneBuffGroup adds 1, and
    /// RemoveImmuneBuffGroup drops the key when the count would reach 0.
    /// </summary>
    private Dictionary<int, int> _ImmuneBuffGroups = new Dictionary<int, int>(new IntCompare());
    private List<Buff3> _InfectedBuffs = new List<Buff3>();
    private MaskCounter64 _Mask = new MaskCounter64();
    /// <summary>
    /// Buff unique ID to template ID for buffs the controller has reported as running on the avatar
    /// layer; RefreshAvatarLayerBuff compares this with the wanted actions to decide whether to
    /// start or stop each one.
    /// </summary>
    private Dictionary<int, int> _AvatarLayerBuffs = new Dictionary<int, int>(new Int32Compare());
    /// <summary>
    /// Regeneration countdown in seconds; HPRestoreTimeTicker subtracts frame time from it and
    /// heals when it reaches 0.
    /// </summary>
    private float RestoreHPTimeTicker = 1f;
    /// <summary>
    /// Skill template to the last time mark reported for it; templates with no entry read as
    /// float.MinValue.
    /// </summary>
    private Dictionary<int, float> EntitySkillExecuteTimeDict = new Dictionary<int, float>(new Int32Compare());

    /// <summary>
    /// Stores only the ID. The full record comes later through SetInfo, which in
    /// CreateHeroEntityGroup carries the same ID.
    /// </summary>
    public GameBattleEntity(ulong ID)
    {
        _Info._ID = ID;
    }

    /// <summary>
    /// Returns the position index recorded for this hero, or 0 when the hero has no entry, so an
    /// unknown hero falls back to the first position.
    /// </summary>
    public static int GetHeroIndicator(long _heroID)
    {
        if (LocalPlayerControler.Instance.LocalHeroPosIndicatorDict.ContainsKey(_heroID))
        {
            return LocalPlayerControler.Instance.LocalHeroPosIndicatorDict[_heroID];
        }
        return 0;
    }

    /// <summary>
    /// Builds and registers one entity per hero in the group. Info is filled before
    /// InitBattleProperty because InitSpell inside it reads IsHero and the hero property from Info.
    /// The entity is registered before any carried-over HP is applied, so that stored HP overrides
    /// the full HP set by ResetHP; a stored 0 goes through SetHP and marks the entity dead at once.
    /// </summary>
    public static void CreateHeroEntityGroup(
        BattleGroupStruct kGroup,
        Faction eFaction,
        int _heroEntityTribe,
        LocalEntityControlMode _entityControlMode,
        LocalEntityCommandSyncMode _entityCommandSyncMode,
        bool _SelfControlHero)
    {
        // Looked up below with the indexer, so the attribute map must hold an entry for every hero
        // ID, or the indexer throws KeyNotFoundException.
        Dictionary<long, AttributeList> kHeroAttrs = AttributeControler.Instance.BattleHeroAttrs(kGroup.HeroInfo);
        var heroIDs = AttributeControler.GetHero(kGroup.HeroInfo);
        for (int i = 0; i < heroIDs.Count; ++i)
        {
            HeroProperty heroProp = heroIDs[i];
            // The entity is created before the template checks; one that fails a check is dropped
            // without being registered.
            GameBattleEntity kBattleEntity = new GameBattleEntity((ulong)heroProp.ID);

            // Unknown templates and transform-only templates are logged and skipped, so the group
            // can end up with fewer entities than heroes.
            if (!cCharacterManager.Instance.ValidTemplate((uint)heroProp.TemplateId))
            {
                HayUtil.Debug.LogError("[Entity模板号无效][Template: " + heroProp.TemplateId + " ]");
                continue;
            }
            if (cCharacterManager.IsBattleEntityTranAvatar((uint)heroProp.TemplateId))
            {
                HayUtil.Debug.LogError("[BattleEntity 类型错误][不能直接创建 <变身类别> 战斗实例][Template: " + heroProp.TemplateId + " ]");
                continue;
            }
            var Info = new GameEntityInfo();
            //----------------------------
            #region 英雄数据
            Info._TemplateID = (uint)heroProp.TemplateId;
            var heroConfig = ViSealedDB<HeroStruct>.Data(heroProp.TemplateId);
            Info._ID = (ulong)heroProp.ID;
            Info._Level = heroProp.Level;
            Info._eType = GameEntityeType.HERO;
            Info._eFaction = eFaction;
            Info._ElementType = (ElementTypeEnum)heroConfig.ElementType;
            Info._Name = heroConfig._Name;
            Info._IsValid = true;
            Info._IsActived = true;
            Info._EntityControlType = _entityControlMode;
            Info._EntityCommandSyncMode = _entityCommandSyncMode;
            // By default the loop index gives the position; in the online guild-boss mode the
            // stored indicator is used instead, which is 0 for heroes without one.
            int heroPos = i;
            if (GameWorld.Instance.IsOnlineGVsBossMode())
            {
                heroPos = GetHeroIndicator(heroProp.ID);
            }
            Info._HeroEntityPos = HeroPosDAL.TranHeroPos(heroPos);
            Info._HeroEntityTribe = _heroEntityTribe;
            Info._Dead = false;
            Info._IsSummon = false;
            Info._SummonDestoryedByMaster = false;
            Info._SummonMasterID = 0;
            Info._OwnBattleGuardianEntityID = 0;
            Info._SummonTemplateID = 0;
            Info._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
            Info._HeroProperty = heroProp;
            // Heroes are not summons, so ExecEntityTicker never counts this down; float.MaxValue
            // just keeps the field far from the expiry check.
            Info._SummonTime = float.MaxValue;
            Info._AvailableTargetToEnemyCamp = true;
            Info._AvailableTargetToOwnerCamp = true;
            Info._WingMainName = HeroWingData.GetWingModelNameByPreviewID(heroProp.Wing.MountWing);
            Info._IsBattleBeast = false;
            Info._IsBattleGuardianEntity = false;
            Info._BattleBeastStartLevel = 0;
            Info._SelfControlHero = _SelfControlHero;
            Info._IsBuffMonster = false;
            Info._KillScore = 0;
            // Passive spell IDs of 0 or less, or with no PassiveSkillStruct row, are dropped. When
            // the set is empty _HeroPassiveSkills stays unset, so readers must allow for it being
            // null.
            HashSet<int> PassiveSpellSet = AttributeControler.Instance.GetHeroPassiveSpell(ref kGroup.HeroInfo, heroProp.ID);
            if (PassiveSpellSet.Count > 0)
            {
                Info._HeroPassiveSkills = new List<int>();
                foreach (var PassiveSpellID in PassiveSpellSet)
                {
                    if (PassiveSpellID <= 0)
                    {
                        continue;
                    }
                    if (!ViSealedDB<PassiveSkillStruct>.HasData(PassiveSpellID))
                    {
                        continue;
                    }
                    Info._HeroPassiveSkills.Add(PassiveSpellID);
                }
            }
            #endregion
            //----------------------------
            kBattleEntity.SetInfo(Info);
            kBattleEntity.InitBattleProperty(kHeroAttrs[heroProp.ID]);
            // Registration happens before SetHP so that a death triggered by a stored HP of 0
            // finds the entity in the manager.
            GameEntityManager.Update((ulong)heroProp.ID, kBattleEntity);
            if (LocalPlayerControler.Instance.HeroLeftHPDict.ContainsKey(heroProp.ID))
            {
                int iHeroHp = LocalPlayerControler.Instance.HeroLeftHPDict[heroProp.ID];
                kBattleEntity.SetHP(iHeroHp);
            }
        }
    }

    /// <summary>
    /// 此方法只用于客户端动态修改战斗信息，战斗中请勿使用
    /// </summary>
    /// <param name="kEntity"></param>
    public void Reset(GameBattleEntity kEntity)
    {
        // BattleProperty is a reference type, so after this both entities hold the same property
        // object, and a later ModValue on either one changes both.
        _BattleProperty = kEntity._BattleProperty;
        _Info = kEntity._Info;

        // Clearing the cached controller makes Master look it up again the next time it is read.
        _kBindAvatarController = null;

        mExecControlBuffCount = 0;
        // Rebuilds the skill-slot table from the copied Info, so slot states follow the source
        // entity's hero property.
        InitSpell();
    }

    /// <summary>
    /// Clears the attribute set, then adds every attribute from the list. ResetHP must come after
    /// the attributes so HP equals the new max, InitSpell reads Info so SetInfo must have run
    /// already, and StartRestoreHP sets the regeneration countdown back to its 1 second default.
    /// </summary>
    public void InitBattleProperty(AttributeList kAttr)
    {
        if (_BattleProperty == null)
        {
            _BattleProperty = new BattleProperty();
        }

        _BattleProperty.Reset();
        foreach (var kvp in kAttr.Info)
        {
            _BattleProperty.ModValue(kvp.Key, (int)kvp.Value);
        }
        ResetHP();
        InitSpell();
        StartRestoreHP();

        mExecControlBuffCount = 0;
    }
    /// <summary>
    /// 怪物正常属性设定
    /// </summary>
    /// <param name="nMonsterLevel">怪物等级</param>
    /// <param name="bIsSummon">是不是召唤物</param>
    /// <param name="kSummonAttribute">召唤物属性</param>
    public void InitLocalNPCBattleProperty(int nMonsterLevel = 0, bool bIsSummon = false, SummonSpecialAttribute kSummonAttribute = null)
    {
        if (_BattleProperty == null)
        {
            _BattleProperty = new BattleProperty();
        }

        _BattleProperty.Reset();
        if (null != kSummonAttribute)
        {
            // MaxHP is clamped to at least 1 so a summon never starts at 0 HP, since ResetHP goes
            // through SetHP, which kills an entity whose HP is 0 or less.
            kSummonAttribute.MaxHP = Mathf.Clamp(kSummonAttribute.MaxHP, 1, int.MaxValue);
        }
        // 怪物数据
        MonsterBasic kMonsterBasic = ViSealedDB<MonsterBasic>.GetData(_Info._TemplateID);
        if (null == kMonsterBasic)
        {
            // bIs summon : 召唤物属性
            int nMaxHP = bIsSummon ? kSummonAttribute.MaxHP : 1000;
            int nPhyAttack = bIsSummon ? kSummonAttribute.PhyAttack : 1 * 100;
            int nMagAttack = bIsSummon ? kSummonAttribute.MagAttack : 1;
            int nPhyDefence = bIsSummon ? kSummonAttribute.PhyDefence : 0;
            int nMagDefence = bIsSummon ? kSummonAttribute.MagDefence : 0;
            int nPhyDefenceDec = bIsSummon ? kSummonAttribute.PhyDefenceDec : 0;
            int nMagDefenceDec = bIsSummon ? kSummonAttribute.MagDefenceDec : 0;
            int nHit = bIsSummon ? kSummonAttribute.Hit : 0;
            int nDodge = bIsSummon ? kSummonAttribute.Dodge : 0;
            int nCritVal = bIsSummon ? kSummonAttribute.CritVal : 0;
            int nCritDefence = bIsSummon ? kSummonAttribute.CritDefence : 0;
            // HP					
            _BattleProperty.ModValue(PropertyIndex.MaxHP, nMaxHP);
            _BattleProperty.ModValue(PropertyIndex.PhyAttack, nPhyAttack);
            _BattleProperty.ModValue(PropertyIndex.MagAttack, nMagAttack);
            _BattleProperty.ModValue(PropertyIndex.PhyDefence, nPhyDefence);
            _BattleProperty.ModValue(PropertyIndex.MagDefence, nMagDefence);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDec, nPhyDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDec, nMagDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.Hit, nHit);
            _BattleProperty.ModValue(PropertyIndex.Dodge, nDodge);
            _BattleProperty.ModValue(PropertyIndex.CritVal, nCritVal);
            _BattleProperty.ModValue(PropertyIndex.CritDefence, nCritDefence);
            // 记录下错误
            HayUtil.Debug.LogError("[MonsterBasic Config Data Error][MonsterID: " + _Info._TemplateID + "][MonsterLevel: " + nMonsterLevel + "]");
            // Returning here skips ResetHP, InitSpell and the controller update at the end of the
            // method, so HP is not set on this path.
            return;
        }
        if (0 == nMonsterLevel || (true == bIsSummon) || (true == IsBuffMonster))//是怪物或者召唤物或者buff怪物
        {
            // 怪物默认数值
            // HP, Hurt, Defence, Specialty	
            _BattleProperty.ModValue(PropertyIndex.MaxHP, bIsSummon ? kSummonAttribute.MaxHP : kMonsterBasic.MaxHP);
            _BattleProperty.ModValue(PropertyIndex.PhyAttack, bIsSummon ? kSummonAttribute.PhyAttack : kMonsterBasic.PhyAttack);
            _BattleProperty.ModValue(PropertyIndex.MagAttack, bIsSummon ? kSummonAttribute.MagAttack : kMonsterBasic.MagAttack);
            _BattleProperty.ModValue(PropertyIndex.PhyDefence, bIsSummon ? kSummonAttribute.PhyDefence : kMonsterBasic.PhyDefence);
            _BattleProperty.ModValue(PropertyIndex.MagDefence, bIsSummon ? kSummonAttribute.MagDefence : kMonsterBasic.MagDefence);
            _BattleProperty.ModValue(PropertyIndex.HitRate, kMonsterBasic.HitRate);
            _BattleProperty.ModValue(PropertyIndex.DodgeRate, kMonsterBasic.DodgeRate);
            _BattleProperty.ModValue(PropertyIndex.CritRate, kMonsterBasic.CritRate);
            _BattleProperty.ModValue(PropertyIndex.CritDefenceRate, kMonsterBasic.CritDefenceRate);
            _BattleProperty.ModValue(PropertyIndex.BloodRate, kMonsterBasic.BloodRate);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDec, bIsSummon ? kSummonAttribute.PhyDefenceDec : kMonsterBasic.PhyDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDecScale, kMonsterBasic.PhyDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDec, bIsSummon ? kSummonAttribute.MagDefenceDec : kMonsterBasic.MagDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDecScale, kMonsterBasic.MagDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.DebuffTimeDecRate, kMonsterBasic.DebuffTimeDecRate);
            _BattleProperty.ModValue(PropertyIndex.Break, kMonsterBasic.Break);
            _BattleProperty.ModValue(PropertyIndex.BreakDefence, kMonsterBasic.BreakDefence);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeed, kMonsterBasic.MoveSpeed);
            _BattleProperty.ModValue(PropertyIndex.AttackSpeed, kMonsterBasic.AttackSpeed);
            _BattleProperty.ModValue(PropertyIndex.MaxHPScale, kMonsterBasic.MaxHPScale);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kMonsterBasic.PhyDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceScale, kMonsterBasic.MagDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.Hit, bIsSummon ? kSummonAttribute.Hit : kMonsterBasic.Hit);
            _BattleProperty.ModValue(PropertyIndex.Dodge, bIsSummon ? kSummonAttribute.Dodge : kMonsterBasic.Dodge);
            _BattleProperty.ModValue(PropertyIndex.CritVal, bIsSummon ? kSummonAttribute.CritVal : kMonsterBasic.CritVal);
            _BattleProperty.ModValue(PropertyIndex.CritDefence, bIsSummon ? kSummonAttribute.CritDefence : kMonsterBasic.CritDefence);
            _BattleProperty.ModValue(PropertyIndex.CommAttackAdd, kMonsterBasic.CommAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.SkillAdd, kMonsterBasic.SkillAdd);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackAdd, kMonsterBasic.PhyAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackAdd, kMonsterBasic.MagAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.CritHurtAdd, kMonsterBasic.CritHurtAdd);
            _BattleProperty.ModValue(PropertyIndex.RealHurt, kMonsterBasic.RealHurt);
            _BattleProperty.ModValue(PropertyIndex.HurtAdd, kMonsterBasic.HurtAdd);
            _BattleProperty.ModValue(PropertyIndex.CureAdd, kMonsterBasic.CureAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackDec, kMonsterBasic.MagAttackDec);
            _BattleProperty.ModValue(PropertyIndex.CommAttackDec, kMonsterBasic.CommAttackDec);
            _BattleProperty.ModValue(PropertyIndex.SkillDec, kMonsterBasic.SkillDec);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackDec, kMonsterBasic.PhyAttackDec);
            _BattleProperty.ModValue(PropertyIndex.CritHurtDec, kMonsterBasic.CritHurtDec);
            _BattleProperty.ModValue(PropertyIndex.RealHurtDec, kMonsterBasic.RealHurtDec);
            _BattleProperty.ModValue(PropertyIndex.HurtDec, kMonsterBasic.HurtDec);
            _BattleProperty.ModValue(PropertyIndex.EarthScale, kMonsterBasic.EarthScale);
            _BattleProperty.ModValue(PropertyIndex.WindScale, kMonsterBasic.WindScale);
            _BattleProperty.ModValue(PropertyIndex.WaterScale, kMonsterBasic.WaterScale);
            _BattleProperty.ModValue(PropertyIndex.FireScale, kMonsterBasic.FireScale);
            _BattleProperty.ModValue(PropertyIndex.EarthDefenceScale, kMonsterBasic.EarthDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WindDefenceScale, kMonsterBasic.WindDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WaterDefenceScale, kMonsterBasic.WaterDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.FireDefenceScale, kMonsterBasic.FireDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kMonsterBasic.MoveSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kMonsterBasic.AttackSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.AttackDistance, kMonsterBasic.AttackDistance);
            _BattleProperty.ModValue(PropertyIndex.HPResume, kMonsterBasic.HPResume);
            _BattleProperty.ModValue(PropertyIndex.CDDec, kMonsterBasic.CDDec);
            _BattleProperty.ModValue(PropertyIndex.ReturnHurtRate, kMonsterBasic.ReturnHurtRate);

            #region 怪物自动调整等级
            if ((false == bIsSummon)
                && (false == IsBuffMonster)
                && (false == IsBattleBeast)
                )
            {
                // For these battle types, ordinary monsters take the local player's level in place
                // of their own.
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 207
                    || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 206
                    || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 210)
                {
                    _Info._Level = Player.LocalPlayer.Property.Level.Value;
                }
            }
            // 精英战斗
            if (MissionDataManager.Instance.IsNowBattleTelvarelYing())
            {
                if (IsBattleBeast == false
                    && bIsSummon == false
                    && IsBuffMonster == false
                    )
                {
                    SpaceData skPlayLevelData =
                      ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(cGameChiefDispatcher.MapID);
                    if (null != skPlayLevelData)
                    {
                        // The values are widened to long so the stat times percentage product
                        // cannot overflow int before dividing by 100: for example MaxHP 30000 with
                        // EliteHp 150 gives 45000 passed to ModValue on top of the base value
                        // added above.
                        _BattleProperty.ModValue(PropertyIndex.MaxHP, (int)(((long)kMonsterBasic.MaxHP * (long)skPlayLevelData.EliteHp) / (long)100));
                        _BattleProperty.ModValue(PropertyIndex.PhyAttack, (int)(((long)kMonsterBasic.PhyAttack * (long)skPlayLevelData.ElitePhyAttack) / (long)100));
                        _BattleProperty.ModValue(PropertyIndex.MagAttack, (int)(((long)kMonsterBasic.MagAttack * (long)skPlayLevelData.EliteMagAttack) / (long)100));
                        _BattleProperty.ModValue(PropertyIndex.PhyDefence, (int)(((long)kMonsterBasic.PhyDefence * (long)skPlayLevelData.ElitePhyDefence) / (long)100));
                        _BattleProperty.ModValue(PropertyIndex.MagDefence, (int)(((long)kMonsterBasic.MagDefence * (long)skPlayLevelData.EliteMagDefence) / (long)100));
                    }
                }
            }
            #endregion

            #region 爬塔特殊处理
            if (!bIsSummon)//召唤物的属性根据kSummonAttribute生成
            {
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 210 &&
                    (!IsBuffMonster) &&
                  (!IsBattleBeast)
                  )
                {
                    TowerSpaceInfo kTowerSpaceInfo = LocalPlayerControler.Instance.TowerSpaceInfo;
                    // A default TowerSpaceInfo means no tower data has been received; returning
                    // here skips the level correction, ResetHP, InitSpell and the controller
                    // update.
                    if (kTowerSpaceInfo.Equals(default(TowerSpaceInfo)))
                    {
                        return;
                    }
                    TowerLevelData towerLevel = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[(int)kTowerSpaceInfo.Floor];
                    // Index into the per-floor monster buff table, counted from the sweep start:
                    // Floor 12 with SweepFloor 10 gives 3.
                    int floor = kTowerSpaceInfo.Floor - LocalPlayerControler.Instance.SweepFloor + 1;
                    MonsterBuff monsterBuffData = UIDataMgr.Ins.UILadderDataMgr.MonsterBuffDatas[floor];
                    if (null != towerLevel && null != monsterBuffData)
                    {
                        // The three float factors are multiplied together and truncated to int;
                        // for example MaxHP 1000 with factors 1.5 and 1.2 gives 1800.
                        _BattleProperty.ModValue(PropertyIndex.MaxHP, (int)(kMonsterBasic.MaxHP * towerLevel.MaxHPBuff * monsterBuffData.UpMaxHPBuff));
                        _BattleProperty.ModValue(PropertyIndex.PhyAttack, (int)(kMonsterBasic.PhyAttack * towerLevel.PhyAttackBuff * monsterBuffData.UpPhyAttackBuff));
                        _BattleProperty.ModValue(PropertyIndex.MagAttack, (int)(kMonsterBasic.MagAttack * towerLevel.MagAttackbuff * monsterBuffData.UpMagAttackbuff));
                        _BattleProperty.ModValue(PropertyIndex.PhyDefence, (int)(kMonsterBasic.PhyDefence * towerLevel.PhyDefencebuff * monsterBuffData.UpPhyDefencebuff));
                        _BattleProperty.ModValue(PropertyIndex.MagDefence, (int)(kMonsterBasic.MagDefence * towerLevel.MagDefencebuff * monsterBuffData.UpMagDefencebuff));
                    }
                }
            }

            #endregion

            #region 关卡属性修正
            // Only IDs below int.MaxValue qualify, so the (int) cast passed to
            // GetTriggerGroupFullID keeps the full value.
            if (_Info._ID < 2147483647ul &&
           LevelAttributeOperationModule.VerifySpaceHasPlayLevelAttributeOperation((int)GameWorld.Instance.SpaceID) &&
           !IsBattleBeast && !bIsSummon && !IsBuffMonster)
            {
                int nTriggerGroupFullID = LevelMainLogicModule.GetTriggerGroupFullID((int)_Info._ID);
                PlayLevelAttributeOperation kOP = LevelAttributeOperationModule.QueryPlayLevelAttributeOperation(
                    (int)GameWorld.Instance.SpaceID, nTriggerGroupFullID, Player.LocalPlayer.Property.Level.Value);
                if (null != kOP)
                {
                    // Each stat receives base times (scale − 100) / 100: MaxHPScale 120 on MaxHP
                    // 1000 adds 200, a scale of 100 adds nothing, and a scale under 100 adds a
                    // negative amount.
                    _BattleProperty.ModValue(PropertyIndex.MaxHP, (int)(kMonsterBasic.MaxHP * ((kOP.MaxHPScale - (float)100) / (float)100)));
                    _BattleProperty.ModValue(PropertyIndex.PhyAttack, (int)(kMonsterBasic.PhyAttack * ((kOP.PhyAttackScale - (float)100) / (float)100)));
                    _BattleProperty.ModValue(PropertyIndex.MagAttack, (int)(kMonsterBasic.MagAttack * ((kOP.MagAttackScale - (float)100) / (float)100)));
                    _BattleProperty.ModValue(PropertyIndex.PhyDefence, (int)(kMonsterBasic.PhyDefence * ((kOP.PhyDefenceScale - (float)100) / (float)100)));
                    _BattleProperty.ModValue(PropertyIndex.MagDefence, (int)(kMonsterBasic.MagDefence * ((kOP.MagDefenceScale - (float)100) / (float)100)));
                    // ScoreScale is a percentage applied to the current score: 150 turns a score
                    // of 40 into 60.
                    _Info._KillScore = (int)(_Info._KillScore * (kOP.ScoreScale / (float)100));
                    _Info._Level = Player.LocalPlayer.Property.Level.Value;
                }
            }
            #endregion
        }
        else//按等级动态计算
        {
            // 成长数据
            TrendsbaseData kTrendsData = ViSealedXMLHashDB<TrendsbaseData, TrendsbaseDataCollect>.Data(kMonsterBasic.TrendsType);

            // 怪物默认数值 // HP, Hurt, Defence, Specialty
            /* HP */
            int nMaxHP = CalculateMonDynamicValue(kTrendsData.MaxHP, kTrendsData.MaxHPGrowth, nMonsterLevel);
            // MaxHP is forced to at least 1 for the same reason as summons: ResetHP would
            // otherwise kill the entity at once.
            nMaxHP = Mathf.Clamp(nMaxHP, 1, int.MaxValue);
            _BattleProperty.ModValue(PropertyIndex.MaxHP, nMaxHP);
            /* PhyAttack */
            int nPhyAttack = CalculateMonDynamicValue(kTrendsData.PhyAttack, kTrendsData.PhyAttackGrowth, nMonsterLevel);
            _BattleProperty.ModValue(PropertyIndex.PhyAttack, nPhyAttack);
            /* MagAttackGrowth */
            int nMagAttack = CalculateMonDynamicValue(kTrendsData.MagAttack, kTrendsData.MagAttackGrowth, nMonsterLevel);
            _BattleProperty.ModValue(PropertyIndex.MagAttack, nMagAttack);
            /*PhyDefence*/
            int nPhyDefence = CalculateMonDynamicValue(kTrendsData.PhyDefence, kTrendsData.PhyDefenceGrowth, nMonsterLevel);
            _BattleProperty.ModValue(PropertyIndex.PhyDefence, nPhyDefence);
            /* MagDefence */
            int nMagDefence = CalculateMonDynamicValue(kTrendsData.MagDefence, kTrendsData.MagDefenceGrowth, nMonsterLevel);
            _BattleProperty.ModValue(PropertyIndex.MagDefence, nMagDefence);
            /* HitRate	*/
            _BattleProperty.ModValue(PropertyIndex.HitRate, kTrendsData.HitRate);
            /* DodgeRate */
            _BattleProperty.ModValue(PropertyIndex.DodgeRate, kTrendsData.DodgeRate);
            /* CritRate */
            _BattleProperty.ModValue(PropertyIndex.CritRate, kTrendsData.CritRate);
            /* CritDefenceRate */
            _BattleProperty.ModValue(PropertyIndex.CritDefenceRate, kTrendsData.CritDefenceRate);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDecScale, kTrendsData.PhyDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDecScale, kTrendsData.MagDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.RealHurt, kTrendsData.RealHurt);
            _BattleProperty.ModValue(PropertyIndex.RealHurtDec, kTrendsData.RealHurtDec);
            _BattleProperty.ModValue(PropertyIndex.CritHurtAdd, kTrendsData.CritHurtAdd);
            _BattleProperty.ModValue(PropertyIndex.CritHurtDec, kTrendsData.CritHurtDec);
            _BattleProperty.ModValue(PropertyIndex.BloodRate, kTrendsData.BloodRate);
            _BattleProperty.ModValue(PropertyIndex.ReturnHurtRate, kTrendsData.ReturnHurtRate);
            _BattleProperty.ModValue(PropertyIndex.DebuffTimeDecRate, kTrendsData.DebuffTimeDecRate);
            _BattleProperty.ModValue(PropertyIndex.CureAdd, kTrendsData.CureAdd);
            _BattleProperty.ModValue(PropertyIndex.CuredAdd, kTrendsData.CuredAdd);
            _BattleProperty.ModValue(PropertyIndex.BreakDefence, kTrendsData.BreakDefence);
            _BattleProperty.ModValue(PropertyIndex.Break, kTrendsData.Break);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDec, kTrendsData.PhyDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDec, kTrendsData.MagDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MaxHPScale, kTrendsData.MaxHPScale);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kTrendsData.PhyDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceScale, kTrendsData.MagDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.Hit, kTrendsData.Hit);
            _BattleProperty.ModValue(PropertyIndex.Dodge, kTrendsData.Dodge);
            _BattleProperty.ModValue(PropertyIndex.CritVal, kTrendsData.CritVal);
            _BattleProperty.ModValue(PropertyIndex.CritDefence, kTrendsData.CritDefence);
            _BattleProperty.ModValue(PropertyIndex.CommAttackAdd, kTrendsData.CommAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.SkillAdd, kTrendsData.SkillAdd);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackAdd, kTrendsData.PhyAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackAdd, kTrendsData.MagAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.HurtAdd, kTrendsData.HurtAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackDec, kTrendsData.MagAttackDec);
            _BattleProperty.ModValue(PropertyIndex.CommAttackDec, kTrendsData.CommAttackDec);
            _BattleProperty.ModValue(PropertyIndex.SkillDec, kTrendsData.SkillDec);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackDec, kTrendsData.PhyAttackDec);
            _BattleProperty.ModValue(PropertyIndex.HurtDec, kTrendsData.HurtDec);
            _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kTrendsData.AttackSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.HPResume, kTrendsData.HPResume);
            _BattleProperty.ModValue(PropertyIndex.CDDec, kTrendsData.CDDec);
            // On the level-driven path only the core stats and rates come from the growth data;
            // speeds, attack distance and element scales still come from MonsterBasic.
            _BattleProperty.ModValue(PropertyIndex.AttackSpeed, kMonsterBasic.AttackSpeed);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeed, kMonsterBasic.MoveSpeed);
            _BattleProperty.ModValue(PropertyIndex.AttackDistance, kMonsterBasic.AttackDistance);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kMonsterBasic.MoveSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.EarthScale, kMonsterBasic.EarthScale);
            _BattleProperty.ModValue(PropertyIndex.WindScale, kMonsterBasic.WindScale);
            _BattleProperty.ModValue(PropertyIndex.WaterScale, kMonsterBasic.WaterScale);
            _BattleProperty.ModValue(PropertyIndex.FireScale, kMonsterBasic.FireScale);
            _BattleProperty.ModValue(PropertyIndex.EarthDefenceScale, kMonsterBasic.EarthDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WindDefenceScale, kMonsterBasic.WindDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WaterDefenceScale, kMonsterBasic.WaterDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.FireDefenceScale, kMonsterBasic.FireDefenceScale);
        }

        // HP is refilled to the new max first; a carried-over value stored under this entity's ID
        // then replaces it, and a stored 0 kills the entity through SetHP.
        ResetHP();
        if (LocalPlayerControler.Instance.HeroLeftHPDict.ContainsKey((long)ID))
        {
            int iHeroHp = LocalPlayerControler.Instance.HeroLeftHPDict[(long)ID];
            SetHP(iHeroHp);
        }
        mExecControlBuffCount = 0;
        InitSpell();
        //---------------------------------
        iCharacterControllerBaseInterface rController = GameWorld.Instance.GetCharacter(_Info._ID);
        if (rController != null)
        {
            rController.SetMaxHP(GetHPMax());
            rController.SetHP(HP);
        }
        //---------------------------------
    }
    /// <summary>
    /// 本地服务器策划自定义英雄光环
    /// </summary>
    public void InitLocalHeroBattleGuardianEntityProperty()
    {
        if (_BattleProperty == null)
        {
            _BattleProperty = new BattleProperty();
        }

        _BattleProperty.Reset();

        // 怪物数据
        MonsterBasic kMonsterBasic = ViSealedDB<MonsterBasic>.GetData(_Info._TemplateID);
        if (null == kMonsterBasic)
        {
            int nMaxHP = 1000;
            int nPhyAttack = 1 * 100;
            int nMagAttack = 1;
            int nPhyDefence = 0;
            int nMagDefence = 0;
            int nPhyDefenceDec = 0;
            int nMagDefenceDec = 0;
            int nHit = 0;
            int nDodge = 0;
            int nCritVal = 0;
            int nCritDefence = 0;
            // HP					
            _BattleProperty.ModValue(PropertyIndex.MaxHP, nMaxHP);
            _BattleProperty.ModValue(PropertyIndex.PhyAttack, nPhyAttack);
            _BattleProperty.ModValue(PropertyIndex.MagAttack, nMagAttack);
            _BattleProperty.ModValue(PropertyIndex.PhyDefence, nPhyDefence);
            _BattleProperty.ModValue(PropertyIndex.MagDefence, nMagDefence);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDec, nPhyDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDec, nMagDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.Hit, nHit);
            _BattleProperty.ModValue(PropertyIndex.Dodge, nDodge);
            _BattleProperty.ModValue(PropertyIndex.CritVal, nCritVal);
            _BattleProperty.ModValue(PropertyIndex.CritDefence, nCritDefence);
            // 记录下错误
            HayUtil.Debug.LogError("[MonsterBasic Config Data Error][MonsterID: " + _Info._TemplateID + "]");
            // As in the NPC fallback, returning here skips ResetHP and InitSpell.
            return;
        }
        //也是NPC之类的.
        {
            // 怪物默认数值 
            // HP, Hurt, Defence, Specialty
            _BattleProperty.ModValue(PropertyIndex.MaxHP, kMonsterBasic.MaxHP);
            _BattleProperty.ModValue(PropertyIndex.PhyAttack, kMonsterBasic.PhyAttack);
            _BattleProperty.ModValue(PropertyIndex.MagAttack, kMonsterBasic.MagAttack);
            _BattleProperty.ModValue(PropertyIndex.PhyDefence, kMonsterBasic.PhyDefence);
            _BattleProperty.ModValue(PropertyIndex.MagDefence, kMonsterBasic.MagDefence);
            _BattleProperty.ModValue(PropertyIndex.HitRate, kMonsterBasic.HitRate);
            _BattleProperty.ModValue(PropertyIndex.DodgeRate, kMonsterBasic.DodgeRate);
            _BattleProperty.ModValue(PropertyIndex.CritRate, kMonsterBasic.CritRate);
            _BattleProperty.ModValue(PropertyIndex.CritDefenceRate, kMonsterBasic.CritDefenceRate);
            _BattleProperty.ModValue(PropertyIndex.BloodRate, kMonsterBasic.BloodRate);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDec, kMonsterBasic.PhyDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceDecScale, kMonsterBasic.PhyDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDec, kMonsterBasic.MagDefenceDec);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceDecScale, kMonsterBasic.MagDefenceDecScale);
            _BattleProperty.ModValue(PropertyIndex.DebuffTimeDecRate, kMonsterBasic.DebuffTimeDecRate);
            _BattleProperty.ModValue(PropertyIndex.Break, kMonsterBasic.Break);
            _BattleProperty.ModValue(PropertyIndex.BreakDefence, kMonsterBasic.BreakDefence);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeed, kMonsterBasic.MoveSpeed);
            _BattleProperty.ModValue(PropertyIndex.AttackSpeed, kMonsterBasic.AttackSpeed);
            _BattleProperty.ModValue(PropertyIndex.MaxHPScale, kMonsterBasic.MaxHPScale);
            _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kMonsterBasic.PhyDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.MagDefenceScale, kMonsterBasic.MagDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.Hit, kMonsterBasic.Hit);
            _BattleProperty.ModValue(PropertyIndex.Dodge, kMonsterBasic.Dodge);
            _BattleProperty.ModValue(PropertyIndex.CritVal, kMonsterBasic.CritVal);
            _BattleProperty.ModValue(PropertyIndex.CritDefence, kMonsterBasic.CritDefence);
            _BattleProperty.ModValue(PropertyIndex.CommAttackAdd, kMonsterBasic.CommAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.SkillAdd, kMonsterBasic.SkillAdd);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackAdd, kMonsterBasic.PhyAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackAdd, kMonsterBasic.MagAttackAdd);
            _BattleProperty.ModValue(PropertyIndex.CritHurtAdd, kMonsterBasic.CritHurtAdd);
            _BattleProperty.ModValue(PropertyIndex.RealHurt, kMonsterBasic.RealHurt);
            _BattleProperty.ModValue(PropertyIndex.HurtAdd, kMonsterBasic.HurtAdd);
            _BattleProperty.ModValue(PropertyIndex.CureAdd, kMonsterBasic.CureAdd);
            _BattleProperty.ModValue(PropertyIndex.MagAttackDec, kMonsterBasic.MagAttackDec);
            _BattleProperty.ModValue(PropertyIndex.CommAttackDec, kMonsterBasic.CommAttackDec);
            _BattleProperty.ModValue(PropertyIndex.SkillDec, kMonsterBasic.SkillDec);
            _BattleProperty.ModValue(PropertyIndex.PhyAttackDec, kMonsterBasic.PhyAttackDec);
            _BattleProperty.ModValue(PropertyIndex.CritHurtDec, kMonsterBasic.CritHurtDec);
            _BattleProperty.ModValue(PropertyIndex.RealHurtDec, kMonsterBasic.RealHurtDec);
            _BattleProperty.ModValue(PropertyIndex.HurtDec, kMonsterBasic.HurtDec);
            _BattleProperty.ModValue(PropertyIndex.EarthScale, kMonsterBasic.EarthScale);
            _BattleProperty.ModValue(PropertyIndex.WindScale, kMonsterBasic.WindScale);
            _BattleProperty.ModValue(PropertyIndex.WaterScale, kMonsterBasic.WaterScale);
            _BattleProperty.ModValue(PropertyIndex.FireScale, kMonsterBasic.FireScale);
            _BattleProperty.ModValue(PropertyIndex.EarthDefenceScale, kMonsterBasic.EarthDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WindDefenceScale, kMonsterBasic.WindDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.WaterDefenceScale, kMonsterBasic.WaterDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.FireDefenceScale, kMonsterBasic.FireDefenceScale);
            _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kMonsterBasic.MoveSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kMonsterBasic.AttackSpeedScale);
            _BattleProperty.ModValue(PropertyIndex.AttackDistance, kMonsterBasic.AttackDistance);
            _BattleProperty.ModValue(PropertyIndex.HPResume, kMonsterBasic.HPResume);
            _BattleProperty.ModValue(PropertyIndex.CDDec, kMonsterBasic.CDDec);
            _BattleProperty.ModValue(PropertyIndex.ReturnHurtRate, kMonsterBasic.ReturnHurtRate);

            // 英雄光环属性
            if (_Info._HeroPassiveSkills != null)
            {
                // _GuardianPassiveSkillAppendValues is read with the same index as
                // _HeroPassiveSkills, so it must be at least as long.
                for (int i = 0; i < _Info._HeroPassiveSkills.Count; ++i)
                {
                    int passiveId = _Info._HeroPassiveSkills[i];
                    int appendValue = _Info._GuardianPassiveSkillAppendValues[i];
                    PassiveSkillStruct passive = ViSealedDB<PassiveSkillStruct>.GetData(passiveId);
                    if (null != passive)
                    {
                        string dmgStr = passive.DmgStr;
                        // DmgStr names the attribute the passive raises; an empty string or "0"
                        // means it raises nothing, and a name that AttributeList.GetType does not
                        // know maps to PROPERTY_INDEX_NULL and is skipped.
                        if (!string.IsNullOrEmpty(dmgStr) && dmgStr != "0")
                        {
                            PropertyIndex index = AttributeList.GetType(dmgStr);
                            if (index != PropertyIndex.PROPERTY_INDEX_NULL)
                            {
                                _BattleProperty.ModValue(index, appendValue);
                            }
                        }
                    }
                }
            }
        }
        ResetHP();
        mExecControlBuffCount = 0;
        InitSpell();
    }

    /// <summary>
    /// Sums four terms and floors the result, clamped at 0. Term one is (base + growth / 100 ×
    /// (level − 1)) × star promotion / 100; term two scales base by two table-a entries, each /
    /// 10000; term three scales base by two table-b entries and the fate-star promotion; term four
    /// repeats term one at the beast level and only applies when BeastLv is above 0. Example for
    /// term one: base 1000, growth 200, level 11, promotion 100 gives (1000 + 2 × 10) × 1 = 1020.
    /// </summary>
    private int CalculateMonDynamicValue(int baseValue, int groupValue, int monLvl)
    {
        //怪物动态数值
        TrendsparameterData kTrendsparameterData = ViSealedXMLHashDB<TrendsparameterData, TrendsparameterDataCollect>.Data(monLvl);
        // The first term grows linearly with level: growth is in hundredths per level above 1.
        float trends_1 = (float)(baseValue + (float)groupValue / 100f * (float)(monLvl - 1)) * (float)ViSealedDB<StarUpStruct>.Data(kTrendsparameterData.Star).HeroStarUpPromotion / 100f;//星级提升倍数
        float trends_2 = (float)ConstValue.MonsterDynamicValue_Trends_a.Value[kTrendsparameterData.Rank] / (float)10000 * (float)baseValue * (float)ConstValue.MonsterDynamicValue_Trends_a.Value[0] / (float)10000;
        float trends_3 = (float)ConstValue.MonsterDynamicValue_Trends_b.Value[kTrendsparameterData.FateLv] / (float)10000 * (float)baseValue * (float)ConstValue.MonsterDynamicValue_Trends_b.Value[0] / (float)10000 * (float)ViSealedDB<StarUpStruct>.Data(kTrendsparameterData.FateStar).HeroStarUpPromotion / (float)100;//星级提升
        float trends_4 = 0;
        if (kTrendsparameterData.BeastLv > 0)
        {
            trends_4 = (float)((float)baseValue + (float)groupValue / (float)100 * (float)(kTrendsparameterData.BeastLv - 1)) * (float)ViSealedDB<StarUpStruct>.Data(kTrendsparameterData.BeastStar).HeroStarUpPromotion / 100f * (float)ConstValue.MonsterDynamicValue_Trends_c0.Value / 10000f;//星级提升
        }
        // The clamp keeps a negative table entry from giving a negative attribute, and FloorToInt
        // drops the fraction, so 1020.9 becomes 1020.
        int resValue = Mathf.FloorToInt(Mathf.Max(trends_1 + trends_2 + trends_3 + trends_4, 0f));//要保证怪物属性不为负数，否则属性有问题.
        return resValue;
    }
    /// <summary>
    /// 获取特定属性的值
    /// </summary>
    /// <param name="eIdx"></param>
    public int GetValue(PropertyIndex eIdx)
    {
        if (eIdx == PropertyIndex.MaxHPScale)
        {
            return _BattleProperty.GetValue(eIdx);
        }
        else if (eIdx == PropertyIndex.MaxHP)
        {
            return _BattleProperty.GetValue(eIdx);
        }
        else
        {
            return _BattleProperty.GetValue(eIdx);
        }
    }

    /// <summary>
    /// 更改特定属性的值，需要处理数值变化的特性时，处理这些属性,需要在这里调用事件函数
    /// </summary>
    /// <param name="eIdx"></param>
    /// <param name="iValue"></param>
    public void ModValue(PropertyIndex eIdx, int iValue)
    {
        if (eIdx == PropertyIndex.MaxHPScale)
        {
            UpdateHPMaxScale(iValue);
        }
        else if (eIdx == PropertyIndex.MaxHP)
        {
            OnSetHpMax(iValue);

        }
        else
        {
            _BattleProperty.ModValue(eIdx, iValue);
            switch (eIdx)
            {
                case PropertyIndex.MoveSpeed:
                case PropertyIndex.MoveSpeedScale:
                    OnSetMoveSpeed();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Passes straight to BattleProperty.TestSetValue, skipping the HP and speed side effects that
    /// ModValue adds.
    /// </summary>
    public void TestSetValue(PropertyIndex uiIdx, int iValue)
    {
        _BattleProperty.TestSetValue(uiIdx, iValue);
    }

    public int GetHP()
    {
        return (int)_HP;
    }

    public int GetOriginalHPMax()
    {
        return OriginalHPMax;
    }

    /// <summary>
    /// Reads BattleProperty.GetHPMax rather than the raw MaxHP entry; every HP bound in this class,
    /// such as SetHP's clamp, LostHP and HPPercent, uses it.
    /// </summary>
    public int GetHPMax()
    {
        return _BattleProperty.GetHPMax();
    }

    public int GetPhyAttack()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyAttack);
    }

    public int GetMagicAttack()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagAttack);
    }

    public int GetPhyDefence()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyDefence);
    }

    public int GetMagicDefence()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagDefence);
    }

    public int GetHitPower()
    {
        return _BattleProperty.GetValue(PropertyIndex.Hit);
    }

    public int GetHitRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.HitRate);
    }

    public int GetDodgePower()
    {
        return _BattleProperty.GetValue(PropertyIndex.Dodge);
    }

    /// <summary>
    /// The attribute is an int; it is only widened to float for callers.
    /// </summary>
    public float GetDodgeRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.DodgeRate);
    }

    public int GetCirticalDamage()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritHurtAdd);
    }

    public int GetCriticalDefense()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritDefence);
    }

    public int GetCriticalDefenseRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritDefenceRate);
    }

    public int GetCritVal()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritVal);
    }

    public int GetCritRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritRate);
    }

    public int GetPhyAttackAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyAttackAdd);
    }

    public int GetMagAttackAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagAttackAdd);
    }

    public float GetPhyDamageInScale()
    {
        return 0f;
    }

    public float GetMagicDamageInScale()
    {
        return 0f;
    }

    /// <summary>
    /// HurtAdd is stored in ten-thousandths: 2500 gives 0.25.
    /// </summary>
    public float GetTotalDamageOutScale()
    {
        return GetValue(PropertyIndex.HurtAdd) / 10000f;
    }

    public float GetTotalDamageInScale()
    {
        return 0f;
    }

    public int GetCuredAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.CuredAdd);
    }

    public int GetCureAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.CureAdd);
    }

    public int GetBloodRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.BloodRate);
    }

    public int GetReturnHurtRate()
    {
        return _BattleProperty.GetValue(PropertyIndex.ReturnHurtRate);
    }

    public int GetCommAttackAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.CommAttackAdd);
    }

    public int GetSkillAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.SkillAdd);
    }

    public int GetCritHurtAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritHurtAdd);
    }

    public int GetRealHurt()
    {
        return _BattleProperty.GetValue(PropertyIndex.RealHurt);
    }

    public int GetHurtAdd()
    {
        return _BattleProperty.GetValue(PropertyIndex.HurtAdd);
    }

    public int GetCommAttackDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.CommAttackDec);
    }

    public int GetSkillDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.SkillDec);
    }

    public int GetPhyAttackDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyAttackDec);
    }

    public int GetMagAttackDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagAttackDec);
    }

    public int GetCritHurtDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.CritHurtDec);
    }

    public int GetRealHurtDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.RealHurtDec);
    }

    public int GetHurtDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.HurtDec);
    }

    public int GetEarthScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.EarthScale);
    }

    public int GetWindScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.WindScale);
    }

    public int GetWaterScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.WaterScale);
    }

    public int GetFireScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.FireScale);
    }

    public int GetEarthDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.EarthDefenceScale);
    }

    public int GetWindDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.WindDefenceScale);
    }

    public int GetWaterDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.WaterDefenceScale);
    }

    public int GetFireDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.FireDefenceScale);
    }

    public int GetHPRestoreOn()
    {
        return _BattleProperty.GetValue(PropertyIndex.HPResume);
    }

    public int GetHPRestoreUnder()
    {
        return 0;
    }

    /// <summary>
    /// Returns BattleProperty's own CD-reduction value rather than a raw GetValue read.
    /// </summary>
    public float GetCDDec()
    {
        return _BattleProperty.GetCDDec();
    }

    /// <summary>
    /// While the charm mask is set the speed is multiplied by CharmBuff.CharmStateSpeedFactor;
    /// OnSetMoveSpeed pushes this combined value to the controller.
    /// </summary>
    public float GetSpeed()
    {
        return _BattleProperty.GetSpeed() * (HasCharmState() ? CharmBuff.CharmStateSpeedFactor : 1f);
    }

    public float GetAttackSpeed()
    {
        return _BattleProperty.GetAttackSpeed();
    }

    public float GetAttackSpeedScale()
    {
        return _BattleProperty.GetAttackSpeedScale();
    }

    /// <summary>
    /// Reads BattleProperty.GetBreak rather than GetValue(PropertyIndex.Break).
    /// </summary>
    public int GetBreak()
    {
        return _BattleProperty.GetBreak();
    }

    public int GetBreakDefence()
    {
        return _BattleProperty.GetValue(PropertyIndex.BreakDefence);
    }

    public int GetPhyDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyDefenceScale);
    }

    public int GetPhyDefenceDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyDefenceDec);
    }

    public float GetPhyDefenceDecScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.PhyDefenceDecScale);
    }

    public int GetMagDefenceScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagDefenceScale);
    }

    public int GetMagDefenceDec()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagDefenceDec);
    }

    public float GetMagDefenceDecScale()
    {
        return _BattleProperty.GetValue(PropertyIndex.MagDefenceDecScale);
    }

    public int GetDebuffTimeDecRate()
    {
        return _BattleProperty.GetDebuffTimeDecRate();
    }

    /// <summary>
    /// 对目标元素类型的加成
    /// </summary>
    public float GetElementScale(ElementTypeEnum eTargetType)
    {
        switch (eTargetType)
        {
            case ElementTypeEnum.ELEMENT_TYPE_NULL:
                return 0f;
            case ElementTypeEnum.ELEMENT_TYPE_EARTH:
                return GetEarthScale();
            case ElementTypeEnum.ELEMENT_TYPE_WIND:
                return GetWindScale();
            case ElementTypeEnum.ELEMENT_TYPE_WATER:
                return GetWaterScale();
            case ElementTypeEnum.ELEMENT_TYPE_FIRE:
                return GetFireScale();
            default:
                return 0f;
        }
    }

    /// <summary>
    /// 自身元素类型的防御加成
    /// </summary>
    public float GetElementDefenceScale()
    {
        switch (ElementType)
        {
            case ElementTypeEnum.ELEMENT_TYPE_NULL:
                return 0f;
            case ElementTypeEnum.ELEMENT_TYPE_EARTH:
                return GetEarthDefenceScale();
            case ElementTypeEnum.ELEMENT_TYPE_WIND:
                return GetWindDefenceScale();
            case ElementTypeEnum.ELEMENT_TYPE_WATER:
                return GetWaterDefenceScale();
            case ElementTypeEnum.ELEMENT_TYPE_FIRE:
                return GetFireDefenceScale();
            default:
                return 0f;
        }
    }

    public float GetSpellEffectAdj(SpellStruct3 kInfo)
    {
        return 0f;
    }

    /// <summary>
    /// 恢复满血并记录初始最大HP
    /// </summary>
    public void ResetHP()
    {
        SetHP(GetHPMax());
        _MockID = 0;
        _ConditionMockID = 0;
        _OriginalHPMax = GetHPMax();
    }

    /// <summary>
    /// Keeps lost HP constant when the max grows and only clamps when it shrinks. Example: max 1000
    /// and HP 700 (300 lost); a scale change that raises the max to 1200 gives HP 900, and the +200
    /// is shown as healing if the entity is alive. Lowering the max to 600 instead clamps HP to 600
    /// with no display, since the change is negative.
    /// </summary>
    private void UpdateHPMaxScale(int value)
    {
        int iOldPropertyHPLost = LostHP;
        int iOldHP = HP;
        int iOldPropertyHPMax = GetHPMax();

        _BattleProperty.ModValue(PropertyIndex.MaxHPScale, value);

        //新的属性
        int iNewPropertyHPMax = GetHPMax();
        if (iOldPropertyHPMax <= iNewPropertyHPMax)
        {
            SetHP(iNewPropertyHPMax - iOldPropertyHPLost);
        }
        else if (iOldPropertyHPMax > iNewPropertyHPMax)
        {
            // SetHP(HP) re-clamps the current HP against the reduced max.
            SetHP(HP);
        }

        int iHpRet = HP - iOldHP;

        if (iHpRet > 0)
        {
            if (!IsDead)
            {
                DamageDisplayHelper.DamageDisplay(ID, GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_CURE, iHpRet);
            }
        }

        // The controller gets both the new max and the new HP so its bar matches the entity.
        iCharacterControllerBaseInterface rController = GameWorld.Instance.GetCharacter(_Info._ID);
        if (rController != null)
        {
            rController.SetMaxHP(GetHPMax());
            rController.SetHP(HP);
        }
    }

    /// <summary>
    /// Same lost-HP rule as UpdateHPMaxScale, applied to a flat MaxHP change.
    /// </summary>
    public void OnSetHpMax(int value)
    {

        int iOldPropertyHPLost = LostHP;
        int iOldHP = HP;
        int iOldPropertyHPMax = GetHPMax();

        _BattleProperty.ModValue(PropertyIndex.MaxHP, value);

        //新的属性
        int iNewPropertyHPMax = GetHPMax();

        if (iOldPropertyHPMax <= iNewPropertyHPMax)
        {
            SetHP(iNewPropertyHPMax - iOldPropertyHPLost);
        }
        else if (iOldPropertyHPMax > iNewPropertyHPMax)
        {
            SetHP(HP);
        }

        int iHpRet = HP - iOldHP;

        if (iHpRet > 0)
        {
            if (!IsDead)
            {
                DamageDisplayHelper.DamageDisplay(ID, GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_CURE, iHpRet);
            }
        }

        iCharacterControllerBaseInterface rController = GameWorld.Instance.GetCharacter(_Info._ID);
        if (rController != null)
        {
            rController.SetMaxHP(GetHPMax());
            rController.SetHP(HP);
        }

    }

    /// <summary>
    /// Pushes the charm-adjusted speed from GetSpeed to the controller; with no controller bound
    /// the change is only stored in the attributes.
    /// </summary>
    public void OnSetMoveSpeed()
    {
        if (null != Master)
        {
            Master.HostSpeed = BattleEntitySpeed;
        }
    }

    #region 战斗属性

    public float BattleEntitySpeed
    {
        get
        {
            return (GetSpeed());
        }
    }

    #endregion

    /// <summary>
    /// In server-result mode (DisableConfirmationLocalDamageResult) locally computed changes are
    /// dropped, the direct-skill flag is read from the server's BattleFlag, and floating numbers
    /// are drawn from HPInfo before the delta is applied. In local mode a direct skill hit ends
    /// every fragile buff before HP changes. A delta of 0 returns after the display step, so a miss
    /// or immunity still shows its text.
    /// </summary>
    public void ModHP(int iDeltaHP, SyncHPInfo HPInfo, HitRet eHitType, bool _isLocalConfirm, bool _isSkillDirectDamaged)
    {
        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            if (_isLocalConfirm)
            {
                return;
            }
        }
        
        if(GameWorld.DisableConfirmationLocalDamageResult)
        {
            _isSkillDirectDamaged = SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.SkillDirectExportEvent);
        }

        /*
         * 用来显示  远程本地接收服务器
         */
        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            GameBattleEntity kGameBattleEntity = null;
            // ExporterID 0 means no source; kGameBattleEntity then stays null and every display
            // below that needs the source is skipped.
            if (HPInfo.ExporterID != 0)
            {
                if (HPInfo.ExporterID == ID)
                {
                    kGameBattleEntity = this;
                }
                else
                {
                    kGameBattleEntity = GameEntityManager.Get(HPInfo.ExporterID);
                }
            }

            if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.CURE) && HPInfo.DeltaHP != 0)
            {
                if (null != kGameBattleEntity && DamageDisplayHelper.VerifyUIEffectDisplay(
                    kGameBattleEntity.GetFaction(), kGameBattleEntity.EntityControlType,
                    GetFaction(), EntityControlType,
                    DamageUIEffectDisplayMode.ServerResult))
                {
                    DamageDisplayType damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_CURE;
                    // A critical flag takes precedence over absorb-blood when both are set, so a
                    // critical lifesteal heal shows as a critical cure.
                    if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.CIRTICAL))
                    {
                        damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL;
                    }
                    else if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.AbsorbBlood))
                    {
                        damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_ABSORBBLOOD;
                    }

                    DamageDisplayHelper.DamageDisplay(ID, GetFaction()
                    , damageDisplay, HPInfo.DeltaHP);
                }
                
            }

            if (HPInfo.AbsorbVal > 0)
            {

                if (null != kGameBattleEntity && DamageDisplayHelper.VerifyUIEffectDisplay(
                    kGameBattleEntity.GetFaction(), kGameBattleEntity.EntityControlType,
                    GetFaction(), EntityControlType,
                    DamageUIEffectDisplayMode.ServerResult))
                {
                    DamageDisplayHelper.DamageDisplay(ID, GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_ABSORB, HPInfo.AbsorbVal);
                }
            }

            if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.MissEvent))
            {
                if (null != kGameBattleEntity && DamageDisplayHelper.VerifyUIEffectDisplay(
                    kGameBattleEntity.GetFaction(), kGameBattleEntity.EntityControlType,
                    GetFaction(), EntityControlType,
                    DamageUIEffectDisplayMode.ServerResult))
                {
                    DamageDisplayHelper.DamageDisplay(ID, GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_MISS, 0);
                }
            }

            if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.ImmuneEvent))
            {
                if (null != kGameBattleEntity && DamageDisplayHelper.VerifyUIEffectDisplay(
                    kGameBattleEntity.GetFaction(), kGameBattleEntity.EntityControlType,
                    GetFaction(), EntityControlType,
                    DamageUIEffectDisplayMode.ServerResult))
                {
                    DamageDisplayHelper.DamageDisplay(ID, GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY, 0);
                }
            }

            // Damage needs a DAMAGED flag and a non-zero DeltaHP; a critical flag switches it to
            // the critical style.
            if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.DAMAGED) && HPInfo.DeltaHP != 0)
            {
                DamageDisplayType damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
                if (SkillExportDataSerializeModule.HasMask(HPInfo.BattleFlag, SkillExportDataSerializeModule.ExportFlag.CIRTICAL))
                {
                    damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL;
                }

                if (null != kGameBattleEntity && DamageDisplayHelper.VerifyUIEffectDisplay(
                    kGameBattleEntity.GetFaction(), kGameBattleEntity.EntityControlType,
                    GetFaction(), EntityControlType,
                    DamageUIEffectDisplayMode.ServerResult))
                {
                    DamageDisplayHelper.DamageDisplay(ID, GetFaction(), damageDisplay, HPInfo.DeltaHP);
                }
            }

        }

        if (0 == iDeltaHP)
        {
            return;
        }

        // Fragile buffs end before HP changes, so the hit that removes them does not meet their
        // effects.
        if (GameWorld.EnableConfirmationLocalDamageResult && _isSkillDirectDamaged)
        {
            //所有战技的伤害（包含解除debuff的技能），在本地进行反馈之前，应对该目标被命中后需要解除的debuff进行解除操作。
            FragileBuff();
        }

        // SetHP does the clamping, so an overheal stops at max and a lethal delta leads to death.
        int iNewHP = (int)_HP + iDeltaHP;
        SetHP(iNewHP);
    }

    /// <summary>
    /// A value of 0 or less sets HP to 0, updates the controller and, unless already dead, runs
    /// Dead; a value above max is clamped to GetHPMax(). The controller is found through GameWorld
    /// on every call, not through the cached Master.
    /// </summary>
    public void SetHP(int iValue)
    {
        iCharacterControllerBaseInterface rController = GameWorld.Instance.GetCharacter(_Info._ID);
        if (iValue <= 0)
        {
            _HP = (EncInt32)0;
            
            if (rController != null)
            {
                rController.SetHP((int)_HP);
            }

            if (!IsDead)
            {
                // HP is already 0 before Dead runs, so death handlers read 0.
                Dead(false);
            }
            return;
        }
        else
        {
            if (iValue > GetHPMax())
            {
                iValue = GetHPMax();
                _HP = (EncInt32)iValue;
            }
            else
            {
                _HP = (EncInt32)iValue;
            }
        }
        if (rController != null)
        {
            rController.SetHP((int)_HP);
        }
    }

    /// <summary>
    /// 清除结构内部内容
    /// 
    /// 战斗结束清除战技后，清理所有战技计数器
    /// </summary>
    public void CleanEntity()
    {
        ClearBuff();
        _kBindAvatarController = null;
        mEntityConfig = null;
        ClearEntitySkillExecuteTime();
        _Mask.Reset();
    }

    /// <summary>
    /// 角色死亡处理
    /// 
    /// 角色死亡  清除该角色身上的BUFF
    /// </summary>
	/// <param name="_isSummonDestoy">是不是召唤物被主人的死亡而引起的毁灭</param>
    public void Dead(bool _isSummonDestoy = false)
    {
        if (IsDead)
        {
            return;
        }
        // Marked before anything else, so any call back into Dead from the clean-up below returns
        // at the IsDead check.
        _Info._Dead = true;

        ClearBuff();
        ClearEntitySkillExecuteTime();

        _Mask.Reset();

        if (SummonDestoryByMaster)
        {
            UnregisterSummonMasterEntityDeadEvent();
        }


        GameEntityManager.PublishEntityDeadEvent(
            ID, TemplateID,
            eFaction, eType,
            IsSummon, SummonMasterID, SummonTemplateID, _isSummonDestoy);

        if (!IsSummon)
        {
            GameEntityManager.PublishSummonMasterEntityDeadEvent(
            ID, TemplateID,
            eFaction, eType);
        }

        // Master may look the controller up here; it is dropped again right after so a revived
        // entity finds its current one.
        if (null != Master)
        {
            Master.Dead_Command(_DeadType, _isSummonDestoy);
        }

        _kBindAvatarController = null;

        AllWndInstance.Instance.BattleWndInstance.OnPetDie(_Info._ID);

        GameWorld.Instance.Scene.KillGameBattleEntity(ID);
    }

    /// <summary>
    /// Clears the dead flag, masks and skill time marks and refills HP; buffs were already cleared
    /// at death. If GetHPMax() is 0, the SetHP call kills the entity again at once.
    /// </summary>
    public void Revive()
    {
        _kBindAvatarController = null;
        _Info._Dead = false;
        _Mask.Reset();
        SetHP(GetHPMax());

        BattlePetContainer.Instance.Revive(_Info._ID);

        ClearEntitySkillExecuteTime();
    }

    /// <summary>
    /// Replaces the whole record and resets state that depends on it: the shown avatar goes back to
    /// the entity's own template, the manual flag, summon config, mask and skill times are cleared,
    /// and config is reloaded. A summon that dies with its master subscribes to the master-death
    /// event here, so SetInfo should run once per life of such a summon.
    /// </summary>
    public void SetInfo(GameEntityInfo kInfo)
    {
        _Info = kInfo;

        _MasterBindAvatar = kInfo._TemplateID;
        BuffIsClearing = false;
        mIsManualControl = false;
        mSummonConfig = null;
        _Mask.Reset();
        ClearEntitySkillExecuteTime();

        mEntityConfig = cCharacterManager.Instance.GetCharacterConfig(kInfo._TemplateID);
        if (SummonDestoryByMaster)
        {
            RegisterSummonMasterEntityDeadEvent();
        }

    }

    /// <summary>
    /// Entity return true 说明这个角色拥有 禁止技能作用Buff  false 的时候 说明这个战技可以作用在该角色身上
    /// TTF_TARGET_EXEC
    /// </summary>
    /// <returns></returns>
    public bool HaveSpellImmuneBuff()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.SPELL_FORBID_MASK);
    }
    /// <summary>
    /// Entity return true 说明这个角色拥有 无敌 Buff  false 的时候 说明这个战技可以作用在该角色身上 
    /// TTF_TARGET_EXEC
    /// </summary>
    /// <returns></returns>
    public bool HaveInvincibleBuff()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.INVINCIBLE_MASK);
    }

    /// <summary>
    /// 返回 true 说明 Entity 可以使用普通攻击战技
    /// 
    /// 返回 false 说明 Entity 不可以使用普通攻击战技
    /// </summary>
    /// <returns></returns>
    public bool CanUseNormalSpell()
    {
        return !(_Mask.HasMask((ulong)GameBattleEntityMask.NORMAL_SPELL_FORBID_MASK));
    }
    /// <summary>
    /// 返回 true 说明 Entity 可以使用技能类战技
    /// 
    /// 返回 false 说明 Entity 不可以使用技能类战技
    /// </summary>
    /// <returns></returns>
    public bool CanUseSkillSpell()
    {
        return !(_Mask.HasMask((ulong)GameBattleEntityMask.SKILL_SPELL_FORBID_MASK));
    }
    /// <summary>
    /// 返回 true 说明 Entity 可以使用移动类战技
    /// 
    /// 返回 false 说明 Entity 不可以使用移动类战技
    /// </summary>
    /// <returns></returns>
    public bool CanUseMoveSpell()
    {
        return !(_Mask.HasMask((ulong)GameBattleEntityMask.NORMAL_MOVESPELL_FORBID_MASK));
    }
    /// <summary>
    /// 是否可以 移动 (例如 : 麻痹)
    /// </summary>
    /// <returns>true : 可以移动 false : 不能移动</returns>
    public bool CanMove()
    {
        // False while any holder of CAN_NOT_MOVE_MASK has it set in the mask counter.
        return !(_Mask.HasMask((ulong)GameBattleEntityMask.CAN_NOT_MOVE_MASK));
    }

    /// <summary>
    /// 角色击飞效果减免  决定了角色是否能被击飞,让某些怪物具有击飞免疫属性
    /// </summary>
    public bool HaveHitKnockDecMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.HIT_KNOCK_DECMASK);
    }

    /// <summary>
    /// 角色手动命令效果减免  触屏手动屏蔽
    /// </summary>
    public bool DisableManualCommandMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLEDMANAULCOMMANDMASK);
    }


    /// <summary>
    /// 角色手动命令效果减免  触屏主动屏蔽
    /// </summary>
    public bool DisableActivedCommandMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLEDACTIVEDCOMMANDMASK);
    }
    public bool DisableAIHitAndRunAction()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLE_AI_HITANDRUNACTION);
    }

    public bool HasBlindState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.BLIND_MASK);
    }
    public bool HasCharmState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.CHARM_MASK);
    }
    public bool HasNormalSpellMissState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.NORMAL_SPELL_MISS_MASK);
    }
    public bool HasSkillSpellMissState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.SKILL_SPELL_MISS_MASK);
    }
    public bool HasFearState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.FEAR_MASK);
    }

    public bool HasMutinyState()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.MUTINY_MASK);
    }

    public bool HasInverseChaos()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.INVERSE_CHAOS_MASK);
    }

    public bool HasRandomChaos()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.RANDOM_CHAOS_MASK);
    }

    public bool HasDisTranAvatarMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLE_TRAN_AVATAR_MASK);
    }
    public bool HasDisDebuffTranAvatarMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLE_DEBUFF_TRAN_AVATAR_MASK);
    }
    public bool HasDisBuffTranAvatarMask()
    {
        return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLE_BUFF_TRAN_AVATAR_MASK);
    }
    public void AddDisTranAvatarMask()
    {
        AddMask((ulong)GameBattleEntityMask.DISABLE_TRAN_AVATAR_MASK);
    }
    public void DelDisTranAvatarMask()
    {
        DelMask((ulong)GameBattleEntityMask.DISABLE_TRAN_AVATAR_MASK);
    }

    public void AddDisDebuffTranAvatarMask()
    {
        AddMask((ulong)GameBattleEntityMask.DISABLE_DEBUFF_TRAN_AVATAR_MASK);
    }
    public void DelDisDebuffTranAvatarMask()
    {
        DelMask((ulong)GameBattleEntityMask.DISABLE_DEBUFF_TRAN_AVATAR_MASK);
    }


    public void AddDisBuffTranAvatarMask()
    {
        AddMask((ulong)GameBattleEntityMask.DISABLE_BUFF_TRAN_AVATAR_MASK);
    }
    public void DelDisBuffTranAvatarMask()
    {
        DelMask((ulong)GameBattleEntityMask.DISABLE_BUFF_TRAN_AVATAR_MASK);
    }
    /// <summary>
    /// Only MUTINY_MASK changes the battle camp, so only it raises the camp refresh flag that
    /// BuffTimeTicker consumes.
    /// </summary>
    public void AddMask(ulong eMask)
    {
        _Mask.AddMask(eMask);
        if (eMask == (ulong)GameBattleEntityMask.MUTINY_MASK)
        {
            _NeedRefreshMasterBattleCamp = true;
        }
    }

    public bool HasExecControlBuff
    {
        get { return _Mask.HasMask((ulong)GameBattleEntityMask.DISABLE_AI_HITANDRUNACTION); }
    }

    /// <summary>
    /// Mirrors AddMask: removing MUTINY_MASK also raises the camp refresh flag.
    /// </summary>
    public void DelMask(ulong eMask)
    {
        _Mask.DelMask(eMask);
        if (eMask == (ulong)GameBattleEntityMask.MUTINY_MASK)
        {
            _NeedRefreshMasterBattleCamp = true;
        }
    }

    /// <summary>
    /// 查询Entity 类型
    /// </summary>
    /// <returns></returns>
    public GameEntityeType GetGameEntityEype()
    {
        return _Info._eType;
    }
    /// <summary>
    /// The faction from Info; GetBattleFaction below gives the side the entity fights for after
    /// mutiny is applied.
    /// </summary>
    public Faction GetFaction()
    {
        return eFaction;
    }
    public Faction GetBattleFaction()
    {
        return eBattleFaction;
    }
    /// <summary>
    /// Entity Name 
    /// </summary>
    /// <returns></returns>
    public string Name
    {
        get
        {
            return _Info._Name;
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads (active and valid and alive) or guardian: a
    /// battle guardian entity passes even when dead, inactive or invalid.
    /// </summary>
    public bool CanExecDamageCalculator
    {
        get
        {
            return IsActived && IsValid && !IsDead || IsBattleGuardianEntity;
        }
    }

    /// <summary>
    /// Same as CanExecDamageCalculator without the IsValid check.
    /// </summary>
    public bool CanExecDamageExport
    {
        get
        {
            return IsActived && !IsDead || IsBattleGuardianEntity;
        }
    }

    // spell import
    public bool CanExecDamageImport
    {
        get
        {
            return CanExecDamageCalculator;
        }
    }

    /// <summary>
    /// 每帧刷新
    /// 
    /// 以及处理runtime value
    /// 
    /// </summary>
	public void ExecEntityTicker()
    {
        if (false == CanExecDamageCalculator)
        {
            return;
        }
        if (eFaction == Faction.LocalNeutral || eFaction == Faction.LocalPlayer)
        {
            return;
        }
        if (true == IsSummon)
        {
            // summon time
            SummonTime -= Time.deltaTime;
            if (SummonTime <= 0)
            {
                if (!IsDead)
                {
                    Dead(true);
                }
                return;
            }
        }
        HPRestoreTimeTicker();
        if (true == MasterIsValid)
        {
            // 自动技能触发
            if ((Time.frameCount % PassiveSkillStruct.AUTOTRIGGER_EXEC_TIEMTICKER) == 0)
            {
                bool bPassiveSkillExec = false; bool bPassiveSkillItemExec = false;
                Master.PassiveSkillTriggerEvent(
                    PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_AUTOTRIGGER_ACTIVED,
                    ref bPassiveSkillExec,
                    ref bPassiveSkillItemExec,
                    this.ID);
            }
        }

        BuffTimeTicker();

        if (true == IsRemoteSlave && true == MasterIsValid)
        {
            Master.ProcessRemoteSyncEvent();
        }
    }

    /// <summary>
    /// Has no effect on non-summons or the dead; otherwise ExecEntityTicker ends the summon on its
    /// next tick.
    /// </summary>
    protected void EraseSummonLifeTime()
    {
        if (false == IsSummon)
        {
            return;
        }
        if (true == IsDead)
        {
            return;
        }
        SummonTime = 0;
    }

    /// <summary>
    /// Runs for every broadcast master death. Only a living summon that is set to die with its
    /// master reacts, by zeroing its lifetime so the normal expiry path kills it.
    /// </summary>
    protected void OnSummonMasterEntityDeadEvent(
        ulong EntityID,
        uint EntityTemplate,
        Faction EntityFaction,
        GameEntityeType EntityType)
    {
        if (false == IsSummon)
        {
            return;
        }
        // The event is broadcast to all subscribers; a summon reacts only to its own master's
        // death, and ignores any event received while already dead.
        if (EntityID == ID || EntityID != SummonMasterID)
        {
            return;
        }
        if (true == IsDead)
        {
            return;
        }

        // SummonDestoryByMaster is checked again here because the handler runs for every broadcast
        // death.
        if (true == SummonDestoryByMaster)
        {
            EraseSummonLifeTime();
        }
    }

    /// <summary>
    /// 注册响应 召唤对应事件
    /// </summary>
    protected void RegisterSummonMasterEntityDeadEvent()
    {
        if (false == IsSummon)
        {
            return;
        }
        if (SummonDestoryByMaster)
        {
            GameEntityManager.RegisterSummonMasterEntityDeadEvent(
                new GameEntityManager.SummonMasterEntityDeadEvent(OnSummonMasterEntityDeadEvent));
        }
    }

    /// <summary>
    /// 卸载召唤对应事件
    /// </summary>
    protected void UnregisterSummonMasterEntityDeadEvent()
    {
        // Passes a new delegate for the same handler and instance, the same pair that was
        // registered.
        if (false == IsSummon)
        {
            return;
        }
        if (SummonDestoryByMaster)
        {
            GameEntityManager.UnregisterSummonMasterEntityDeadEvent(
                new GameEntityManager.SummonMasterEntityDeadEvent(OnSummonMasterEntityDeadEvent));
        }
    }

    public Faction eFaction
    {
        set
        {
            _Info._eFaction = value;
        }
        get
        {
            return _Info._eFaction;
        }
    }

    /// <summary>
    /// Mutiny flips only heroes and enemies to the hostile side via
    /// CharacterConfigDefine.GetHostile; the local player and neutrals never change, and other
    /// factions are returned as stored.
    /// </summary>
    public Faction eBattleFaction
    {
        get
        {
            switch (_Info._eFaction)
            {
                case Faction.LocalPlayer:
                case Faction.LocalNeutral:
                    {
                        return _Info._eFaction;
                    }
                case Faction.LocalHero:
                case Faction.LocalEnemy:
                    {
                        if (HasMutinyState())//战士，怪物在不忠状态下，在战场阵营切换敌对状态.
                        {
                            return CharacterConfigDefine.GetHostile(_Info._eFaction);
                        }
                        else
                        {
                            return _Info._eFaction;
                        }
                    }
            }
            return _Info._eFaction;
        }
    }

    public GameEntityeType eType
    {
        get
        {
            return _Info._eType;
        }
    }


    public bool IsActived
    {
        get
        {
            return (_Info._IsActived);
        }
        // Deactivation stops every avatar-layer buff. Any assignment, true or false, stops the
        // running control action but keeps the buff reference, so ProcessBuffControlAction
        // restarts it later through its BuffControlActionIsExec check.
        set
        {
            _Info._IsActived = value;
            if (false == value)
            {
                StopAllAvatarLayerBuffs();
            }
            if (BattleMasterExecutedControlBuff != null)
            {
                BattleMasterExecutedControlBuff.StopControlAction();
            }
        }
    }
    public bool BattleHostIsValid
    {
        get
        {
            return _BattleHostIsValid;
        }
    }

    /// <summary>
    /// Loaded on first use if SetInfo did not find a config or CleanEntity cleared it; it can still
    /// be null, which the getters below turn into null or false.
    /// </summary>
    private CharacterConfigDefine EntityConfig
    {
        get
        {
            if (null == mEntityConfig)
            {
                mEntityConfig = cCharacterManager.Instance.GetCharacterConfig(this.TemplateID);
            }
            return mEntityConfig;
        }
    }

    public CharacterConfigDefine EntityAvatarConfig
    {
        get
        {
            return EntityConfig;
        }
    }

    public SummonMonsterStruct SummonConfig
    {
        get
        {
            return mSummonConfig;
        }
        set
        {
            mSummonConfig = value;
        }
    }

    public int[][][] EntityBindSkills
    {
        get
        {
            return null == EntityConfig ? null : EntityConfig.BindSkills;
        }
    }
    public int[] EntityPassiveSkills
    {
        get
        {
            return null == EntityConfig ? null : EntityConfig.PassiveSkills;
        }
    }
    public bool EntityIsBoss
    {
        get
        {
            return null == EntityConfig ? false : EntityConfig.IsBoss;
        }
    }
    public bool EntityHasBindMonsterAction
    {
        get
        {
            return null == EntityConfig ? false : EntityConfig.HasBindMonsterAction;
        }
    }
    public MonsterAction EntityBindMonsterAction
    {
        get
        {
            return null == EntityConfig ? null : EntityConfig.BindMonsterAction;
        }
    }

    /// <summary>
    /// Online modes only: forces local control, server command sync and local summon-master type,
    /// so this client drives the entity from now on. In offline modes nothing changes.
    /// </summary>
    public void EntitySwitchToLocalMaster()
    {

        // 只用于在线模式
        if (GameWorld.Instance.IsOnlineGameMode())
        {
            if (LocalEntityControlMode.LECM_LOCALMASTER != _Info._EntityControlType)
            {
                _Info._EntityControlType = LocalEntityControlMode.LECM_LOCALMASTER;
            }
            if (LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER != _Info._EntityCommandSyncMode)
            {
                _Info._EntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_NEEDSYNCSERVER;
            }
            if (LocalEntityControlMode.LECM_LOCALMASTER != _Info._SummonMasterEntityType)
            {
                _Info._SummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
            }
        }
    }


    public bool IsLocalMaster
    {
        get
        {
            return (LocalEntityControlMode.LECM_LOCALMASTER == _Info._EntityControlType);
        }
    }
    /// <summary>
    /// 这是一个远端设备的英雄实体 本地设备会忽略此实体模拟战斗, 但是接受远端设备的命令
    /// </summary>
    public bool IsRemoteSlave
    {
        get
        {
            return (LocalEntityControlMode.LECM_REMOTESLAVE == _Info._EntityControlType);
        }
    }
    /// <summary>
    /// 本地设备的实体控制SLAVE
    /// </summary>
    public LocalEntityControlMode EntityControlType
    {
        get
        {
            return _Info._EntityControlType;
        }
    }
    /// <summary>
    /// 命令同步模式
    /// </summary>
    public LocalEntityCommandSyncMode CommandSyncMode
    {
        get
        {
            return _Info._EntityCommandSyncMode;
        }
    }

    /// <summary>
    /// Non-heroes report HeroPosEnum.Inf here and -1 for the tribe below.
    /// </summary>
    public HeroPosEnum HeroEntityPos
    {
        get
        {
            return IsHero ? _Info._HeroEntityPos : HeroPosEnum.Inf;
        }
    }

    public int HeroEntityTribe
    {
        get
        {
            return IsHero ? _Info._HeroEntityTribe : -1;
        }
    }

    public bool IsSummon
    {
        get
        {
            return (_Info._IsSummon);
        }
    }
    /// <summary>
    /// True only for summons whose info marks them to die with their master; the flag alone is
    /// ignored for non-summons.
    /// </summary>
    public bool SummonDestoryByMaster
    {
        get
        {
            return (_Info._SummonDestoryedByMaster && _Info._IsSummon);
        }
    }

    public ulong SummonMasterID
    {
        get
        {
            return (_Info._SummonMasterID);
        }
    }
    public LocalEntityControlMode SummonMasterEntityType
    {
        get
        {
            return (_Info._SummonMasterEntityType);
        }
    }

    public uint TemplateID
    {
        get
        {
            return (_Info._TemplateID);
        }
    }

    public uint MasterBindAvatar
    {
        get
        {
            return _MasterBindAvatar;
        }
    }

    /// <summary>
    /// 是不是处于变身状态
    /// </summary>
    public bool IsTranAvatarState
    {
        get
        {
            return (TemplateID != MasterBindAvatar);
        }
    }

    public int Level
    {
        get
        {
            return _Info._Level;
        }
    }

    /// <summary>
    /// NPCs always report int.MaxValue; others report the stored value.
    /// </summary>
    public int TuPoLevel
    {
        get
        {
            return IsNPC ? int.MaxValue : _Info._TuPoLevel;
        }
    }

    /// <summary>
    /// 查询Entity ID
    /// </summary>
    /// <returns></returns>
    public ulong ID
    {
        get
        {
            return _Info._ID;
        }
    }

    /// <summary>
    /// 查询 Entity 是否Dead状态
    /// </summary>
    /// <returns></returns>
    public bool IsDead
    {
        get
        {
            return _Info._Dead;
        }
    }

    public bool IsNPC
    {
        get
        {
            return GameEntityeType.NPC == _Info._eType;
        }
    }
    public bool IsHero
    {
        get
        {
            return GameEntityeType.HERO == _Info._eType;
        }
    }

    public List<int> HeroPassiveSkills
    {
        get
        {
            return _Info._HeroPassiveSkills;
        }
    }

    public uint SummonTemplateID
    {
        get
        {
            return (_Info._SummonTemplateID);
        }
    }

    public string WingMainName
    {
        get
        {
            return (_Info._WingMainName);
        }
    }

    public bool IsBattleBeast
    {
        get
        {
            return (_Info._IsBattleBeast);
        }
    }

    /// <summary>
    /// 杀戮得分
    /// </summary>
    public int KillScore
    {
        set
        {
            _Info._KillScore = value;
        }
        get
        {
            return _Info._KillScore;
        }
    }

    public bool IsBuffMonster
    {
        get
        {
            return _Info._IsBuffMonster;
        }
    }

    /// <summary>
    /// 客户端英雄光环的实体
    /// </summary>
	public bool IsBattleGuardianEntity
    {
        get
        {
            return _Info._IsBattleGuardianEntity;
        }
    }

    /// <summary>
    /// 客户端英雄光环的主人ID
    /// </summary>
	public ulong OwnBattleGuardianEntityID
    {
        get
        {
            return _Info._OwnBattleGuardianEntityID;
        }
    }


    public int BattleBeastStarLevel
    {
        get
        {
            return _Info._IsBattleBeast ? _Info._BattleBeastStartLevel : 0;
        }
    }

    public bool SelfControlHero
    {
        get
        {
            return _Info._SelfControlHero;
        }
    }
    public float SummonTime
    {
        set
        {
            _Info._SummonTime = value;
        }
        get
        {
            return _Info._SummonTime;
        }
    }

    /// <summary>
    /// Only a positive lifetime is zeroed; a lifetime already at or below 0 is left alone and still
    /// expires on the next tick.
    /// </summary>
    public void CleanSummonTime()
    {
        if (_Info._SummonTime > 0)
        {
            _Info._SummonTime = 0;
        }
    }


    public bool IsValid
    {
        // Setting false clears all buffs; setting true does not bring them back.
        set
        {
            _Info._IsValid = value;
            if (!value)
            {
                ClearBuff();
            }
        }
        get
        {
            return _Info._IsValid;
        }
    }

    /// <summary>
    /// 召唤物能否选中敌方目标
    /// </summary>
	public bool AvailableTargetToEnemyCamp
    {
        set
        {
            _Info._AvailableTargetToEnemyCamp = value;
        }
        get
        {
            return _Info._AvailableTargetToEnemyCamp;
        }
    }

    /// <summary>
    /// 召唤物能否选中己方目标
    /// </summary>
	public bool AvailableTargetToOwnerCamp
    {
        set
        {
            _Info._AvailableTargetToOwnerCamp = value;
        }
        get
        {
            return _Info._AvailableTargetToOwnerCamp;
        }
    }
    /// <summary>
    /// 查询Entity是否可以Manual
    /// </summary>
    public bool Manual
    {
        set
        {
            mIsManualControl = value;
        }
        get
        {
            return mIsManualControl;
        }
    }
    /// <summary>
    /// 查询整个entity 信息结构
    /// </summary>
    /// <returns></returns>
    public GameEntityInfo Info
    {
        set
        {
            _Info = value;
        }
        get
        {
            return _Info;
        }
    }

    public ElementTypeEnum ElementType
    {
        get
        {
            return _Info._ElementType;
        }
    }

    /// <summary>
    /// Uses the controller's averaged world position, or ViVector3.ZERO while no controller exists.
    /// </summary>
    public ViVector3 Position
    {
        get
        {
            iCharacterControllerBaseInterface kCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
            if (kCharacter != null)
            {
                return MathConvert.Convert(kCharacter.AveWorldPosition);
            }
            return ViVector3.ZERO;
        }
    }

    public int OriginalHPMax
    {
        get
        {
            return _OriginalHPMax;
        }
    }

    /// <summary>
    /// 查询HP
    /// </summary>
    /// <returns></returns>
    public int HP
    {
        get
        {
            return (int)_HP;
        }
    }
    /// <summary>
    /// Used by the MaxHP handlers to keep the lost amount constant when the max grows.
    /// </summary>
    public int LostHP
    {
        get
        {
            return GetHPMax() - (int)_HP;
        }
    }

    /// <summary>
    /// 查询HPPercent
    /// </summary>
    public int HPPercent
    {
        // The product is taken as long so large HP cannot overflow; integer division truncates, so
        // HP 333 of 1000 gives 33, and a max of 0 or less reports 100.
        get
        {
            int iHPMax = GetHPMax();
            if (iHPMax <= 0)
            {
                return (100);
            }
            return (int)((100L * (int)_HP) / iHPMax);
        }
    }

    public int DeadType
    {
        set
        {
            _DeadType = value;
        }
        get
        {
            return _DeadType;
        }
    }

    public ulong MockID
    {
        set
        {
            _MockID = value;
        }
        get
        {
            return _MockID;
        }
    }

    public ulong StrongMockID
    {
        set
        {
            _StrongMockID = value;
        }
        get
        {
            return _StrongMockID;
        }
    }

    public ulong CharmID
    {
        set
        {
            _CharmID = value;
        }
        get
        {
            return _CharmID;
        }
    }

    public ulong ConditionMockID
    {
        set
        {
            _ConditionMockID = value;
        }
        get
        {
            return _ConditionMockID;
        }

    }

    /// <summary>
    /// 获取buff缩放比例 
    /// 
    /// 设置buff缩放比例
    /// </summary>
    public float ActivedEntityScaleFactor
    {
        set { _ActivedEntityScaleFactor = value; }
        get { return _ActivedEntityScaleFactor; }
    }

    /// <summary>
    /// 退出战斗时使用
    /// </summary>
    public void ExitBattle()
    {
        _isExitBattle = true;
    }

    public void EnterBattle()
    {
        _isExitBattle = false;
    }

    public bool IsExitBattle()
    {
        return _isExitBattle;
    }

    /// <summary>
    /// 开始出生过程战技
    /// </summary>
    public void StartBornSpell()
    {
        _isBorn = true;
    }

    /// <summary>
    /// 结束出生过程战技
    /// </summary>
    public void EndBornSpell()
    {
        _isBorn = false;
    }

    /// <summary>
    /// 是否出生过程战技
    /// </summary>
    public bool IsBorn()
    {
        return _isBorn;
    }

    /// <summary>
    /// 开始释放战技
    /// </summary>
    /// <param name="uiSpellID"></param>
    public void StartSpell(uint uiSpellID)
    {
        SpellStruct3 spell = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
        if (null == spell)
        {
            return;
        }
        if (spell.Break != 0)
        {
            _isDefenceBreak = true;
        }
    }

    /// <summary>
    /// 结束释放战技
    /// </summary>
    /// <param name="uiSpellID"></param>
    public void EndSpell(uint uiSpellID)
    {
        _isDefenceBreak = false;
    }

    /// <summary>
    /// 是否处于破防战技中
    /// </summary>
    public bool IsDefenceBreak()
    {
        return _isDefenceBreak;
    }

    /// <summary>
    /// 杀掉该实体，并停止所有效果
    /// 
    /// 不可以重复调用
    /// </summary>
    public void End()
    {
        ClearBuff();
        ClearEntitySkillExecuteTime();
        _kBindAvatarController = null;
    }

    public static readonly float RestoreHPTimeTickerDefault = 1f;

    /// <summary>
    /// Restarts the regeneration countdown at its 1 second default.
    /// </summary>
    private void StartRestoreHP()
    {
        RestoreHPTimeTicker = RestoreHPTimeTickerDefault;
    }

    /// <summary>
    /// 自动恢复HP
    /// </summary>
    private void HPRestoreTimeTicker()
    {
        // 数值广播时，客户端不需要回血 处理
        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            return;
        }
        RestoreHPTimeTicker -= Time.deltaTime;
        if (RestoreHPTimeTicker <= 0)
        {
            _OnHPRestoreTime();
        }
    }

    /// <summary>
    /// The amount is HPResume, plus the guide bonus when the guide targets this entity's kind; out
    /// of battle it is 0. It is applied as a locally confirmed ModHP, so a 0 amount returns before
    /// SetHP.
    /// </summary>
    private void _OnHPRestoreTime()
    {
        int iHPRestoreValue = 0;
        if (_isExitBattle)
        {
            iHPRestoreValue = GetHPRestoreUnder();
        }
        else
        {
            if (GuideBusiness.IsHero && IsHero)
            {
                iHPRestoreValue = GetHPRestoreOn() + GuideBusiness.HPRestoreAbsValue;
            }
            else if (GuideBusiness.IsNPC && IsNPC)
            {
                iHPRestoreValue = GetHPRestoreOn() + GuideBusiness.HPRestoreAbsValue;
            }
            else
            {
                iHPRestoreValue = GetHPRestoreOn();
            }
        }

        if (!IsDead)
        {
            ModHP(iHPRestoreValue, default(SyncHPInfo), HitRet.HIT_RET_NULL, true, false);
            StartRestoreHP();
        }
    }

    public List<Buff3> AliveBuffs
    {
        get { return _AliveBuffs; }
    }

    public List<Buff3> InfectedBuffs
    {
        get { return _InfectedBuffs; }
    }

    public Dictionary<int, List<Buff3>> TemplateGroupBuffs
    {
        get { return _TemplateGroupBuffs; }
    }
    public Dictionary<int, List<Buff3>> BuffGroupBuffs
    {
        get { return _BuffGroupBuffs; }
    }

    /// <summary>
    /// 单次实施buff注册
    /// </summary>
    /// <param name="kBuff3"></param>
    public void RegisterExecutedControlBuff(Buff3 kBuff3)
    {
        if (kBuff3 == null)
        {
            return;
        }
        if (BattleMasterExecutedControlBuff != null)
        {
            if (BattleMasterExecutedControlBuff == kBuff3)
            {
                return;
            }
            else
            {
                BattleMasterExecutedControlBuff.StopControlAction();
            }
        }

        BattleMasterExecutedControlBuff = kBuff3;
    }

    /// <summary>
    /// 单次实施buff解除
    /// </summary>
    /// <param name="kBuff3"></param>
    public void UnregisterExecutedControlBuff(Buff3 kBuff3)
    {
        if (kBuff3 == null)
        {
            return;
        }
        if (BattleMasterExecutedControlBuff == null)
        {
            return;
        }
        if (BattleMasterExecutedControlBuff != kBuff3)
        {
            return;
        }

        BattleMasterExecutedControlBuff = null;
    }
    /// <summary>
    /// 查询是不是已经拥有 CONTROL  BUFF
    /// 
    /// 用于 BuffControlState 推断
    /// </summary>
    public bool HasControlBuff
    {
        get
        {
            return (BattleMasterExecutedControlBuff != null);
        }
    }
    /// <summary>
    /// ExecutedControlBuff
    /// 
    /// 用于本地服务器
    /// 
    /// </summary>
    public Buff3 ExecutedControlBuff
    {
        get
        {
            return BattleMasterExecutedControlBuff;
        }
    }

    public bool HasActivedBuff
    {
        get
        {
            return _AliveBuffs.Count > 0;
        }
    }

    /// <summary>
    /// Stops the running control action and forgets the buff; the next ProcessBuffControlAction
    /// chooses again from the control buffs.
    /// </summary>
    public void BattleMasterBuffControlStateIsBroke()
    {
        if (BattleMasterExecutedControlBuff != null)
        {
            BattleMasterExecutedControlBuff.StopControlAction();
        }
        BattleMasterExecutedControlBuff = null;
    }

    /// <summary>
    /// 查询角色当前的一个CONTROL Buff 
    /// </summary>
    /// <param name="kBuffID"></param>
    /// <returns></returns>
    public Buff3 GetControlTypeBuff(int kBuffID)
    {
        if (_ControlTypeBuffDict.ContainsKey(kBuffID))
        {
            return _ControlTypeBuffDict[kBuffID];
        }
        return null;
    }

    /// <summary>
    /// 更新所有BUFF效果
    /// </summary>
    private void BuffTimeTicker()
    {
        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }

        if (_AliveBuffs.Count > 0)
        {
            for (int i = 0; i < _AliveBuffs.Count; i++)
            {
                _TempBuffs.Add(_AliveBuffs[i]);
            }

            for (int i = 0; i < _TempBuffs.Count; i++)
            {
                _TempBuffs[i].ExecBuffTicker();
            }
        }

        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }

        PreProcessNewBuffs();
        RefreshBuffEffect();
        ProcessBuffControlAction();
        RefreshEntityAvatarModel();
        RefreshAvatarLayerBuff();
        ReCalcEntityScaleFactor();
        //检查BattleCamp.
        if (_NeedRefreshMasterBattleCamp && Master != null)
        {
            Master.RefreshBattleCamp();
            _NeedRefreshMasterBattleCamp = false;
        }

    }
    /// <summary>
    /// CanAddBuff
    /// 
    /// BUFF被动技能通用
    /// 
    /// 无敌状态下不能添加DeBuff，免疫组中的Buff不能添加
    /// </summary>
    /// <param name="kBuffInfo"></param>
    /// <returns></returns>
    public bool CanAddBuff(BuffStruct3 kBuffInfo)
    {
        return !(kBuffInfo.DeBuff == 1 && HaveInvincibleBuff() || VerifyImmuneBuffGroup(kBuffInfo.BuffGroup));
    }
    /// <summary>
    /// 是否拥有某个Buff
    /// </summary>
    /// <param name="_buffUniqeID"></param>
    /// <returns></returns>
    public bool HasBuff(int _buffUniqeID)
    {
        if (_AliveBuffs.Count == 0)
        {
            return false;
        }
        return _AliveBuffsDict.ContainsKey(_buffUniqeID);
    }

    /// <summary>
    /// A group list can stay behind after its last buff is removed, so an existing key with an
    /// empty list counts as absent.
    /// </summary>
    public bool HasBuffGroup(int eIdx)
    {
        if (_AliveBuffs.Count == 0)
        {
            return false;
        }

        if (_BuffGroupBuffs.ContainsKey(eIdx))
        {
            return _BuffGroupBuffs[eIdx].Count > 0;
        }
        return false;
    }

    /// <summary>
    /// Group IDs of 0 or less are treated as never present.
    /// </summary>
    public bool HasBuffTemplateGroup(int eIdx)
    {
        if (eIdx <= 0)
        {
            return false;
        }

        if (_AliveBuffs.Count == 0)
        {
            return false;
        }

        if (_TemplateGroupBuffs.ContainsKey(eIdx))
        {
            return _TemplateGroupBuffs[eIdx].Count > 0;
        }
        return false;
    }

    /// <summary>
    /// 驱散BUFF
    /// </summary>
    /// <param name="BuffDispelTgaType">0 全部 1 增益 2 减益 3 指定组 4 指定组以外</param>
    /// <param name="BuffDispelTga"></param>
    /// <param name="BuffDispelNum"></param>
    public void DispelBuff(int BuffDispelTgaType, int BuffDispelTga, int BuffDispelNum)
    {
        if (_AliveBuffs.Count == 0)
        {
            return;
        }

        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }

        if (BuffDispelNum == 0)
        {
            BuffDispelNum = int.MaxValue;
        }

        // switch
        switch (BuffDispelTgaType)
        {
            case 0:
                {
                    /* all buffs */
                    // copy
                    for (int i = 0; i < _AliveBuffs.Count; i++)
                    {
                        _TempBuffs.Add(_AliveBuffs[i]);
                    }
                    /* dispel */
                    BuffDispelNum = Mathf.Min(BuffDispelNum, _TempBuffs.Count);
                    for (int i = 0; i < BuffDispelNum; i++)
                    {
                        _TempBuffs[i].End();
                    }
                }
                break;
            case 1:  // 没有debuff字段为0, 有debuff字段非0
                {
                    /* profit buffs */
                    // copy
                    for (int i = 0; i < _AliveBuffs.Count; i++)
                    {
                        // Type 1 collects buffs whose DeBuff is 0; type 2 below collects those
                        // with any non-zero DeBuff.
                        if (0 == _AliveBuffs[i].Info.DeBuff)
                        {
                            _TempBuffs.Add(_AliveBuffs[i]);
                        }
                    }
                    /* dispel */
                    if (_TempBuffs.Count > 0)
                    {
                        BuffDispelNum = Mathf.Min(BuffDispelNum, _TempBuffs.Count);
                        for (int i = 0; i < BuffDispelNum; i++)
                        {
                            _TempBuffs[i].End();
                        }
                    }
                }
                break;
            case 2:
                {
                    /* destructive buffs */

                    // copy
                    for (int i = 0; i < _AliveBuffs.Count; i++)
                    {
                        if (0 != _AliveBuffs[i].Info.DeBuff)
                        {
                            _TempBuffs.Add(_AliveBuffs[i]);
                        }
                    }
                    /* dispel */
                    if (_TempBuffs.Count > 0)
                    {
                        BuffDispelNum = Mathf.Min(BuffDispelNum, _TempBuffs.Count);
                        for (int i = 0; i < BuffDispelNum; i++)
                        {
                            _TempBuffs[i].End();
                        }
                    }
                }
                break;
            case 3:
                {
                    /* spe group */
                    if (ViSealedXMLHashDB<BuffGuildData, BuffGuildDataCollect>.HasData(BuffDispelTga))
                    {
                        // Type 3 collects every alive buff in each group that the guild entry
                        // lists, in the order the entry lists them.
                        BuffGuildData buffGuildData =
                            ViSealedXMLHashDB<BuffGuildData, BuffGuildDataCollect>.Data(BuffDispelTga);

                        if (buffGuildData.BuffGroups != null && buffGuildData.BuffGroups.Length > 0)
                        {
                            for (int i = 0; i < buffGuildData.BuffGroups.Length; ++i)
                            {
                                int buffGroup = buffGuildData.BuffGroups[i];
                                if (HasBuffGroup(buffGroup))
                                {
                                    List<Buff3> buffGroupList = _BuffGroupBuffs[buffGroup];
                                    for (int j = 0; j < buffGroupList.Count; ++j)
                                    {
                                        _TempBuffs.Add(buffGroupList[j]);
                                    }
                                }
                            }

                            /* dispel */
                            if (_TempBuffs.Count > 0)
                            {
                                BuffDispelNum = Mathf.Min(BuffDispelNum, _TempBuffs.Count);
                                for (int i = 0; i < BuffDispelNum; i++)
                                {
                                    _TempBuffs[i].End();
                                }
                            }
                        }

                    }

                }
                break;
            case 4:
                {
                    /* except group */
                    if (ViSealedXMLHashDB<BuffGuildData, BuffGuildDataCollect>.HasData(BuffDispelTga))
                    {
                        BuffGuildData buffGuildData =
                            ViSealedXMLHashDB<BuffGuildData, BuffGuildDataCollect>.Data(BuffDispelTga);

                        if (buffGuildData.BuffGroups != null && buffGuildData.BuffGroups.Length > 0)
                        {
                            // Type 4 walks groups in creation order and takes every group whose
                            // first buff's BuffGroup the guild entry does not accept through
                            // Verify.
                            for (int i = 0; i < _BuffGroupBuffsList.Count; ++i)
                            {
                                List<Buff3> tempList = _BuffGroupBuffsList[i];
                                if (null == tempList)
                                {
                                    continue;
                                }
                                if (tempList.Count == 0)
                                {
                                    continue;
                                }
                                if (buffGuildData.Verify(tempList[0].Info.BuffGroup))
                                {
                                    continue;
                                }
                                for (int j = 0; j < tempList.Count; ++j)
                                {
                                    _TempBuffs.Add(tempList[j]);
                                }
                            }
                            /* dispel */
                            if (_TempBuffs.Count > 0)
                            {
                                BuffDispelNum = Mathf.Min(BuffDispelNum, _TempBuffs.Count);
                                for (int i = 0; i < BuffDispelNum; i++)
                                {
                                    _TempBuffs[i].End();
                                }
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }

        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }
    }

    /// <summary>
    /// Ends every alive buff with HasFragile set; ModHP calls it before applying a direct skill hit
    /// in local mode.
    /// </summary>
    public void FragileBuff()
    {
        if (_AliveBuffs.Count == 0)
        {
            return;
        }
        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }
        // copy
        for (int i = 0; i < _AliveBuffs.Count; i++)
        {
            _TempBuffs.Add(_AliveBuffs[i]);
        }

        for (int i = 0; i < _TempBuffs.Count; i++)
        {
            if (_TempBuffs[i].HasFragile)
            {
                _TempBuffs[i].End();
            }
        }

        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }
    }

    /// <summary>
    /// 选出优先级最高的控制类BUFF并执行其控制动作
    /// </summary>
    public void ProcessBuffControlAction()
    {
        if ((Time.frameCount % BuffControlActionProcessTicker) != 0)
        {
            return;
        }

        if (null == Master)
        {
            return;
        }
        if (_ControlTypeBuffs.Count == 0)//没有控制BUFF
        {

            if (Master.BuffControlState)
            {
                Master.StopBuffControl_BattleEntityCommand();
            }
            return;
        }
        if (Master.STATE == ROLECONTROLSTATE.NOEXEC)
        {
            return;
        }
        if (!Master.CanExecControlBuff)
        {
            if (Master.CanPublishBuffControlCommand)
            {
                Master.StartBuffControl_BattleEntityCommand();
            }
            return;
        }


        // Starts from int.MinValue so any priority qualifies; the strict > keeps the first buff
        // when priorities tie.
        Buff3 kExecBuff = null;
        int iExecPriority = int.MinValue;
        //CanExecControlAction
        for (int i = 0; i < _ControlTypeBuffs.Count; i++)
        {
            Buff3 kBuff = _ControlTypeBuffs[i];
            if (kBuff.CanExecControlAction && kBuff.LifeTimeRemainIsEnough)//LifeTimeRemainIsEnough说明buff持续时间足够
            {
                if (kBuff.Info.ControlPriority > iExecPriority)
                {
                    iExecPriority = kBuff.Info.ControlPriority;
                    kExecBuff = kBuff;
                }
            }
        }

        if (null == kExecBuff)
        {
            // The controller leaves its control state only when no buff is running; a running buff
            // keeps control until it ends.
            if (BattleMasterExecutedControlBuff == null && Master.BuffControlState)
            {
                Master.StopBuffControl_BattleEntityCommand();
            }
            return;
        }

        // bind exec info
        if (null == BattleMasterExecutedControlBuff)
        {
            // The chosen buff is started but not stored in BattleMasterExecutedControlBuff here.
            kExecBuff.StartControlAction();
            return;
        }
        if (BattleMasterExecutedControlBuff == kExecBuff)
        {
            if (false == BattleMasterExecutedControlBuff.BuffControlActionIsExec)
            {
                BattleMasterExecutedControlBuff.StartControlAction();
            }
            return;
        }
        // A different buff wins: the running one is stopped and forgotten before the winner
        // starts, so two control actions never run at once.
        if (BattleMasterExecutedControlBuff.BuffControlActionIsExec)
        {
            BattleMasterExecutedControlBuff.StopControlAction();
        }
        BattleMasterExecutedControlBuff = null;
        kExecBuff.StartControlAction();
    }

    /// <summary>
    /// 刷新该角色的变身形象
    /// </summary>
	protected bool RefreshEntityAvatarModel()
    {
        if (IsDead)
        {
            return false;
        }

        if (false == MasterIsValid)
        {
            return false;
        }
        if (false == Master.BattleEntityCanExecTranAvatarAction)
        {
            return false;
        }

        /* 是否存在限制TranAvatar Mask  */
        if (HasDisTranAvatarMask())
        {
            return false;
        }

        // 没有任何变形BUFF 说明 恢复到 默认形象
        if (_AvatarModelTypeBuffs.Count == 0)
        {
            if (MasterBindAvatar == TemplateID)
            {
                return false;
            }
            return RestoreAvatarFromMonsterAvatar();
        }

        // A result of 0 means no transformation buff is running with enough lifetime left.
        uint bm = QueryBuffAvatarModel();

        //BattleEntity  现在的形象恢复到 默认的主角
        if (0 == bm)
        {
            if (MasterBindAvatar == TemplateID)
            {
                return false;
            }
            //没有 查询到具有变形性质的 BUFF
            return RestoreAvatarFromMonsterAvatar();
        }
        else
        {
            // This also covers a mask-blocked query, which returns the current avatar and so makes
            // no change.
            if (MasterBindAvatar == bm)
            {
                //  BattleEntity 现在的形象已经是 变形怪物了
                return false;
            }
            return TranToMonsterAvatar(bm);
        }
    }

    /// <summary>
    /// 从TranAvatar BUFF列表中获取 获取当前人物状态应该显示的Avatar
    /// 
    /// 有可能没有任何变形BUFF
    /// </summary>
    /// <returns></returns>
    protected uint QueryBuffAvatarModel()
    {
        if (_AvatarModelTypeBuffs.Count == 0)
        {
            return 0;
        }

        int iCoverPriority = -1;
        Buff3 kBuff = null;

        for (int i = 0; i < _AvatarModelTypeBuffs.Count; ++i)
        {
            Buff3 kTempBuff = _AvatarModelTypeBuffs[i];
            if (false == kTempBuff.BuffEffectIsExec)
            {
                continue;
            }
            if (false == kTempBuff.LifeTimeRemainIsEnough)
            {
                continue;
            }
            if (kTempBuff.Info.CoverPriority > iCoverPriority)
            {
                iCoverPriority = kTempBuff.Info.CoverPriority;
                kBuff = kTempBuff;
            }
        }
        if (null == kBuff)
        {
            return 0;
        }

        if (0 == kBuff.Info.DeBuff)
        {
            if (HasDisBuffTranAvatarMask())
            {
                return MasterBindAvatar;
            }
            // The stored effect names come from the winning buff just before the swap, so
            // TranToMonsterAvatar and the restore methods play that buff's effects.
            ResetTranAvatarEffect();
            SetTranAvatarEffect(kBuff.Info);
            return kBuff.MonsterAvatar;
        }
        else
        {
            if (HasDisDebuffTranAvatarMask())
            {
                return MasterBindAvatar;
            }
            ResetTranAvatarEffect();
            SetTranAvatarEffect(kBuff.Info);
            return kBuff.MonsterAvatar;
        }
    }

    /// <summary>
    /// 判断是否有 Control Buff，反馈监听事件
    /// 
    /// TTE_SELF_RECV_CONTROLTPYE_DEBUFF
    /// TTE_SELF_RECV_SPECIALBUFF
    /// TTE_SELF_RECV_SPECIALBUFFGROUP
    /// </summary>
    public void PreProcessNewBuffs()
    {
        if (_NewBuffs.Count == 0)
        {
            return;
        }
        for (int i = 0; i < _NewBuffs.Count; i++)
        {
            Buff3 kBuff = _NewBuffs[i];
            if (null != Master)
            {
                bool bPassiveSkillExec = false; bool bPassiveSkillItemExec = false;
                Master.PassiveSkillTriggerEvents(
                    ref bPassiveSkillExec,
                    ref bPassiveSkillItemExec,
                    kBuff.kBuffCasterID,
                    kBuff.Info,
                    PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_CONTROLTPYE_DEBUFF,
                    PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFF,
                    PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFFGROUP);

            }
        }
        _NewBuffs.Clear();
    }
    /// <summary>
    /// 终止当前所有BUFF的执行
    /// 
    /// 用于 战技中断 使得战技取消执行BUFF赋予效果
    /// </summary>
    public void StopAllBuffEffect()
    {
        if (_AliveBuffs.Count == 0)
        {
            return;
        }

        _NeedRefreshBuffEffect = true;
        _NeedReCalcEntityScaleFactor = true;
        for (int i = 0; i < _AliveBuffs.Count; ++i)
        {
            if (_AliveBuffs[i].BuffEffectIsExec)
            {
                _AliveBuffs[i].StopBuffEffect();
            }
        }

        //设置大小为默认值.
        _ActivedEntityScaleFactor = 1f;
    }

    /// <summary>
    /// 终止当前所有BUFF控制
    /// </summary>
    public void TerminateAllBuffControlAction()
    {

    }

    /// <summary>
    /// 刷新buff体型相关数值.
    /// </summary>
    public void RefreshBuffScaleFactor()
    {
        _NeedReCalcEntityScaleFactor = true;
    }

    /// <summary>
    /// 重置角色缩放比例参数
    /// </summary>
    public void ReCalcEntityScaleFactor()
    {
        if (false == IsActived)
        {
            return;
        }
        if (false == VerifyMaster)
        {
            return;
        }
        if (!_NeedReCalcEntityScaleFactor)
        {
            return;
        }

        _NeedReCalcEntityScaleFactor = false;
        if (_AliveBuffs.Count == 0)
        {
            _ActivedEntityScaleFactor = 1f;
        }
        else
        {
            float scaleFactor = 1f;
            for (int i = 0; i < _AliveBuffs.Count; ++i)
            {
                if (_AliveBuffs[i].BuffEffectIsExec)
                {
                    scaleFactor *= _AliveBuffs[i].EntityScaleFactor;
                }
            }
            _ActivedEntityScaleFactor = Mathf.Clamp(scaleFactor, 0.1f, 100f);
        }
        if (!Mathf.Approximately(Master.BattleEntityScale, Master.Scale))
        {
            Master.StartBuffScaleEffect();
        }

    }

    /// <summary>
    /// 刷新BUFF执行方式
    /// </summary>
    public void RefreshBuffEffect()
    {
        if (false == _NeedRefreshBuffEffect)
        {
            return;
        }
        _NeedRefreshBuffEffect = false;
        if (_AliveBuffs.Count == 0)
        {
            return;
        }

        for (int i = 0; i < _BuffGroupBuffsList.Count; ++i)
        {
            List<Buff3> buffGroupList = _BuffGroupBuffsList[i];
            if (null == buffGroupList)
            {
                continue;
            }
            if (buffGroupList.Count > 0)
            {
                if (buffGroupList[0].Info.Cover == 4)
                {
                    // A lone buff in such a group runs if it has enough lifetime, without the
                    // near-end test used for larger groups.
                    if (buffGroupList.Count == 1)
                    {
                        if (!buffGroupList[0].BuffEffectIsExec && buffGroupList[0].LifeTimeRemainIsEnough)
                        {
                            buffGroupList[0].StartBuffEffect();
                        }
                    }
                    else
                    {
                        Buff3 kMaxCoverPriorityBuff = GetMaxCoverPriorityBuff(buffGroupList);
                        if (null != kMaxCoverPriorityBuff)
                        {
                            for (int jj = 0; jj < buffGroupList.Count; ++jj)
                            {
                                if (kMaxCoverPriorityBuff == buffGroupList[jj])
                                {
                                    if (!buffGroupList[jj].BuffEffectIsExec)
                                    {
                                        buffGroupList[jj].StartBuffEffect();
                                    }
                                }
                                else
                                {
                                    if (buffGroupList[jj].BuffEffectIsExec)
                                    {
                                        buffGroupList[jj].StopBuffEffect();
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int jj = 0; jj < buffGroupList.Count; ++jj)
                            {
                                if (buffGroupList[jj].BuffEffectIsExec)
                                {
                                    buffGroupList[jj].StopBuffEffect();
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int jj = 0; jj < buffGroupList.Count; ++jj)
                    {
                        if (!buffGroupList[jj].BuffEffectIsExec && buffGroupList[jj].LifeTimeRemainIsEnough)
                        {
                            buffGroupList[jj].StartBuffEffect();
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 获取覆盖优先级最高且不临近结束的BUFF
    /// </summary>
    /// <param name="_buffs"></param>
    /// <returns></returns>
    private static Buff3 GetMaxCoverPriorityBuff(List<Buff3> _buffs)
    {
        if (null == _buffs)
        {
            return null;
        }
        if (_buffs.Count == 0)
        {
            return null;
        }

        int iCoverPriority = -1;
        Buff3 kBuff = null;
        for (int i = 0; i < _buffs.Count; ++i)
        {
            if (_buffs[i].LifeTimeRemainIsNearEnd)
            {
                continue;
            }
            if (_buffs[i].Info.CoverPriority > iCoverPriority)
            {
                iCoverPriority = _buffs[i].Info.CoverPriority;
                kBuff = _buffs[i];
            }
        }
        return kBuff;
    }

    /// <summary>
    /// BuffIsExeced
    /// 
    /// 查询 Buff 是否生效Exec
    /// </summary>
    /// <param name="_buffUniqeID"></param>
    /// <returns></returns>
    public bool BuffIsExeced(int _buffUniqeID)
    {
        if (_AliveBuffs.Count == 0)
        {
            return false;
        }
        if (_AliveBuffsDict.ContainsKey(_buffUniqeID))
        {
            return _AliveBuffsDict[_buffUniqeID].BuffEffectIsExec;
        }
        else
        {
            return false;
        }
    }

    public bool TryGetAliveBuff(int _buffUniqeID, out Buff3 _buff)
    {
        return _AliveBuffsDict.TryGetValue(_buffUniqeID, out _buff);
    }

    public Buff3 GetAliveBuff(int _buffUniqeID)
    {
        Buff3 _buff = null;
        if (_AliveBuffsDict.TryGetValue(_buffUniqeID, out _buff))
        {
            return _buff;
        }
        return null;
    }

    public bool HasInfectedBuff
    {
        get
        {
            return _InfectedBuffs.Count > 0;
        }
    }

    /// <summary>
    /// 添加免疫组
    /// </summary>
    public void AddImmuneBuffGroup(int _buffGroupID)
    {
        if (_ImmuneBuffGroups.ContainsKey(_buffGroupID))
        {
            _ImmuneBuffGroups[_buffGroupID] = _ImmuneBuffGroups[_buffGroupID] + 1;
        }
        else
        {
            _ImmuneBuffGroups.Add(_buffGroupID, 1);
        }
    }
    /// <summary>
    /// 移除免疫组
    /// </summary>
    public void RemoveImmuneBuffGroup(int _buffGroupID)
    {
        if (_ImmuneBuffGroups.ContainsKey(_buffGroupID))
        {
            if (_ImmuneBuffGroups[_buffGroupID] > 1)
            {
                _ImmuneBuffGroups[_buffGroupID] = _ImmuneBuffGroups[_buffGroupID] - 1;
            }
            else
            {
                _ImmuneBuffGroups.Remove(_buffGroupID);
            }
        }
    }
    /// <summary>
    /// 校验免疫组
    /// </summary>
    public bool VerifyImmuneBuffGroup(int _buffGroupID)
    {
        if (_ImmuneBuffGroups.Count > 0)
        {
            return _ImmuneBuffGroups.ContainsKey(_buffGroupID);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sync Buff Control
    /// </summary>
    /// <param name="ChangeList"></param>
    public void SyncBuffs(BuffResult ChangeList)
    {
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            return;
        }
        if (SyncDelBuffs.Count > 0)
        {
            SyncDelBuffs.Clear();
        }

        // Del
        if (null != ChangeList.DelList && ChangeList.DelList.Count > 0)
        {
            List<int> DelList = ChangeList.DelList;
            for (int i = 0; i < DelList.Count; i++)
            {
                int iDel = DelList[i];
                if (false == SyncDelBuffs.ContainsKey(iDel))
                {
                    SyncDelBuffs.Add(iDel, iDel);
                }

                SyncStopBuff(iDel);
            }
        }

        // Add
        if (null != ChangeList.UpdateList && ChangeList.UpdateList.Count > 0)
        {
            List<BuffInfo> UpdateList = ChangeList.UpdateList;
            for (int i = 0; i < UpdateList.Count; i++)
            {
                BuffInfo info = UpdateList[i];
                if (SyncDelBuffs.ContainsKey(info.BuffIndex))
                {
                    continue;
                }

                if (HasBuff(info.BuffIndex))
                {
                    SyncBuffLifeTime(info.BuffIndex, ((float)(info.FinishTime - ViTimerInstance.SeverTime) / 100f));
                }
                else
                {
                    if (info.SrcBuff > 0)
                    {
                        SyncInfectBuff(info.BuffIndex, info.BuffTemplate, (ulong)info.SrcIndex, info.SrcBuff, ((float)(info.FinishTime - ViTimerInstance.SeverTime) / 100f), info.BuffLevel);
                    }
                    else
                    {
                        SyncAddBuff(info.BuffIndex, info.BuffTemplate, (ulong)info.SrcIndex, ((float)(info.FinishTime - ViTimerInstance.SeverTime) / 100f), info.BuffLevel);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 同步停止某个BUFF
    /// </summary>
    /// <param name="_kBuffUniqueID"></param>
    private void SyncStopBuff(int _kBuffUniqueID)
    {
        Buff3 kBuff = null;
        bool bRet = _AliveBuffsDict.TryGetValue(_kBuffUniqueID, out kBuff);
        if (bRet)
        {
            kBuff.End();
        }
    }

    /// <summary>
    /// 同步改变某个BUFF持续时间
    /// </summary>
    /// <param name="_kBuffUniqueID"></param>
    private void SyncBuffLifeTime(int _kBuffUniqueID, float _kBuffLifeTime)
    {
        Buff3 kBuff = null;
        bool bRet = _AliveBuffsDict.TryGetValue(_kBuffUniqueID, out kBuff);
        if (bRet)
        {
            kBuff.SyncBuffTime(_kBuffLifeTime);
        }
    }

    /// <summary>
    /// 同步添加某个BUFF
    /// </summary>
    /// <param name="_kBuffUniqueID"></param>
    /// <param name="_kBuffTemplate"></param>
    /// <param name="_kBuffLifeTime"></param>
    /// <param name="_iSpellLevel"></param>
    private void SyncAddBuff(int _kBuffUniqueID, int _kBuffTemplate, ulong _kCasterID, float _kBuffLifeTime, int _iSpellLevel)
    {
        GameBattleEntity kEntity = GameEntityManager.Get(_kCasterID);
        if (kEntity == null)
        {
            return;
        }

        BuffStruct3 kBuffTemplate = ViSealedDB<BuffStruct3>.GetData(_kBuffTemplate);
        if (kBuffTemplate == null)
        {
            return;
        }

        Buff3 kBuff = BuffCreator.Create(kBuffTemplate.EffectType, _kBuffUniqueID);
        if (kBuff != null)
        {
            BuffCreator.InitBuffBattleProperty(kBuff, kEntity, this);
            kBuff.Start(kBuffTemplate, _iSpellLevel, this, 0);
            kBuff.SyncBuffTime(_kBuffLifeTime);
        }
    }

    /// <summary>
    /// 同步BUFF继承的BUFF
    /// </summary>
    /// <param name="_kBuffUniqueID"></param>
    /// <param name="_kBuffTemplate"></param>
    /// <param name="_kCasterID"></param>
    /// <param name="_kInfectBuffID"></param>
    /// <param name="_kBuffLifeTime"></param>
    /// <param name="_iSpellLevel"></param>
    private void SyncInfectBuff(int _kBuffUniqueID, int _kBuffTemplate, ulong _kCasterID, int _kInfectBuffID,
        float _kBuffLifeTime, int _iSpellLevel)
    {
        GameBattleEntity kEntity = GameEntityManager.Get(_kCasterID);
        if (kEntity == null)
        {
            return;
        }

        Buff3 kInfectBuff = null; if (kEntity.TryGetAliveBuff(_kInfectBuffID, out kInfectBuff)) { } else { return; }
        BuffStruct3 kBuffTemplate = ViSealedDB<BuffStruct3>.GetData(_kBuffTemplate);
        if (kBuffTemplate == null)
        {
            return;
        }
        Buff3 kBuff = BuffCreator.Create(kBuffTemplate.EffectType, _kBuffUniqueID);
        if (kBuff != null)
        {
            BuffCreator.InitBuffBattleProperty(kBuff, kInfectBuff);
            kBuff.Start(kBuffTemplate, _iSpellLevel, this, 0);
            kBuff.SyncBuffTime(_kBuffLifeTime);
        }
    }

    /// <summary>
    /// AddBuff函数用于BUFF被动技能
    /// 
    /// GameBattleEntity.Buff一个函数足够兼容了普通Buff和被动技能Buff
    /// </summary>
    public void AddBuff(Buff3 kBuff)
    {
        if (!CanExecDamageCalculator)
        {
            return;
        }

        _NeedRefreshBuffEffect = true;
        _AliveBuffs.Add(kBuff);
        _AliveBuffsDict.Add(kBuff.GetID(), kBuff);
        _NewBuffs.Add(kBuff);
        //控制类BUFF
        if (kBuff.Info.Control == 1)
        {
            _ControlTypeBuffs.Add(kBuff);
            _ControlTypeBuffDict.Add(kBuff.GetID(), kBuff);
        }
        if (kBuff.Info.InfectedBuff > 0)
        {
            _InfectedBuffs.Add(kBuff);
        }
        if (kBuff.Info.ChangeMonster > 0)
        {
            // _AddBuffToAvatarModelBuff still checks the avatar template and controller type, so a
            // buff with ChangeMonster set may stay out of the transformation list.
            _AddBuffToAvatarModelBuff(kBuff);
        }
        _AddBuffToBuffGroup(kBuff);
        _AddBuffToTemplateGroup(kBuff);
        _AddBuffToAvatarLayerBuff(kBuff);
    }


    /// <summary>
    /// 删除某个BUFF
    /// </summary>
    /// <param name="kBuff"></param>
    public void RemoveBuff(Buff3 kBuff)
    {
        _NeedRefreshBuffEffect = true;

        if (BattleMasterExecutedControlBuff == kBuff)
        {
            BattleMasterExecutedControlBuff = null;
        }

        _RemoveBuffFromAvatarLayerBuff(kBuff);
        _RemoveBuffFromTemplateBuff(kBuff);
        _RemoveBuffFromBuffGroup(kBuff);
        _RemoveBuffFromAvatarModelBuff(kBuff);

        if (kBuff.Info.Control == 1)
        {
            _ControlTypeBuffs.Remove(kBuff);
            _ControlTypeBuffDict.Remove(kBuff.GetID());
        }

        if (kBuff.Info.InfectedBuff > 0)
        {
            _InfectedBuffs.Remove(kBuff);
        }

        if (_NewBuffs.Count > 0)
        {
            _NewBuffs.Remove(kBuff);
        }

        _AliveBuffsDict.Remove(kBuff.GetID());
        _AliveBuffs.Remove(kBuff);
    }

    /// <summary>
    /// 实体死亡，清除角色BUFF
    /// </summary>
    public void ClearBuff()
    {
        ResetTranAvatarEffect();
        if (BuffIsClearing)
        {
            return;
        }
        BuffIsClearing = true;
        //设置buff缩放比例为1.f
        _ActivedEntityScaleFactor = 1f;
        mExecControlBuffCount = 0;
        _NeedRefreshBuffEffect = false;
        _NeedReCalcEntityScaleFactor = true;
        if (_AliveBuffs.Count > 0)
        {
            _TempBuffs.Clear();
            for (int kk = 0; kk < _AliveBuffs.Count; ++kk)
            {
                _TempBuffs.Add(_AliveBuffs[kk]);
            }
            for (int kk = 0; kk < _TempBuffs.Count; kk++)
            {
                _TempBuffs[kk].End();
            }
        }
        BattleMasterExecutedControlBuff = null;
        if (_TemplateGroupBuffs.Count > 0)
        {
            _TemplateGroupBuffs.Clear();
        }
        if (_BuffGroupBuffs.Count > 0)
        {
            _BuffGroupBuffs.Clear();
        }
        if (_BuffGroupBuffsList.Count > 0)
        {
            _BuffGroupBuffsList.Clear();
        }
        if (_ImmuneBuffGroups.Count > 0)
        {
            _ImmuneBuffGroups.Clear();
        }
        if (_InfectedBuffs.Count > 0)
        {
            _InfectedBuffs.Clear();
        }
        if (_AliveBuffs.Count > 0)
        {
            _AliveBuffs.Clear();
        }
        if (_AliveBuffsDict.Count > 0)
        {
            _AliveBuffsDict.Clear();
        }
        if (_ControlTypeBuffs.Count > 0)
        {
            _ControlTypeBuffs.Clear();
        }
        if (_ControlTypeBuffDict.Count > 0)
        {
            _ControlTypeBuffDict.Clear();
        }
        if (_TempBuffs.Count > 0)
        {
            _TempBuffs.Clear();
        }
        if (_NewBuffs.Count > 0)
        {
            _NewBuffs.Clear();
        }
        if (_AvatarModelTypeBuffs.Count > 0)
        {
            _AvatarModelTypeBuffs.Clear();
        }
        // Stops controller-side layer buffs before the units are discarded, since the discarded
        // units could no longer drive the stop in RefreshAvatarLayerBuff.
        StopAllAvatarLayerBuffs();
        if (_AvatarLayerBuffAction.Count > 0)
        {
            for (int i = 0; i < _AvatarLayerBuffAction.Count; i++)
            {
                AvatarLayerBuffUnit.Discard(_AvatarLayerBuffAction[i]);
            }
            _AvatarLayerBuffAction.Clear();
            _AvatarLayerBuffActionDict.Clear();
        }
        _DamageTransitions = 0f;
        //清空状态.
        BuffIsClearing = false;
    }

    #region AvatarBuff
    /// <summary>
    /// The dictionary and the list hold the same units; the dictionary finds them by buff ID, and
    /// the list gives RefreshAvatarLayerBuff its order.
    /// </summary>
    private Dictionary<int, AvatarLayerBuffUnit> _AvatarLayerBuffActionDict = new Dictionary<int, AvatarLayerBuffUnit>();
    private List<AvatarLayerBuffUnit> _AvatarLayerBuffAction = new List<AvatarLayerBuffUnit>();
    /// <summary>
    /// Static scratch list shared by every entity; it is filled and cleared inside a single
    /// RefreshAvatarLayerBuff call.
    /// </summary>
    public static List<AvatarLayerBuffUnit> _TempAvatarBuffAction = new List<AvatarLayerBuffUnit>();
    /// <summary>
    /// Only buffs added through AddBuff have a unit; for any other ID the call does nothing.
    /// </summary>
    public void StartAvatarLayerBuff(int _BuffID, bool _Control)
    {
        AvatarLayerBuffUnit kUnit = null;
        if (_AvatarLayerBuffActionDict.TryGetValue(_BuffID, out kUnit))
        {
            _NeedRefreshAvatarBuff = true;
            kUnit.Action = AvatarLayerBuffUnit.BuffAction.StartAvatarBuff;
            kUnit.Control = _Control;
        }
    }

    public void StopAvatarLayerBuff(int _BuffID)
    {
        AvatarLayerBuffUnit kUnit = null;
        if (_AvatarLayerBuffActionDict.TryGetValue(_BuffID, out kUnit))
        {
            _NeedRefreshAvatarBuff = true;
            kUnit.Action = AvatarLayerBuffUnit.BuffAction.StopAvatarBuff;
            kUnit.Control = false;
        }
    }

    /// <summary>
    /// 刷新Avatar层面的buff
    /// 
    /// 同时每一次执行健壮性要做好  不能存在判定失误的情况 
    /// DESTROY   DISABLE ADD   STOP    
    /// </summary> 
    protected void RefreshAvatarLayerBuff()
    {
        if (false == VerifyMaster)
        {
            return;
        }
        if (_AvatarLayerBuffAction.Count == 0)
        {
            if (HasAvatarLayerBuff)
            {
                StopAllAvatarLayerBuffs();
            }
            _NeedRefreshAvatarBuff = false;
            return;
        }
        if (IsDead)
        {
            if (HasAvatarLayerBuff)
            {
                StopAllAvatarLayerBuffs();
            }
            _NeedRefreshAvatarBuff = false;
            return;
        }
        if (false == IsActived)
        {
            if (HasAvatarLayerBuff)
            {
                StopAllAvatarLayerBuffs();
            }
            _NeedRefreshAvatarBuff = false;
            return;
        }
        if (!_NeedRefreshAvatarBuff)
        {
            return;
        }

        _NeedRefreshAvatarBuff = false;

        _TempAvatarBuffAction.Clear();
        // 说明 Avatar层的角色 必须进行层的BUFF改变
        // 说明层上面的 所有BUFF必须 检查一次
        for (int i = 0; i < _AvatarLayerBuffAction.Count; i++)
        {
            _TempAvatarBuffAction.Add(_AvatarLayerBuffAction[i]);
        }
        // Walks a snapshot because Discard removes units from _AvatarLayerBuffAction during the
        // loop.
        for (int i = 0; i < _TempAvatarBuffAction.Count; ++i)
        {
            AvatarLayerBuffUnit kUnit = _TempAvatarBuffAction[i];//主角拥有的buff列表
            if (kUnit.Action == AvatarLayerBuffUnit.BuffAction.StopAvatarBuff)
            {
                if (VerifyAvatarLayerBuff(kUnit.BuffID))
                {
                    Master.StopBuff(kUnit.BuffID);
                }
            }
            else if (kUnit.Action == AvatarLayerBuffUnit.BuffAction.Discard)
            {
                if (VerifyAvatarLayerBuff(kUnit.BuffID))
                {
                    Master.StopBuff(kUnit.BuffID);
                }
                _AvatarLayerBuffActionDict.Remove(kUnit.BuffID);
                _AvatarLayerBuffAction.Remove(kUnit);
                AvatarLayerBuffUnit.Discard(kUnit);
            }
            else if (kUnit.Action == AvatarLayerBuffUnit.BuffAction.StartAvatarBuff)
            {
                if (false == VerifyAvatarLayerBuff(kUnit.BuffID))
                {
                    Master.StartBuff(kUnit.BuffTemplate, kUnit.BuffID, kUnit.Control);
                }
            }
        }
        _TempAvatarBuffAction.Clear();
    }
    /// <summary>
    /// 有变身效果的BUFF
    /// </summary>
    /// <param name="kBuff">Buff信息</param>
    /// <returns>是否有效</returns>
    private bool _CanAddAvatarModelBuff(Buff3 kBuff)
    {
        /* 有效性校验 */
        if (0 == kBuff.MonsterAvatar)
        {
            HayUtil.Debug.LogError("[Buff TranAvatar模板号无效][忽略变形][Entity: " + ID
                     + " ][Template: " + TemplateID + " ][Name: " + Name + " ][BuffID: " + kBuff.Info.ID
                     + " ][Buff Name: " + kBuff.Info.Name + " ]");

            return false;
        }
        if (!cCharacterManager.Instance.ValidTemplate(kBuff.MonsterAvatar))
        {
            HayUtil.Debug.LogError("[Buff TranAvatar配置数据不存在][忽略变形][Entity: " + ID
                     + " ][Template: " + TemplateID + " ][Name: " + Name + " ][BuffID: " + kBuff.Info.ID
                     + " ][Buff Name: " + kBuff.Info.Name + " ][MonsterAvatar: " + kBuff.MonsterAvatar + " ]");

            return false;
        }
        if (!cCharacterManager.IsBattleEntityTranAvatar(kBuff.MonsterAvatar))
        {
            HayUtil.Debug.LogError("[怪物配置数据类别不是TranAvatar类别][忽略变形][Entity: " + ID
                     + " ][Template: " + TemplateID + " ][Name: " + Name + " ][BuffID: " + kBuff.Info.ID
                     + " ][Buff Name: " + kBuff.Info.Name + " ][MonsterAvatar: " + kBuff.MonsterAvatar + " ]");

            return false;
        }
        /* 行为类型整理 */
        if (null == Master)
        {
            HayUtil.Debug.LogError("[BattleEntity当前没有Avatar实例][忽略变形][Entity: " + ID
               + " ][Template: " + TemplateID + " ][Name: " + Name + " ][BuffID: " + kBuff.Info.ID
               + " ][Buff Name: " + kBuff.Info.Name + " ][MonsterAvatar: " + kBuff.MonsterAvatar + " ]");

            return false;
        }

        if (IsDead)
        {
            return false;
        }

        if ((Master is cHeroController)
            || (Master is cSummonBattleCharacterController)
            || (Master is cStandardBattleCharacterController))//英雄、召唤物和标准战斗角色可以适用变身BUFF
        {
            return true;
        }
        else
        {
            HayUtil.Debug.LogError("[BattleEntity显示实例类型不支持变身][忽略变形][Entity: " + ID
                + " ][Template: " + TemplateID + " ][Name: " + Name + " ][BuffID: " + kBuff.Info.ID
                + " ][Buff Name: " + kBuff.Info.Name + " ]");

            return false;
        }
    }
    /// <summary>
    /// 添加变身Buff到变身列表
    /// </summary>
    /// <param name="kBuff">Buff信息</param>
	protected void _AddBuffToAvatarModelBuff(Buff3 kBuff)
    {
        if (false == _CanAddAvatarModelBuff(kBuff))
        {
            return;
        }
        _AvatarModelTypeBuffs.Add(kBuff);
    }
    /// <summary>
    /// 把变身Buff从列表中移除
    /// </summary>
    /// <param name="kBuff">Buff信息</param>
    protected void _RemoveBuffFromAvatarModelBuff(Buff3 kBuff)
    {
        if (kBuff.Info.ChangeMonster > 0)
        {
            if (_AvatarModelTypeBuffs.Contains(kBuff))
            {
                _AvatarModelTypeBuffs.Remove(kBuff);
            }
        }
    }
    /// <summary>
    /// 把Buff添加到表现BUFF控制列表
    /// </summary>
    /// <param name="kBuff">Buff信息</param>
    protected void _AddBuffToAvatarLayerBuff(Buff3 kBuff)
    {
        AvatarLayerBuffUnit kUnit = AvatarLayerBuffUnit.GetInstance();
        kUnit.Action = AvatarLayerBuffUnit.BuffAction.STBY;
        kUnit.BuffID = kBuff.GetID();
        kUnit.BuffTemplate = kBuff.Info.ID;
        kUnit.Control = false;
        _AvatarLayerBuffActionDict.Add(kUnit.BuffID, kUnit);
        _AvatarLayerBuffAction.Add(kUnit);
    }
    /// <summary>
    /// 把Buff从表现BUFF控制列表中移除
    /// </summary>
    /// <param name="kBuff">Buff信息</param>
    protected void _RemoveBuffFromAvatarLayerBuff(Buff3 kBuff)
    {
        AvatarLayerBuffUnit kUnit = null;
        if (_AvatarLayerBuffActionDict.TryGetValue(kBuff.GetID(), out kUnit))
        {
            _NeedRefreshAvatarBuff = true;
            kUnit.Action = AvatarLayerBuffUnit.BuffAction.Discard;
            kUnit.Control = false;
        }
    }
    /// <summary>
    /// 将BUFF按照模板分组
    /// </summary>
    protected void _AddBuffToTemplateGroup(Buff3 kBuff)
    {
        List<Buff3> buffArray = null;
        if (_TemplateGroupBuffs.TryGetValue(kBuff.Info.ID, out buffArray))
        {
            buffArray.Add(kBuff);
        }
        else
        {
            buffArray = new List<Buff3>();
            buffArray.Add(kBuff);
            _TemplateGroupBuffs.Add(kBuff.Info.ID, buffArray);
        }
    }

    /// <summary>
    /// 将BUFF按照组分组
    /// </summary>
    protected void _AddBuffToBuffGroup(Buff3 kBuff)
    {

        List<Buff3> buffArray = null;
        if (_BuffGroupBuffs.TryGetValue(kBuff.Info.BuffGroup, out buffArray))
        {
            buffArray.Add(kBuff);
        }
        else
        {
            buffArray = new List<Buff3>();
            buffArray.Add(kBuff);
            _BuffGroupBuffs.Add(kBuff.Info.BuffGroup, buffArray);
            _BuffGroupBuffsList.Add(buffArray);
        }
    }
    /// <summary>
    /// 将BUFF从模板分组的数组中移除
    /// </summary>
    protected void _RemoveBuffFromTemplateBuff(Buff3 kBuff)
    {

        List<Buff3> buffArray = null;
        if (!_TemplateGroupBuffs.TryGetValue(kBuff.Info.ID, out buffArray))
        {
            return;
        }
        buffArray.Remove(kBuff);
    }
    /// <summary>
    /// 将BUFF从分组的数组中移除
    /// </summary>
    protected void _RemoveBuffFromBuffGroup(Buff3 kBuff)
    {
        List<Buff3> buffArray = null;
        if (!_BuffGroupBuffs.TryGetValue(kBuff.Info.BuffGroup, out buffArray))
        {
            return;
        }
        buffArray.Remove(kBuff);
    }

    #endregion

    /// <summary>
    /// 开始前摇 增加硬直
    /// </summary>
    public void BeginLeading(uint uiSpellTemplateID)
    {
        SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
        if (null == kSpell || kSpell.IsLeadingRigidityEmpty())
        {
            return;
        }
        int iLeadingRigidity = kSpell.LeadingRigidity + GetSpellLevel(uiSpellTemplateID) * kSpell.LRAdd;
        ModValue(PropertyIndex.BreakDefence, iLeadingRigidity);
    }

    /// <summary>
    /// 结束前摇 移除硬直
    /// </summary>
    public void EndLeading(uint uiSpellTemplateID)
    {
        SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
        if (null == kSpell || kSpell.IsLeadingRigidityEmpty())
        {
            return;
        }
        int iLeadingRigidity = kSpell.LeadingRigidity + GetSpellLevel(uiSpellTemplateID) * kSpell.LRAdd;
        ModValue(PropertyIndex.BreakDefence, -iLeadingRigidity);
    }

    /// <summary>
    /// 开始施法 增加硬直
    /// </summary>
    public void BeginSing(uint uiSpellTemplateID)
    {
        SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
        if (null == kSpell || kSpell.IsSingRigidityEmpty())
        {
            return;
        }
        int iSingRigidity = kSpell.SingRigidity + GetSpellLevel(uiSpellTemplateID) * kSpell.SRAdd;
        ModValue(PropertyIndex.BreakDefence, iSingRigidity);
    }

    /// <summary>
    /// 结束施法 移除硬直
    /// </summary>
    public void EndSing(uint uiSpellTemplateID)
    {
        SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
        if (null == kSpell || kSpell.IsSingRigidityEmpty())
        {
            return;
        }
        int iSingRigidity = kSpell.SingRigidity + GetSpellLevel(uiSpellTemplateID) * kSpell.SRAdd;
        ModValue(PropertyIndex.BreakDefence, -iSingRigidity);
    }

    /// <summary>
    /// 查询战技等级
    /// </summary>
    public int GetSpellLevel(uint uiSpellTemplateID)
    {
        if (IsNPC)
        {
            return MonsterCommonSpellLevel;
        }
        if (null == BattleSkillLevelDict)
        {
            return 0;
        }
        int iLevel = 0;
        if (BattleSkillLevelDict.TryGetValue((int)uiSpellTemplateID, out iLevel))
        {
            return iLevel;
        }
        return 0;
    }

    /// <summary>
    /// 记录战技等级
    /// </summary>
    public void BattleEntityAddSkill(int SpellID)
    {
        if (null == BattleSkillLevelDict)
        {
            BattleSkillLevelDict = new Dictionary<int, int>();
        }
        int iSpellLevel = AttributeControler.Instance.GetSkillLevel(_Info._HeroProperty, SpellID);
        if (BattleSkillLevelDict.ContainsKey(SpellID))
        {
            BattleSkillLevelDict[SpellID] = iSpellLevel;
        }
        else
        {
            BattleSkillLevelDict.Add(SpellID, iSpellLevel);
        }
    }

    /// <summary>
    /// 初始化战技槽开放表
    /// 
    /// 英雄按技能开放状态设定，怪物全部开放
    /// </summary>
	public void InitSpell()
    {
        BattleSkillSlotValidTable = new bool[11][];
        for (int i = 0; i < BattleSkillSlotValidTable.Length; ++i)
        {
            BattleSkillSlotValidTable[i] = new bool[CharacterConfigDefine.MaxSkillSlot];
        }

        if (IsHero)
        {
            bool[] aryVal = BattleSkillSlotValidTable[0];
            UICommon.GetSkillOpenState(_Info._HeroProperty,
                ref aryVal[0],
                ref aryVal[1],
                ref aryVal[2],
                ref aryVal[3],
                ref aryVal[4]);
            for (int i = 1; i < BattleSkillSlotValidTable.Length; ++i)
            {
                aryVal = BattleSkillSlotValidTable[i];
                for (int j = 0; j < aryVal.Length; ++j)
                {
                    aryVal[j] = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < BattleSkillSlotValidTable.Length; ++i)
            {
                bool[] aryVal = BattleSkillSlotValidTable[i];
                for (int j = 0; j < aryVal.Length; ++j)
                {
                    aryVal[j] = true;
                }
            }
        }
    }

    /// <summary>
    /// SkillSlotIsValid
    /// 
    /// BOSS模式专用
    /// </summary>
	public bool SkillSlotIsValid(int _skillSection, int _skillSlot)
    {
        if (IsNPC)
        {
            return true;
        }
        if (EntityControlType == LocalEntityControlMode.LECM_REMOTESLAVE)
        {
            return true;
        }
        if (null == BattleSkillSlotValidTable)
        {
            return true;
        }
        return BattleSkillSlotValidTable[_skillSection][_skillSlot];
    }

    /// <summary>
    /// 覆盖旧的Buff
    /// </summary>
    public void Cover(BuffStruct3 kNewBuffInfo)
    {
        List<Buff3> buffGroupList = null;
        if (!_BuffGroupBuffs.TryGetValue(kNewBuffInfo.BuffGroup, out buffGroupList))
        {
            return;
        }
        while (buffGroupList.Count > 0)
        {
            Buff3 kBuff = buffGroupList[0];
            kBuff.End();
        }
    }

    /// <summary>
    /// 同类叠加
    /// </summary>
    /// <param name="kNewBuffInfo"></param>
    public void Overlay(BuffStruct3 kNewBuffInfo)
    {
        List<Buff3> buffGroupList = null;
        if (!_BuffGroupBuffs.TryGetValue(kNewBuffInfo.BuffGroup, out buffGroupList))
        {
            return;
        }
        for (int i = 0; i < buffGroupList.Count; ++i)
        {
            Buff3 kBuff = buffGroupList[i];
            kBuff.ResetTime(kNewBuffInfo.LifeTime);
        }
    }

    /// <summary>
    /// 计算吸收血量 吸收血量不全 不考虑扣血 只考虑加血效果
    /// </summary>
    /// <param name="hp"></param>
    /// <returns>第一个: Buff被动吸收值</returns>
    public int AbsorbHP(int hp, bool _IsSkillExport)
    {
        int AbosorbHP = hp;
        if (_AliveBuffs.Count > 0)
        {
            for (int i = 0; i < _AliveBuffs.Count; ++i)
            {
                Buff3 kBuff = _AliveBuffs[i];
                if (!kBuff.BuffEffectIsExec)
                {
                    continue;
                }
                if (kBuff.Info.EffectType == 5)//吸血buff
                {
                    AbosorbHP += kBuff.AbosorbHP(hp, _IsSkillExport);
                    return AbosorbHP;
                }
            }
        }
        return AbosorbHP;
    }
    #region 全吸回血
    /// <summary>
    /// 全额吸收
    /// </summary>
    /// <returns></returns>
    public int FullAbsorbHP(int hp, bool _IsSkillExport)
    {
        int AbosorbHP = hp;
        if (_AliveBuffs.Count > 0)
        {
            for (int i = 0; i < _AliveBuffs.Count; ++i)
            {
                Buff3 kBuff = _AliveBuffs[i];
                if (!kBuff.BuffEffectIsExec)
                {
                    continue;
                }
                if (kBuff.Info.EffectType == 20)//立即回血
                {
                    AbosorbHP += kBuff.AbosorbHP(hp, _IsSkillExport);
                    return AbosorbHP;
                }
            }
        }
        return AbosorbHP;
    }

    #endregion
    #region 庇护

    /// <summary>
    /// 伤害转化为自身治疗值
    /// </summary>
    public void TransitionDamageToSelfCure(int _damageVal)
    {
        if (_DamageTransitions <= 0f)
        {
            return;
        }
        _damageVal = Mathf.Abs(_damageVal);
        if (_damageVal == 0)
        {
            return;
        }
        int iDeltaHP = (int)(_damageVal * _DamageTransitions);
        if (iDeltaHP <= 0)
        {
            return;
        }

        DamageDisplayType damageDisplay = DamageDisplayType.DAMAGE_DISPLAY_CURE;

        if (GetHP() != GetHPMax())
        {
            if (GameWorld.DisableConfirmationLocalDamageResult)
            {
                if (DamageDisplayHelper.VerifyUIEffectDisplay(GetFaction(), EntityControlType, GetFaction(), EntityControlType,
                   DamageUIEffectDisplayMode.LocalResult))
                {
                    DamageDisplayHelper.DamageDisplay(ID, GetFaction()
                    , damageDisplay, iDeltaHP);
                }
            }
            else
            {
                DamageDisplayHelper.DamageDisplay(ID, GetFaction()
                , damageDisplay, iDeltaHP);
            }
        }

        SkillExportDataSerializeModule.AddSkillExportSerializeData(
            ID, EntityControlType, GetFaction(), IsSummon, SummonMasterID, SummonMasterEntityType,
            ID, EntityControlType, GetFaction(), IsSummon, SummonMasterID, SummonMasterEntityType,
            SkillExportDataSerializeModule.ExportType.BUFF,
            0, 0, 0, iDeltaHP, 0, false, true, false, false, false, false, false, false, false, false);

        ModHP(iDeltaHP, default(SyncHPInfo), HitRet.HIT_RET_NULL, true, false);
    }

    public float DamageTransitions
    {
        get
        {
            return _DamageTransitions;
        }
    }

    /// <summary>
    /// Negative inputs are clamped to 0, so adding can never lower the total.
    /// </summary>
    public void AddDamageTransitions(float _damageTransitions)
    {
        _DamageTransitions = _DamageTransitions + Mathf.Clamp(_damageTransitions, 0f, float.MaxValue);
    }
    public void DecDamageTransitions(float _damageTransitions)
    {
        // The result is clamped at 0, so removing more than was added leaves 0 instead of a
        // negative fraction.
        _DamageTransitions = _DamageTransitions - Mathf.Clamp(_damageTransitions, 0f, float.MaxValue);
        _DamageTransitions = Mathf.Clamp(_DamageTransitions, 0f, float.MaxValue);
    }
    #endregion

    #region BUFF同步Mask
    /// <summary>
    /// Dictionary.Add throws if the controller reports the same buff ID twice without unregistering
    /// it.
    /// </summary>
    public void RegisterAvatarLayerBuff(int _BuffID, int _BuffTemplate)
    {
        _AvatarLayerBuffs.Add(_BuffID, _BuffTemplate);
    }
    public void UnregisterAvatarLayerBuff(int _BuffID)
    {
        _AvatarLayerBuffs.Remove(_BuffID);
    }
    protected bool VerifyAvatarLayerBuff(int _BuffID)
    {
        return _AvatarLayerBuffs.ContainsKey(_BuffID);
    }
    protected bool HasAvatarLayerBuff
    {
        get
        {
            return _AvatarLayerBuffs.Count > 0;
        }
    }

    /// <summary>
    /// Copies the IDs the controller still holds as valid before stopping them, because a stop may
    /// unregister the buff and change _AvatarLayerBuffs while it is being walked. Without a
    /// controller nothing is stopped and the registry is left as it is.
    /// </summary>
    protected void StopAllAvatarLayerBuffs()
    {
        if (null != Master)
        {
            if (_AvatarLayerBuffs.Count > 0)
            {
                _TempAvatarLayerBuffs.Clear();
                foreach (var kv in _AvatarLayerBuffs)
                {
                    if (Master.BuffIsValid(kv.Key))
                    {
                        _TempAvatarLayerBuffs.Add(kv.Key);
                    }
                }
                if (_TempAvatarLayerBuffs.Count > 0)
                {
                    for (int i = 0; i < _TempAvatarLayerBuffs.Count; ++i)
                    {
                        Master.StopBuff(_TempAvatarLayerBuffs[i]);
                    }
                }
                _TempAvatarLayerBuffs.Clear();
            }
        }

    }
    /// <summary>
    /// Static scratch list shared by all entities; it is filled and emptied inside one
    /// StopAllAvatarLayerBuffs call.
    /// </summary>
    public static List<int> _TempAvatarLayerBuffs = new List<int>();
    #endregion

    #region GameBattleEntity.Master.Avatar

    /// <summary>
    /// 绑定显示主机
    /// </summary>
    /// <param name="_host"></param>
    public void BindMasterController(iCharacterControllerBaseInterface _host)
    {
        if (null == _host)
        {
            return;
        }
        _kBindAvatarController = _host;
        _BattleHostIsValid = true;
    }

    /// <summary>
    /// 解除绑定显示主机
    /// </summary>
    public void UnbindMasterController()
    {
        _BattleHostIsValid = false;
        _kBindAvatarController = null;
    }

    /// <summary>
    /// Entity 查询关联的Avatar主机
    /// </summary>
    public iCharacterControllerBaseInterface Master
    {
        get
        {
            if (null == _kBindAvatarController)
            {
                _kBindAvatarController = cCharacterManager.GetCharacterInAllGroup(ID);
            }
            return _kBindAvatarController;
        }
    }

    public bool VerifyMaster
    {
        get
        {
            return (null != Master);
        }
    }

    /// <summary>
    /// Same as VerifyMaster; BattleHostIsValid is the separate flag set by binding.
    /// </summary>
    public bool MasterIsValid
    {
        get
        {
            return (VerifyMaster);
        }
    }

    /// <summary>
    /// Only LocalHero and LocalEnemy count as battle entities, and mutiny does not change this
    /// because eFaction is read, not eBattleFaction.
    /// </summary>
    public bool IsBattleEntity
    {
        get
        {
            switch (eFaction)
            {
                case Faction.LocalHero:
                case Faction.LocalEnemy:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// 强制把BattleEntity从变化形态恢复为最初Avatar
    /// </summary>
    public bool ForceRestoreAvatarFromMonsterAvatar()
    {
        if (IsDead)
        {
            HayUtil.Debug.LogError("[Battle Entity死亡状态,不能变身!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ]");
            return false;
        }
        uint NewAvatarID = TemplateID;
        if (MasterBindAvatar == NewAvatarID)
        {
            HayUtil.Debug.LogError("[Battle Entity Avatar和当前相同!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");
            return false;
        }
        if (!cCharacterManager.HasCharacter(ID))
        {
            HayUtil.Debug.LogError("[Battle Entity没有创建角色实例!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");
            return false;
        }
        if (!cCharacterManager.Instance.ValidTemplate(NewAvatarID))
        {
            HayUtil.Debug.LogError("[Battle Entity NewAvatar无效!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");
            return false;
        }

        if (BattleMasterExecutedControlBuff != null)
        {
            BattleMasterExecutedControlBuff.StopControlAction();
            BattleMasterExecutedControlBuff = null;
        }
        StopAllAvatarLayerBuffs();
        if (!string.IsNullOrEmpty(RestoreAvatarEffectName) && (RestoreAvatarEffectLenght > 0) && MasterIsValid)
        {
            Vector3 kPos = Master.RootPosition;
            kPos.y = Master.LastStandValidGroundHeight;
            PlayNormalEffect(kPos, RestoreAvatarEffectName, RestoreAvatarEffectLenght);
        }

        // Dropped before the swap, so Master looks the controller up again afterwards.
        _kBindAvatarController = null;
        // send message
        if (!cCharacterManager.Instance.BattleEntityRestoreAvatarFromTranAvatar(ID))
        {
            return false;
        }

        _MasterBindAvatar = NewAvatarID;
        _NeedRefreshAvatarBuff = true;
        _NeedReCalcEntityScaleFactor = true;
        _NeedRefreshMasterBattleCamp = true;
        return true;
    }

    /// <summary>
    /// 把BattleEntity从变化形态恢复为 Avatar Buff
    /// </summary>
    public bool RestoreAvatarFromMonsterAvatar()
    {

        if (IsDead)
        {
            HayUtil.Debug.LogError("[Battle Entity死亡状态,不能变身!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ]");
            return false;
        }
        uint NewAvatarID = TemplateID;
        if (MasterBindAvatar == NewAvatarID)
        {
            HayUtil.Debug.LogError("[Battle Entity Avatar和当前相同!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");

            return false;
        }
        if (!cCharacterManager.HasCharacter(ID))
        {
            HayUtil.Debug.LogError("[Battle Entity没有创建角色实例!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");

            return false;
        }
        if (!cCharacterManager.Instance.ValidTemplate(NewAvatarID))
        {
            HayUtil.Debug.LogError("[Battle Entity NewAvatar无效!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + NewAvatarID + " ]");
            return false;
        }

        if (BattleMasterExecutedControlBuff != null)
        {
            BattleMasterExecutedControlBuff.StopControlAction();
            BattleMasterExecutedControlBuff = null;
        }
        StopAllAvatarLayerBuffs();
        if (!string.IsNullOrEmpty(RestoreAvatarEffectName) && (RestoreAvatarEffectLenght > 0) && MasterIsValid)
        {
            Vector3 kPos = Master.RootPosition;
            kPos.y = Master.LastStandValidGroundHeight;
            PlayNormalEffect(kPos, RestoreAvatarEffectName, RestoreAvatarEffectLenght);
        }

        _kBindAvatarController = null;
        // send message
        if (!cCharacterManager.Instance.BattleEntityRestoreAvatarFromTranAvatar(ID))
        {
            return false;
        }

        _MasterBindAvatar = NewAvatarID;
        _NeedRefreshAvatarBuff = true;
        _NeedReCalcEntityScaleFactor = true;
        _NeedRefreshMasterBattleCamp = true;
        return true;
    }

    /// <summary>
    /// 把BattleEntity变身为Monster Avatar
    /// </summary>
    /// <param name="_NewAvatarTemplate"></param>
    /// <returns></returns>
    public bool TranToMonsterAvatar(uint _NewAvatarTemplate)
    {

        if (IsDead)
        {
            HayUtil.Debug.LogError("[Battle Entity死亡状态,不能变身!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + _NewAvatarTemplate + " ]");

            return false;
        }
        if (MasterBindAvatar == _NewAvatarTemplate)
        {
            HayUtil.Debug.LogError("[Battle Entity Avatar和当前相同!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + _NewAvatarTemplate + " ]");

            return false;
        }
        if (!cCharacterManager.HasCharacter(ID))
        {
            HayUtil.Debug.LogError("[Battle Entity没有创建角色实例!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + _NewAvatarTemplate + " ]");

            return false;
        }
        if (!cCharacterManager.Instance.ValidTemplate(_NewAvatarTemplate))
        {
            HayUtil.Debug.LogError("[Battle Entity NewAvatar无效!忽略本次操作!][UniqueID: " + ID
            + " ][Name: " + Name + " ][Avatar: "
            + TemplateID + " ][NewAvatar: " + _NewAvatarTemplate + " ]");

            return false;
        }

        if (BattleMasterExecutedControlBuff != null)
        {
            BattleMasterExecutedControlBuff.StopControlAction();
            BattleMasterExecutedControlBuff = null;
        }
        StopAllAvatarLayerBuffs();
        if (!string.IsNullOrEmpty(TranAvatarEffectName) && (TranAvatarEffectLenght > 0) && MasterIsValid)
        {
            Vector3 kPos = Master.RootPosition;
            kPos.y = Master.LastStandValidGroundHeight;
            PlayNormalEffect(kPos, TranAvatarEffectName, TranAvatarEffectLenght);
        }

        _kBindAvatarController = null;
        // send message
        if (!cCharacterManager.Instance.BattleEntityTranToMonsterAvatar(ID, _NewAvatarTemplate))
        {
            return false;
        }

        _MasterBindAvatar = _NewAvatarTemplate;
        _NeedRefreshAvatarBuff = true;
        _NeedReCalcEntityScaleFactor = true;
        _NeedRefreshMasterBattleCamp = true;

        return true;
    }

    #endregion

    #region BuffLifeTimeDecreaseFactor

    /// <summary>
    /// Built once, on the first query, from ConstValue.DecreaseableLifeBuffGroup, with duplicates
    /// skipped; later changes to that list are not seen.
    /// </summary>
    private static Dictionary<int, int> DecreaseableLifeBuffGroupDict = null;
    public static bool IsDecreaseableLifeBuff(int _buffGroup)
    {
        if (null == DecreaseableLifeBuffGroupDict)
        {
            DecreaseableLifeBuffGroupDict = new Dictionary<int, int>(new Int32Compare());
            List<int> LocalTmpIntValue = ConstValue.DecreaseableLifeBuffGroup.Value;
            foreach (int iVal in LocalTmpIntValue)
            {
                if (!DecreaseableLifeBuffGroupDict.ContainsKey(iVal))
                {
                    DecreaseableLifeBuffGroupDict.Add(iVal, iVal);
                }
            }
        }
        return DecreaseableLifeBuffGroupDict.ContainsKey(_buffGroup);
    }

    /// <summary>
    /// Returns GetDebuffTimeDecRate for buffs in a listed group and 1 for a null info or any other
    /// group.
    /// </summary>
    public int BuffLifeTimeDecreaseFactor(BuffStruct3 _buffInfo)
    {
        if (null == _buffInfo)
        {
            return 1;
        }
        if (IsDecreaseableLifeBuff(_buffInfo.BuffGroup))
        {
            return GetDebuffTimeDecRate();
        }
        return 1;
    }

    #endregion

    #region Territory

    /// <summary>
    /// A skill with no recorded execution reads as float.MinValue, which is earlier than any real
    /// time mark.
    /// </summary>
    public float QueryEntitySkillExcuteTime(int _SkillTemplate)
    {
        float iOutTimeMark = float.MinValue;
        if (EntitySkillExecuteTimeDict.TryGetValue(_SkillTemplate, out iOutTimeMark))
        {
            return iOutTimeMark;
        }
        return float.MinValue;
    }
    /// <summary>
    /// Overwrites any earlier mark for the same skill.
    /// </summary>
    public void ReportEntitySkillExcuteTime(int _SkillTemplate, float _TimeMark)
    {
        EntitySkillExecuteTimeDict[_SkillTemplate] = _TimeMark;
    }

    /// <summary>
    /// Clears this entity's time marks and, when a controller is bound, that controller's
    /// cooldowns.
    /// </summary>
    public void ResetSkillCD()
    {
        ClearEntitySkillExecuteTime();
        if (null != Master)
        {
            Master.ResetSkillCD();
        }
    }

    private void ClearEntitySkillExecuteTime()
    {
        if (EntitySkillExecuteTimeDict.Count > 0)
        {
            EntitySkillExecuteTimeDict.Clear();
        }
    }
    #endregion

    #region 变身特效

    /// <summary>
    /// Effect name and length for entering and leaving a transformation; QueryBuffAvatarModel sets
    /// them, and the swap methods play them only when the name is set and the length is positive.
    /// </summary>
    private string TranAvatarEffectName = null; private float TranAvatarEffectLenght = 0;
    private string RestoreAvatarEffectName = null; private float RestoreAvatarEffectLenght = 0;

    /// <summary>
    /// 重新设定角色变身动画
    /// </summary>
    private void ResetTranAvatarEffect()
    {
        TranAvatarEffectName = null; TranAvatarEffectLenght = 0f;
        RestoreAvatarEffectName = null; RestoreAvatarEffectLenght = 0f;
    }

    /// <summary>
    /// A missing name or CharacterConfigDefine.EmptyResName means no effect. Lengths are stored in
    /// hundredths and clamped to 0.2–30 seconds: 50 gives 0.5, 5 gives 0.2, and 5000 gives 30.
    /// </summary>
    private void SetTranAvatarEffect(BuffStruct3 _Info)
    {
        if (null == _Info)
        {
            return;
        }
        if (!string.IsNullOrEmpty(_Info.EffectForChangeIn))
        {
            if (_Info.EffectForChangeIn != CharacterConfigDefine.EmptyResName)
            {
                TranAvatarEffectName = _Info.EffectForChangeIn;
            }
            else
            {
                TranAvatarEffectName = null;
            }
        }
        else
        {
            TranAvatarEffectName = null;
        }
        TranAvatarEffectLenght = Mathf.Clamp(_Info.EffectTimeIn / 100f, 0.2f, 30f);
        if (!string.IsNullOrEmpty(_Info.EffectForChangeOut))
        {
            if (_Info.EffectForChangeOut != CharacterConfigDefine.EmptyResName)
            {
                RestoreAvatarEffectName = _Info.EffectForChangeOut;
            }
            else
            {
                RestoreAvatarEffectName = null;
            }
        }
        else
        {
            RestoreAvatarEffectName = null;
        }
        RestoreAvatarEffectLenght = Mathf.Clamp(_Info.EffectTimeOut / 100f, 0.2f, 30f);
    }

    /// <summary>
    /// Ignores an empty name or a length of 0 or less; otherwise plays the effect once at the
    /// position with no rotation.
    /// </summary>
    public void PlayNormalEffect(Vector3 _Position, string _EffectName, float _Lenght)
    {
        if (string.IsNullOrEmpty(_EffectName))
        {
            return;
        }
        if (_Lenght <= 0f)
        {
            return;
        }
        DynamicEffectManager.Instance.PlayEffectOnce(_Position, _EffectName, Quaternion.identity, _Lenght);
    }

    #endregion
}
