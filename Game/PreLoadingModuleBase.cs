/*
 * Builds the tables of what to load before a level starts. The first table lists character
 * templates with an instance count for each. From those characters come the skills, buffs, attack
 * effects, normal effects and sounds they reference, along with the level's and movies' dummy
 * effects, dummy NPCs, drop items and dynamic UI prefabs. StartPreLoad clears PreLoadingExecutor,
 * stores the space ID in static state and fills the executor's character list; the other Calc
 * methods take a character list as an argument and write into lists the caller passes in. Counts
 * from several characters or sources are merged in dictionaries keyed by template ID or resource
 * name, then clamped by configured stage limits, while delay-marked or force-delayed assets go to
 * name lists instead and entries with an existing pool are mostly skipped. Static state is shared
 * by every instance: SpaceID, read by IsInitBattleSpace, and the _PreRoleList queue that
 * AddPreRole fills and the next character computation consumes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only _IsEnterBattleLevel and StartPreLoad belong to instances; the other members are static, so
/// SpaceID, the queued roles and the executor reference are shared by this class, its subclasses
/// and every instance of them.
/// </summary>
public class PreLoadingModuleBase : iMemoryEventInterface
{
    /// <summary>
    /// StartPreLoad passes this flag as _EntityBattle. While it is false, fixed level groups add
    /// only their own templates, without the summons and transform avatars they can bring;
    /// random-area and queued roles expand those regardless.
    /// </summary>
    protected bool _IsEnterBattleLevel = false;

    /// <summary>
    /// Static, so one name value serves every instance.
    /// </summary>
    public static readonly string PreLoadExecutorObjectName = "PreLoadingExecutor";
    /// <summary>
    /// Static GameObject reference shared by all instances; it starts null.
    /// </summary>
    public static GameObject PreLoadExecutorObject = null;
    #region 参数 

    /**
     * 预读机制和一些活动相关机制还没完善, 预读表的元素个数与实际可能会有些出入, 因此初始预读表的时候直接将元素个数取一个比较高的数,避免在进入游戏场景后对游戏中渲染中出问题
     * 各个系数除了个别有相关策划备注的数值以外均为目前经验值
    */

    public static readonly float mSkillFiredCountFactor = 1.5f;     //技能预读因子
    public static readonly float mBuffDepSkillCountFactor = 0.3f;   //buff技能预读因子
    public static readonly float mCharacterDeadCountFactor = 0.5f;  //一个人死后并把身体保存在场景中概率因子
    public static readonly float mBornSkillFiredCountFactor = 1f;   //死亡尸体身上的出场技能预读因子
    public static readonly float mDeadSkillFiredCountFactor = 0.5f; //死亡尸体身上的死亡技能预读因子
    public static readonly float mSummonMonsterCountFactor = 2f;    //召唤小怪的预读因子

    /// <summary>
    /// Maps a character template ID to the number of extra instances queued by AddPreRole.
    /// GetAllCharacterInSceneAndCalcCharacterPreloadTable adds these counts to the character table
    /// and then empties the map, so each queued role counts toward one computation.
    /// </summary>
    private static Dictionary<int, int> _PreRoleList = new Dictionary<int, int>();
    #endregion

    /** 副本是否为"登陆后初始化场景"
     * 
     */
    public static bool IsInitBattleSpace()
    {
        // The level counts as the init space only when the configured init mission exists and its
        // space matches the SpaceID last passed to StartPreLoad.
        MissionData data = MissionDataManager.Instance.GetData((uint)ConstValue.InitMission.Value);
        // Without mission data for the configured init mission no space can be the init space, so
        // the skill and buff tables fall back to their hero and delay rules.
        if (data == null)
        {
            return false;
        }

        // SpaceID starts at 0, so before the first StartPreLoad this is true only when the init
        // mission's space ID is itself 0.
        return (data.SpaceDataID == SpaceID);
    }

    /**
     * 开始预读机制
     */
    private static int SpaceID = 0;
    /// <summary>
    /// The executor is cleared before SpaceID is set, and the character table is built before any
    /// other table, because the later calculations read both SpaceID and the character list.
    /// </summary>
    public virtual void StartPreLoad(int _spaceID)
    {
        PreLoadingExecutor.ClearAll();
        SpaceID = _spaceID;

        /**
         *  根据关卡ID读表判断关卡中包含的角色资源ID和数量    
         */
        GetAllCharacterInSceneAndCalcCharacterPreloadTable(_spaceID, PreLoadingExecutor.mPreLoadCharacterList, _IsEnterBattleLevel);
    }

    /**
     * 计算游戏中技能预读资源数量和名称
     */
    public static void CalcAllPreLoadSkillTable(List<SkillPreLoadningUnit> mPreLoadSkillList, List<string> mDelayLoadSkillControllerList, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        // dicTemp sums the needed instances per skill template ID, and isHeroEntityDic records per
        // skill whether an owning character is a hero. Both maps gain a key in the same step, so
        // every key in dicTemp has a flag to read in the routing loop below.
        Dictionary<int, uint> dicTemp = new Dictionary<int, uint>();
        Dictionary<int, bool> isHeroEntityDic = new Dictionary<int, bool>();
        /**
         * 游戏关卡中每种角色预存的技能数量
         */
        if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
        {
            // A null or empty character list skips this loop, leaves both maps empty and adds
            // nothing to either output list.
            foreach (var character in mPreLoadCharacterList)
            {
                uint _roleTemplate = character.mCharacterTemplateID;
                EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc((int)_roleTemplate);
                // Characters whose template has no asset description or no skills are passed over
                // without error.
                if (roleDesc == null)
                    continue;
                if (roleDesc.Skills == null || roleDesc.Skills.Length <= 0)
                    continue;
                for (int i = 0; i < roleDesc.Skills.Length; ++i)
                {
                    AssetIDDesc assetIDDesc = roleDesc.Skills[i];
                    // A factor of zero or below excludes the entry; any positive factor, however
                    // small, still yields at least one instance through the clamp below.
                    if (assetIDDesc.AssetFactor <= 0)
                        continue;

                    //无效技能模板
                    if (!SkillControllerContextManager.Valid(assetIDDesc.ID))
                        continue;

                    
                    // Per-character count is the spawn count scaled by the asset's factor and kept
                    // within 1..100, e.g. 6 characters × factor 1.5 = 9. A tiny product like 0.2
                    // still gives 1 instance.
                    int count = (int)Mathf.Clamp(character.mPreLoadCount * assetIDDesc.AssetFactor, 1, 100);
                    // The same skill can come from several character templates, so counts add up
                    // across them. Two templates each needing 9 give 18 before the later per-stage
                    // cap.
                    if (dicTemp.ContainsKey(assetIDDesc.ID))
                    {
                        dicTemp[assetIDDesc.ID] += (uint)count;
                        // A skill that is shared stays marked as a hero skill once any owning
                        // template is a hero, because the flag is only ever OR-ed and never
                        // cleared.
                        isHeroEntityDic[assetIDDesc.ID] = isHeroEntityDic[assetIDDesc.ID] || cCharacterManager.IsHeroEntityType(_roleTemplate);
                    }
                    else
                    {
                        // The first character to reference a skill seeds both maps together, which
                        // is why the indexer reads in the other branch always find the key.
                        dicTemp.Add(assetIDDesc.ID, (uint)count);
                        isHeroEntityDic.Add(assetIDDesc.ID, cCharacterManager.IsHeroEntityType(_roleTemplate));
                    }
                }
            }
        }

        /** 
        * 分析关卡中每个英雄的资源依赖信息
        */

        if (dicTemp.Count > 0)
        {
            // Each summed skill ends in exactly one outcome: a preload unit when a hero uses it or
            // this is the init space; a delayed main-controller name when forced delay is on and
            // the device is high end; otherwise a preload unit anyway. IsInitBattleSpace is
            // re-evaluated per entry but depends only on SpaceID, so it gives the same answer
            // throughout one call.
            foreach (var sPair in dicTemp)
            {
                // 英雄Prepare技能  ||  关卡预加载技能：
                if (isHeroEntityDic[sPair.Key] || IsInitBattleSpace())
                {
                    SkillPreLoadningUnit unit = new SkillPreLoadningUnit();
                    unit.mSkillTemplateID = sPair.Key;
                    // The summed count is cast from uint to int and kept between 1 and the
                    // configured preload-stage limit, so the sum of many templates cannot exceed
                    // that limit.
                    unit.mPreLoadCount = Mathf.Clamp((int)sPair.Value, 1, ConstValue.LoadSkillMaxCountLimitInPreLoadStage.Value);
                    mPreLoadSkillList.Add(unit);
                }
                else if (ConstValue.EnableForceDelayLoadSkillController.Value && RenderQualityManager.IsHighEndMachine())
                {
                    //怪物等可能需要延时加载
                    string MainCtrName = SkillControllerContextManager.GetSkillMainControllerName(sPair.Key);
                    // Skills without a main controller name, or whose controller already has a
                    // pool, are dropped entirely. They appear in neither the preload list nor the
                    // delayed list.
                    if (string.IsNullOrEmpty(MainCtrName))
                        continue;
                    if (GameObjectPoolManager.Instance.VerifyPool(MainCtrName, ResType.T_Inner_SkillPrimaryController))
                        continue;
                    // The delayed list receives main-controller names, not skill IDs, and it is
                    // appended to without a Contains check.
                    mDelayLoadSkillControllerList.Add(MainCtrName);
                }
                else
                {
                    // On low-end machines, or with forced delay off, non-hero skills outside the
                    // init space are still preloaded, under the same stage limit as hero skills.
                    SkillPreLoadningUnit unit = new SkillPreLoadningUnit();
                    unit.mSkillTemplateID = sPair.Key;
                    unit.mPreLoadCount = Mathf.Clamp((int)sPair.Value, 1, ConstValue.LoadSkillMaxCountLimitInPreLoadStage.Value);
                    mPreLoadSkillList.Add(unit);
                }
            }
            dicTemp.Clear();
        }
    }

    /**
     * 计算游戏中的buff预读名称和数量
     */
    public static void CalcAllPreLoadBuffTable(List<BuffPreLoadingUnit> mPreLoadBuffList, List<string> mDelayLoadBuffControllerList, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        // Same two-map scheme as the skill table, keyed by buff template ID, with validity checked
        // through BuffControllerContextManager.Instance.
        Dictionary<int, uint> dicTemp = new Dictionary<int, uint>();
        Dictionary<int, bool> isHeroEntityDic = new Dictionary<int, bool>();
        /**
         * 游戏关卡中每种角色预存的Buff数量
         */
        if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
        {
            foreach (var character in mPreLoadCharacterList)
            {
                uint roleTemplate = character.mCharacterTemplateID;
                EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc((int)roleTemplate);
                if (roleDesc == null)
                    continue;
                if (roleDesc.Buffs == null || roleDesc.Buffs.Length <= 0)
                    continue;
                for (int i = 0; i < roleDesc.Buffs.Length; ++i)
                {
                    AssetIDDesc assetIDDesc = roleDesc.Buffs[i];
                    if (assetIDDesc.AssetFactor <= 0)
                        continue;

                    //无效的Buff模板
                    if (!BuffControllerContextManager.Instance.Valid(assetIDDesc.ID))
                        continue;

                    // Buff counts follow the same 1..100 per-character clamp and add across
                    // templates, the same as skills.
                    int count = (int)Mathf.Clamp(character.mPreLoadCount * assetIDDesc.AssetFactor, 1, 100);
                    // After the clamp the float product is truncated toward zero: for example, 5
                    // characters × factor 0.3 = 1.5 gives 1, and 3 × 0.9 = 2.7 gives 2.
                    if (dicTemp.ContainsKey(assetIDDesc.ID))
                    {
                        dicTemp[assetIDDesc.ID] += (uint)count;
                        isHeroEntityDic[assetIDDesc.ID] = isHeroEntityDic[assetIDDesc.ID] || cCharacterManager.IsHeroEntityType(roleTemplate);
                    }
                    else
                    {
                        dicTemp.Add(assetIDDesc.ID, (uint)count);
                        // The first owning character seeds both maps at once, so the later indexer
                        // reads for this buff ID find the key.
                        isHeroEntityDic.Add(assetIDDesc.ID, cCharacterManager.IsHeroEntityType(roleTemplate));
                    }
                }
            }
        }

        /** 
         * 分析关卡中每个英雄的资源依赖信息
         */
        if (dicTemp.Count > 0)
        {
            // Unlike skills, the delay branch for buffs does not check the device class. With
            // EnableForceDelayLoadBuffController on, every non-hero buff outside the init space
            // takes the delayed path on any machine.
            foreach (var sPair in dicTemp)
            {
                // 英雄Prepare技能  ||  关卡预加载技能：
                if (isHeroEntityDic[sPair.Key] || IsInitBattleSpace())
                {
                    BuffPreLoadingUnit unit = new BuffPreLoadingUnit();
                    unit.mBuffTemplateID = sPair.Key;
                    // Hero buffs, and all buffs in the init space, are preloaded with at least 1
                    // instance and at most LoadBuffMaxCountLimitInPreLoadStage.
                    unit.mPreLoadCount = Mathf.Clamp((int)sPair.Value, 1, ConstValue.LoadBuffMaxCountLimitInPreLoadStage.Value);
                    mPreLoadBuffList.Add(unit);
                }
                else if (ConstValue.EnableForceDelayLoadBuffController.Value )
                {
                    // Only the main-controller name reaches the delayed list. A buff without one,
                    // or whose T_Inner_BuffController pool already exists, ends up in neither
                    // output list.
                    string MainCtrName = BuffControllerContextManager.Instance.GetBuffMainControllerName(sPair.Key);
                    if (string.IsNullOrEmpty(MainCtrName))
                        continue;
                    if (GameObjectPoolManager.Instance.VerifyPool(MainCtrName, ResType.T_Inner_BuffController))
                        continue;
                    mDelayLoadBuffControllerList.Add(MainCtrName);
                }
                else
                {
                    // With forced delay off, non-hero buffs are preloaded under the same limit as
                    // hero buffs.
                    BuffPreLoadingUnit unit = new BuffPreLoadingUnit();
                    unit.mBuffTemplateID = sPair.Key;
                    unit.mPreLoadCount = Mathf.Clamp((int)sPair.Value, 1, ConstValue.LoadBuffMaxCountLimitInPreLoadStage.Value);
                    mPreLoadBuffList.Add(unit);
                }
            }
            dicTemp.Clear();
        }
    }

    /** 
     * 计算游戏中伤害特效预读名称和数量
     */
    public static void CalcAllPreLoadAttackObjectTable(List<AttackObjectPreLoadingUnit> mPreLoadAttackObjectList, List<string> mDelayLoadAttackObjectList, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        // dicTemp collects totals to preload and dicDelayLoadEffect collects totals of
        // delay-marked entries, both keyed by adaptive main name. One name can sit in both maps
        // until the delay pass below decides where the delayed part goes.
        Dictionary<string, uint> dicTemp = new Dictionary<string, uint>();
        Dictionary<string, uint> dicDelayLoadEffect = new Dictionary<string, uint>();
        /**
         * 游戏关卡中每种角色预存的伤害特效信息
         */
        if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
        {
            // Each character's AttackEffects entries are filtered in order: by factor, by the
            // disable-preload mark, by adaptive name and by local availability. Only then is the
            // count computed.
            foreach (var character in mPreLoadCharacterList)
            {
                uint roleTemplate = character.mCharacterTemplateID;
                EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc((int)roleTemplate);
                if (roleDesc == null)
                    continue;
                if (roleDesc.AttackEffects == null || roleDesc.AttackEffects.Length <= 0)
                    continue;
                for (int i = 0; i < roleDesc.AttackEffects.Length; ++i)
                {
                    AssetResDesc assetIDDesc = roleDesc.AttackEffects[i];
                    if (assetIDDesc.AssetFactor <= 0)
                        continue;

                    // Entries marked to skip preload are left out entirely, even when they are
                    // also marked for delayed load.
                    if (assetIDDesc.MarkDisablePreLoad)
                        continue;

                    // Counting uses the adaptive main name, so variants that map to one name share
                    // a single counter and a single pool check.
                    string uniname = DynamicEffectManager.EffectAdaptiveMainName(assetIDDesc.AssetName, ResType.T_Skill_AttackObject);

                    // The local-resource check uses the adaptive name, so that variant must exist
                    // locally, not the raw AssetName.
                    if (!LocalValidResourceDescSerialization.VerifyLocalRes(uniname, ResType.T_Skill_AttackObject))
                        continue;

                    int count = (int)Mathf.Clamp(character.mPreLoadCount * assetIDDesc.AssetFactor, 1, 100);

                    //延时加载
                    if (assetIDDesc.MarkDelayLoad)
                    {
                        // Delay-marked counts are summed with no pool check here. Pools are
                        // checked later in the delay pass, against the whole total instead of one
                        // character's share.
                        if (dicDelayLoadEffect.ContainsKey(uniname))
                        {
                            dicDelayLoadEffect[uniname] += (uint)count;
                        }
                        else
                        {
                            dicDelayLoadEffect.Add(uniname, (uint)count);
                        }
                    }
                    //预加载
                    else
                    {
                        //如果已经有常驻对象则跳过
                        if (GameObjectPoolManager.Instance.VerifyPool(uniname, ResType.T_Skill_AttackObject))
                        {
                            // An existing pool only satisfies the need when it is locked and
                            // already holds at least this character's count. An unlocked pool, or
                            // one too small, still gets counted.
                            if (GameObjectPoolManager.Instance.PoolIsLocked(uniname, ResType.T_Skill_AttackObject))
                            {
                                // This compares against one character's count, not the running
                                // total, so a pool that covers each character separately can still
                                // fall short of their sum.
                                if (GameObjectPoolManager.Instance.QueryPoolInstanceCount(uniname, ResType.T_Skill_AttackObject) >= count)
                                    continue;
                            }
                        }

                        // An entry that the pool test did not skip adds its per-character count to
                        // the preload total.
                        if (dicTemp.ContainsKey(uniname))
                        {
                            dicTemp[uniname] += (uint)count;
                        }
                        else
                        {
                            dicTemp.Add(uniname, (uint)count);
                        }
                    }
                }
            }
        }

        // Delayed entries whose summed count passes the per-device limit are moved into the
        // preload map, because loading that many on demand would be too heavy. Smaller ones stay
        // on the delayed list.
        if (dicDelayLoadEffect.Count > 0)
        {
            foreach (var pair in dicDelayLoadEffect)
            {
                ulong currentCount = pair.Value;
                // The threshold is read from ConstValue for every entry and picks the low-end or
                // high-end limit by device class, so it is the same for every entry within one
                // call.
                int MaxCount = 0;
                if (RenderQualityManager.IsLowEndMachine())
                {
                    MaxCount = ConstValue.EnableDelayLoadEffectMaxCountLimitInLevel_LowEndMachine.Value;
                }
                else
                {
                    MaxCount = ConstValue.EnableDelayLoadEffectMaxCountLimitInLevel_HighEndMachine.Value;
                }
                // For example, with a limit of 10, a total of 12 is moved to preload and a total
                // of 10 stays delayed, because the test is strictly greater-than.
                if ((long)currentCount > MaxCount)
                {
                    //如果已经有常驻对象则跳过
                    if (GameObjectPoolManager.Instance.VerifyPool(pair.Key, ResType.T_Skill_AttackObject))
                    {
                        // For a promoted entry, a locked pool is compared with the whole delayed
                        // total. For plain entries above, it is compared with one character's
                        // count.
                        if (GameObjectPoolManager.Instance.PoolIsLocked(pair.Key, ResType.T_Skill_AttackObject))
                        {
                            if (GameObjectPoolManager.Instance.QueryPoolInstanceCount(pair.Key, ResType.T_Skill_AttackObject) >= (long)pair.Value)
                                continue;
                        }
                    }
                    // A promoted name that already has plain-marked entries adds both totals
                    // together. For example, 5 preloaded plus 12 promoted gives 17 before the
                    // final stage clamp.
                    if (dicTemp.ContainsKey(pair.Key))
                    {
                        dicTemp[pair.Key] += pair.Value;
                    }
                    else
                    {
                        dicTemp.Add(pair.Key, pair.Value);
                    }
                }
                else
                {
                    // A name that stays delayed is dropped when any pool of it exists, locked or
                    // not, and it is not checked against the pool's size.
                    if (GameObjectPoolManager.Instance.VerifyPool(pair.Key, ResType.T_Skill_AttackObject))
                        continue;
                    // The list is checked for duplicates here, because it may already hold names
                    // from earlier calls.
                    if (mDelayLoadAttackObjectList.Contains(pair.Key))
                        continue;
                    mDelayLoadAttackObjectList.Add(pair.Key);
                }
            }
        }

        // In the final pass, with EnableForceDelayLoadAttackEffect on, every name in dicTemp goes
        // to the delayed list instead of becoming a preload unit, promoted entries included.
        if (dicTemp.Count > 0)
        {
            foreach (var pair in dicTemp)
            {
                //延时加载
                if (ConstValue.EnableForceDelayLoadAttackEffect.Value)
                {
                    var uniname = pair.Key;
                    if (string.IsNullOrEmpty(uniname))
                        continue;
                    if (GameObjectPoolManager.Instance.VerifyPool(uniname, ResType.T_Skill_AttackObject))
                        continue;
                    // On this path, names are appended without the Contains check used in the
                    // below-threshold branch, and only when no pool of that name exists yet.
                    mDelayLoadAttackObjectList.Add(uniname);
                }
                //预加载
                else
                {
                    AttackObjectPreLoadingUnit unit = new AttackObjectPreLoadingUnit();
                    unit.mAttackObjectName = pair.Key;
                    // The final count is limited by the attack-effect preload-stage limit and is
                    // at least 1.
                    unit.mPreLoadCount = Mathf.Clamp((int)pair.Value, 1, ConstValue.LoadAttackEffectMaxCountLimitInPreLoadStage.Value);
                    mPreLoadAttackObjectList.Add(unit);
                }
            }
            dicTemp.Clear();
        }
    }

    /**
     * 计算游戏中Effect特效预读名称和数量
     */
    public static void CalcAllPreLoadDummyEffectTable(List<EffectPreLoadingUnit> mPreLoadDummyEffectList, int _spaceID)
    {
        // dicTemp sums instances per resource name across all sources: the level's placed dummies,
        // each level movie's dummies and PlayMaker controller, and the level's PlayMaker
        // controller.
        Dictionary<string, uint> dicTemp = new Dictionary<string, uint>();
        /**
         * 游戏地编的特效资源
         */
        LevelResDepDesc LevelResource = LevelMainLogicModule.GetLevelResDependDesc(_spaceID);
        // Without a level dependency description, only the level-controller source further down
        // can contribute.
        if (LevelResource != null)
        {
            //地图上（关卡中，不包括动画中）所有 之前设计的Dummy所以加载的Effect资源          
            if (LevelResource.DummyEffects != null && LevelResource.DummyEffects.Length > 0)
            {
                foreach (var content in LevelResource.DummyEffects)
                {
                    // A "#NaN#" in a name marks an unusable table entry, so it is skipped. This
                    // code expects ResName to be non-null here, because Contains would throw on
                    // null.
                    if (content.ResName.Contains("#NaN#"))
                    {
                        continue;
                    }                 
                    if (dicTemp.ContainsKey(content.ResName))
                    {
                        // Counts from level placement, from movies and from the level controller
                        // are added together, so the same effect used in several places gets one
                        // combined count.
                        dicTemp[content.ResName] += (uint)content.TotalCount;
                    }
                    else
                    {
                        dicTemp.Add(content.ResName, (uint)content.TotalCount);
                    }
                }
            }

            // Each movie named by the level adds its own dummy effects and the normal effects from
            // its PlayMaker controller, which is looked up by the movie name.
            if (LevelResource.Movies != null && LevelResource.Movies.Length > 0)
            {
                foreach (var movieName in LevelResource.Movies)
                {
                    // The null and empty check runs before the "#NaN#" test, because Contains on a
                    // null movie name would throw.
                    if (string.IsNullOrEmpty(movieName))
                    {
                        continue;
                    }
                    if (movieName.Contains("#NaN#"))
                    {
                        continue;
                    }
                    // movie Dummy effect
                    MovieResDepDesc deps = MovieControllerModule.GetMovieResDependDesc(movieName);
                    if (deps != null)
                    {
                        if (deps.DummyEffects != null && deps.DummyEffects.Length > 0)
                        {
                            foreach (var content in deps.DummyEffects)
                            {
                                if (content.ResName.Contains("#NaN#"))
                                {
                                    continue;
                                }
                                if (dicTemp.ContainsKey(content.ResName))
                                {
                                    dicTemp[content.ResName] += (uint)content.TotalCount;
                                }
                                else
                                {
                                    dicTemp.Add(content.ResName, (uint)content.TotalCount);
                                }
                            }
                        }
                    }

                    //PlayMaker: 读取地编播放Movie需要预加载的Effect
                    PlayMakerControllerDepDescCollect collect = PlayMakerRerfenceResDescSerialization.GetPlayMakerPrefabDepResCollect(ResType.T_Inner_MovieController);
                    // The movie-controller PlayMaker collection is fetched again for each movie.
                    // Its descriptors are keyed by movie name.
                    if (collect != null)
                    {
                        CommonPlayMakerPrefabResDepDesc specialdep = collect.QueryDesc(movieName);
                        if (specialdep != null)
                        {
                            if (specialdep.NormalEffects != null && specialdep.NormalEffects.Length > 0)
                            {
                                foreach (var content in specialdep.NormalEffects)
                                {
                                    // PlayMaker effect entries are summed without the "#NaN#"
                                    // filter that the level and movie dummy entries go through.
                                    if (dicTemp.ContainsKey(content.ResName))
                                    {
                                        dicTemp[content.ResName] += (uint)content.TotalCount;
                                    }
                                    else
                                    {
                                        dicTemp.Add(content.ResName, (uint)content.TotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        //PlayMaker 读取关卡Controller Special Effect 资料
        string LevelControllerKey = "LevelController_" + GameWorld.Instance.SpaceID;
        // The key is built from GameWorld.Instance.SpaceID, not from the _spaceID argument, so
        // this source follows the world's current space.
        if (!string.IsNullOrEmpty(LevelControllerKey))
        {
            // The level main-logic controller's PlayMaker descriptor is found by the key
            // "LevelController_" followed by the space ID. For example, space 1001 gives
            // "LevelController_1001".
            PlayMakerControllerDepDescCollect collect = PlayMakerRerfenceResDescSerialization.GetPlayMakerPrefabDepResCollect(ResType.T_Inner_LevelMainLogicController);
            if (collect != null)
            {
                CommonPlayMakerPrefabResDepDesc specialdep = collect.QueryDesc(LevelControllerKey);
                if (specialdep != null)
                {
                    if (specialdep.NormalEffects != null && specialdep.NormalEffects.Length > 0)
                    {
                        foreach (var content in specialdep.NormalEffects)
                        {
                            if (dicTemp.ContainsKey(content.ResName))
                            {
                                dicTemp[content.ResName] += (uint)content.TotalCount;
                            }
                            else
                            {
                                dicTemp.Add(content.ResName, (uint)content.TotalCount);
                            }
                        }
                    }
                }
            }
        }

        // An empty map leaves the output list untouched. Existing entries in it are not removed
        // here, so the results are appended to whatever the caller passed in.
        if (dicTemp.Count > 0)
        {
            foreach (var content in dicTemp)
            {
                EffectPreLoadingUnit unit = new EffectPreLoadingUnit();
                unit.mEffectName = content.Key;
                // Dummy effect counts are taken as they are, with no clamp and no lower bound, so
                // a total of 0 gives a unit with count 0.
                unit.mPreLoadCount = (int)content.Value;
                mPreLoadDummyEffectList.Add(unit);
            }
            dicTemp.Clear();
        }
    }

    /** 
     * 计算游戏中假人预读名称和数量
     */
    public static void CalcAllPreLoadDummyNPCTable(List<EffectPreLoadingUnit> mPreLoadDummyNPCList, int _spaceID)
    {
        // Same sources and summation as the dummy effect table, but reading DummyNpcs and NPCs
        // instead of DummyEffects and NormalEffects.
        Dictionary<string, uint> dicTemp = new Dictionary<string, uint>();
        /**
         * 游戏地编的特效资源
         */
        LevelResDepDesc LevelResource = LevelMainLogicModule.GetLevelResDependDesc(_spaceID);
        // With no level dependency description, only the level controller's PlayMaker NPCs below
        // are counted.
        if (LevelResource != null)
        {
            //地图上（关卡中，不包括动画中）所有 之前设计的Dummy所以加载的Effect资源          
            if (LevelResource.DummyNpcs != null && LevelResource.DummyNpcs.Length > 0)
            {
                foreach (var content in LevelResource.DummyNpcs)
                {
                    if (content.ResName.Contains("#NaN#"))
                    {
                        continue;
                    }
                    if (dicTemp.ContainsKey(content.ResName))
                    {
                        dicTemp[content.ResName] += (uint)content.TotalCount;
                    }
                    else
                    {
                        dicTemp.Add(content.ResName, (uint)content.TotalCount);
                    }
                }
            }

            if (LevelResource.Movies != null && LevelResource.Movies.Length > 0)
            {
                foreach (var movieName in LevelResource.Movies)
                {
                    if (string.IsNullOrEmpty(movieName))
                    {
                        continue;
                    }
                    if (movieName.Contains("#NaN#"))
                    {
                        continue;
                    }
                    // movie Dummy effect
                    MovieResDepDesc deps = MovieControllerModule.GetMovieResDependDesc(movieName);
                    if (deps != null)
                    {
                        if (deps.DummyNpcs != null && deps.DummyNpcs.Length > 0)
                        {
                            foreach (var content in deps.DummyNpcs)
                            {
                                if (content.ResName.Contains("#NaN#"))
                                {
                                    continue;
                                }
                                if (dicTemp.ContainsKey(content.ResName))
                                {
                                    dicTemp[content.ResName] += (uint)content.TotalCount;
                                }
                                else
                                {
                                    dicTemp.Add(content.ResName, (uint)content.TotalCount);
                                }
                            }
                        }
                    }

                    //PlayMaker: 读取地编播放Movie需要预加载的NPC
                    PlayMakerControllerDepDescCollect collect = PlayMakerRerfenceResDescSerialization.GetPlayMakerPrefabDepResCollect(ResType.T_Inner_MovieController);
                    if (collect != null)
                    {
                        CommonPlayMakerPrefabResDepDesc specialdep = collect.QueryDesc(movieName);
                        if (specialdep != null)
                        {
                            // NPC entries from a movie's PlayMaker controller are summed without a
                            // "#NaN#" filter.
                            if (specialdep.NPCs != null && specialdep.NPCs.Length > 0)
                            {
                                foreach (var content in specialdep.NPCs)
                                {
                                    if (dicTemp.ContainsKey(content.ResName))
                                    {
                                        dicTemp[content.ResName] += (uint)content.TotalCount;
                                    }
                                    else
                                    {
                                        dicTemp.Add(content.ResName, (uint)content.TotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        //PlayMaker 读取关卡Controller Special Effect 资料
        string LevelControllerKey = "LevelController_" + GameWorld.Instance.SpaceID;
        // As in the dummy effect table, the key uses GameWorld.Instance.SpaceID rather than
        // _spaceID.
        if (!string.IsNullOrEmpty(LevelControllerKey))
        {
            PlayMakerControllerDepDescCollect collect = PlayMakerRerfenceResDescSerialization.GetPlayMakerPrefabDepResCollect(ResType.T_Inner_LevelMainLogicController);
            if (collect != null)
            {
                CommonPlayMakerPrefabResDepDesc specialdep = collect.QueryDesc(LevelControllerKey);
                if (specialdep != null)
                {
                    if (specialdep.NPCs != null && specialdep.NPCs.Length > 0)
                    {
                        foreach (var content in specialdep.NPCs)
                        {
                            if (dicTemp.ContainsKey(content.ResName))
                            {
                                dicTemp[content.ResName] += (uint)content.TotalCount;
                            }
                            else
                            {
                                dicTemp.Add(content.ResName, (uint)content.TotalCount);
                            }
                        }
                    }
                }
            }
        }

        // Results are appended to the caller's list, one unit per distinct NPC resource name.
        if (dicTemp.Count > 0)
        {
            foreach (var content in dicTemp)
            {
                EffectPreLoadingUnit unit = new EffectPreLoadingUnit();
                unit.mEffectName = content.Key;
                // Dummy NPCs reuse EffectPreLoadingUnit, and the name field holds the NPC resource
                // name.
                unit.mPreLoadCount = (int)content.Value;
                mPreLoadDummyNPCList.Add(unit);
            }
            dicTemp.Clear();
        }
    }


    /**
     * 计算游戏中一般特效预读名称和数量
     */
    public static void CalcAllPreLoadEffectTable(List<EffectPreLoadingUnit> mPreLoadEffectList, List<string> mDelayLoadEffectList, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        // Follows the attack-object table step by step, using ResType.T_SkillEffect, the
        // EnableForceDelayLoadNormalEffect switch and the
        // LoadNormalEffectMaxCountLimitInPreLoadStage limit.
        Dictionary<string, uint> dicTemp = new Dictionary<string, uint>();
        Dictionary<string, uint> dicDelayLoadEffect = new Dictionary<string, uint>();
        /**
         * 游戏关卡中每种角色预存的一般特效信息
         */
        if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
        {
            foreach (var character in mPreLoadCharacterList)
            {
                uint roleTemplate = character.mCharacterTemplateID;
                EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc((int)roleTemplate);
                // Characters without a description or without normal effects are passed over.
                if (roleDesc == null)
                    continue;
                if (roleDesc.NormalEffecs == null || roleDesc.NormalEffecs.Length <= 0)
                    continue;
                for (int i = 0; i < roleDesc.NormalEffecs.Length; ++i)
                {
                    AssetResDesc assetIDDesc = roleDesc.NormalEffecs[i];
                    if (assetIDDesc.AssetFactor <= 0)
                        continue;

                    if (assetIDDesc.MarkDisablePreLoad)
                        continue;

                    string uniname = DynamicEffectManager.EffectAdaptiveMainName(assetIDDesc.AssetName, ResType.T_SkillEffect);

                    if (!LocalValidResourceDescSerialization.VerifyLocalRes(uniname, ResType.T_SkillEffect))
                        continue;

                    // Normal effects follow the same counting, pool and delay rules as attack
                    // effects, with ResType.T_SkillEffect.
                    int count = (int)Mathf.Clamp(character.mPreLoadCount * assetIDDesc.AssetFactor, 1, 100);

                    //延时加载
                    if (assetIDDesc.MarkDelayLoad)
                    {
                        // Delay-marked counts add up across characters. For example, three
                        // characters needing 4 each give 12, which is promoted to preload when the
                        // device limit is 10.
                        if (dicDelayLoadEffect.ContainsKey(uniname))
                        {
                            dicDelayLoadEffect[uniname] += (uint)count;
                        }
                        else
                        {
                            dicDelayLoadEffect.Add(uniname, (uint)count);
                        }
                    }
                    //预加载
                    else
                    {
                        //如果已经有常驻对象则跳过
                        if (GameObjectPoolManager.Instance.VerifyPool(uniname, ResType.T_SkillEffect))
                        {
                            if (GameObjectPoolManager.Instance.PoolIsLocked(uniname, ResType.T_SkillEffect))
                            {
                                // A locked pool holding at least this character's count lets the
                                // entry be skipped.
                                if (GameObjectPoolManager.Instance.QueryPoolInstanceCount(uniname, ResType.T_SkillEffect) >= count)
                                    continue;
                            }
                        }
                        if (dicTemp.ContainsKey(uniname))
                        {
                            dicTemp[uniname] += (uint)count;
                        }
                        else
                        {
                            dicTemp.Add(uniname, (uint)count);
                        }
                    }
                }
            }
        }

        // Each delayed total is routed once: above the device limit it merges into the preload
        // map; at or below it, it becomes a delayed name.
        if (dicDelayLoadEffect.Count > 0)
        {
            foreach (var pair in dicDelayLoadEffect)
            {
                ulong currentCount = pair.Value;
                int MaxCount = 0;
                if (RenderQualityManager.IsLowEndMachine())
                {
                    MaxCount = ConstValue.EnableDelayLoadEffectMaxCountLimitInLevel_LowEndMachine.Value;
                }
                else
                {
                    MaxCount = ConstValue.EnableDelayLoadEffectMaxCountLimitInLevel_HighEndMachine.Value;
                }

                // A total above the device limit is promoted to preload, and a total at or below
                // it stays delayed.
                if ((long)currentCount > MaxCount)
                {
                    //如果已经有常驻对象则跳过
                    if (GameObjectPoolManager.Instance.VerifyPool(pair.Key, ResType.T_SkillEffect))
                    {
                        // As with attack objects, a locked pool here must hold the entire delayed
                        // total for the entry to be skipped.
                        if (GameObjectPoolManager.Instance.PoolIsLocked(pair.Key, ResType.T_SkillEffect))
                        {
                            if (GameObjectPoolManager.Instance.QueryPoolInstanceCount(pair.Key, ResType.T_SkillEffect) >= (long)pair.Value)
                                continue;
                        }
                    }
                    // A promoted total adds onto any plain-marked total for the same name before
                    // the final clamp.
                    if (dicTemp.ContainsKey(pair.Key))
                    {
                        dicTemp[pair.Key] += pair.Value;
                    }
                    else
                    {
                        dicTemp.Add(pair.Key, pair.Value);
                    }
                }
                else
                {
                    // Below the limit a name is delayed unless it is already pooled or already
                    // listed, so calling this again into the same list does not duplicate it.
                    if (GameObjectPoolManager.Instance.VerifyPool(pair.Key, ResType.T_SkillEffect))
                        continue;
                    if (mDelayLoadEffectList.Contains(pair.Key))
                        continue;
                    mDelayLoadEffectList.Add(pair.Key);
                }
            }
        }

        // Forced delay sends everything in dicTemp to the delayed list, skipping pooled and empty
        // names. Otherwise each name becomes a clamped preload unit.
        if (dicTemp.Count > 0)
        {
            foreach (var pair in dicTemp)
            {
                //延时加载
                if (ConstValue.EnableForceDelayLoadNormalEffect.Value)
                {
                    var uniname = pair.Key;
                    if (string.IsNullOrEmpty(uniname))
                        continue;
                    if (GameObjectPoolManager.Instance.VerifyPool(uniname, ResType.T_SkillEffect))
                        continue;
                    // Here names are appended without the Contains check used in the
                    // below-threshold branch.
                    mDelayLoadEffectList.Add(uniname);
                }
                //预加载
                else
                {
                    EffectPreLoadingUnit unit = new EffectPreLoadingUnit();
                    unit.mEffectName = pair.Key;
                    // The final count is at least 1 and is limited by the normal-effect
                    // preload-stage limit.
                    unit.mPreLoadCount = Mathf.Clamp((int)pair.Value, 1, ConstValue.LoadNormalEffectMaxCountLimitInPreLoadStage.Value);
                    mPreLoadEffectList.Add(unit);
                }
            }
            dicTemp.Clear();
        }
    }

    /**
     * 计算游戏中一般音效预读名称和数量
     */
    public static void CalcAllPreLoadEffectSoundTable(List<string> mLoadEffectSoundList, List<CharacterPreLoadingUnit> mPreLoadCharacterList, int _spaceID)
    {
        // Sounds need only their names, so the dictionary values stay 0 and serve only to remove
        // duplicates.
        Dictionary<string, uint> dicTemp = new Dictionary<string, uint>();
        /**
         * 游戏关卡中每种角色预存的一般音效信息
         */
        if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
        {
            // Character sounds need no count, so the characters' preload counts and asset factors
            // are not read.
            foreach (var character in mPreLoadCharacterList)
            {
                uint roleTemplate = character.mCharacterTemplateID;
                EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc((int)roleTemplate);
                if (roleDesc == null)
                    continue;
                if (roleDesc.Sounds == null || roleDesc.Sounds.Length <= 0)
                    continue;
                for (int i = 0; i < roleDesc.Sounds.Length; ++i)
                {
                    string soundName = roleDesc.Sounds[i];

                    // Character sounds are skipped when the resource is not local or the clip is
                    // already loaded. Level and movie sounds skip these checks and are filtered
                    // only for "#NaN#".
                    if (!LocalValidResourceDescSerialization.VerifyLocalRes(soundName, ResType.T_EffectSound))
                        continue;
                    if (AudioClipManager.Instance.VerifyAudioClip(soundName, ResType.T_EffectSound))
                        continue;

                    // The first occurrence adds the name; later characters naming the same sound
                    // change nothing.
                    if (!dicTemp.ContainsKey(soundName))
                    {
                        dicTemp.Add(soundName, 0);
                    }
                }
            }
        }

        /** 
         * 游戏关卡中需要加载的特效SoundName
         */
        LevelResDepDesc LevelResource = LevelMainLogicModule.GetLevelResDependDesc(_spaceID);
        // Level and movie sounds are added after the character sounds, into the same
        // de-duplicating map.
        if (LevelResource != null)
        {
            if (LevelResource.Sounds != null && LevelResource.Sounds.Length > 0)
            {
                foreach (var sound in LevelResource.Sounds)
                {
                    // The Contains call expects entries in the level sound list to be non-null.
                    if (sound.Contains("#NaN#"))
                    {
                        continue;
                    }                                       
                    if (!dicTemp.ContainsKey(sound))
                    {
                        dicTemp.Add(sound, 0);
                    }
                }
            }

            if (LevelResource.Movies != null && LevelResource.Movies.Length > 0)
            {
                foreach (var movieName in LevelResource.Movies)
                {
                    if (string.IsNullOrEmpty(movieName))
                    {
                        continue;
                    }

                    if (movieName.Contains("#NaN#"))
                    {
                        continue;
                    }

                    // Movies add only their listed sounds; no PlayMaker source is consulted for
                    // sounds.
                    MovieResDepDesc deps = MovieControllerModule.GetMovieResDependDesc(movieName);
                    if (deps != null)
                    {
                        if (deps.Sounds != null && deps.Sounds.Length > 0)
                        {
                            foreach (var sound in deps.Sounds)
                            {
                                if (sound.Contains("#NaN#"))
                                {
                                    continue;
                                }
                                if (!dicTemp.ContainsKey(sound))
                                {
                                    dicTemp.Add(sound, 0);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Each distinct name is appended. The output list is neither cleared nor checked, so names
        // already in it can repeat.
        if (dicTemp.Count > 0)
        {
            foreach (var content in dicTemp)
            {
                mLoadEffectSoundList.Add(content.Key);
            }
            dicTemp.Clear();
        }
    }

    /**
     * 计算游戏中掉落物预读名称和数量
     */
    public static void CalcPreLoadDropItemTable(List<string> mPreLoadDropItemList)
    {
        // Every common drop item name is appended without a duplicate check, so calling this twice
        // doubles the entries.
        if (CommonResourceName.DropItemNames.Length > 0)
        {
            // Names are copied in array order, and the list is not cleared first.
            for (int i = 0; i < CommonResourceName.DropItemNames.Length; i++)
            {
                mPreLoadDropItemList.Add(CommonResourceName.DropItemNames[i]);
            }
        }
    }

    /**
     * 计算爬塔场景下一次战斗对应的敌方玩家预存数量
     */
    public static void CalcTowerSceneEnemyPlayerPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        //爬塔现在只要显示Buff和Effect就足够了
        if (mPreLoadCharacterList == null)
            return;
        // Returns without adding anything, whatever the arguments.
        return;
    }

    /**
     * 计算爬塔场景下一次战斗对应的敌方普通小怪预存数量
     */
    public static void CalcTowerSceneEnemyCharacterPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        //爬塔现在只要显示Buff和Effect就足够了
        if (mPreLoadCharacterList == null)
            return;
        // Like the enemy-player variant, this returns without reading borndID or adding to the
        // list.
        return;
    }

    /**
     * 计算爬塔场景下一次战斗对应的队友预存数量
     */
    public static void CalcFriendCharacterPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        //爬塔现在只要显示Buff和Effect就足够了
        if (mPreLoadCharacterList == null)
            return;
        // Returns without adding anything, the same as the two tower methods above.
        return;
    }

    /// <summary>
    /// Returns the distinct, valid monster templates that this entity can summon. It returns null
    /// when the entity has no description or no summons, and may return an empty list when none of
    /// them pass the checks.
    /// </summary>
    public static List<int> GetEntitySummons(int _entityTemplate)
    {
        // retList stays null unless the description has at least one summon entry.
        List<int> retList = null;
        EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc(_entityTemplate);
        if (roleDesc != null)
        {
            if (roleDesc.Summons != null
              && roleDesc.Summons.Length > 0)
            {
                retList = new List<int>();
                // monsterCollect serves only as a set: its key and value are the same monster ID,
                // and only the keys are copied out.
                Dictionary<int, int> monsterCollect = new Dictionary<int, int>();

                foreach (var content in roleDesc.Summons)
                {
                    // Each summon entry must exist in the SummonMonsterStruct table. Its MonsterID
                    // must then pass Verify and name a valid character template before it is
                    // collected.
                    if (!ViSealedDB<SummonMonsterStruct>.Verify(content.ID))
                        continue;

                    SummonMonsterStruct summonStruct = ViSealedDB<SummonMonsterStruct>.GetData(content.ID);
                    if (!summonStruct.MonsterID.Verify)
                        continue;

                    if (!cCharacterManager.Instance.ValidTemplate((uint)summonStruct.MonsterID.Value))
                        continue;

                    // A monster reached through several summon entries is kept only once.
                    if (monsterCollect.ContainsKey(summonStruct.MonsterID.Value))
                        continue;

                    monsterCollect.Add(summonStruct.MonsterID.Value, summonStruct.MonsterID.Value);
                }

                // Entries that are present but all fail the checks leave retList as an empty list
                // rather than null.
                if (monsterCollect.Count > 0)
                {
                    foreach (var pair in monsterCollect)
                    {
                        retList.Add(pair.Key);
                    }
                }
            }
        }
        // Every caller in this file tests both null and Count, so either empty form is handled.
        return retList;
    }

    /// <summary>
    /// Returns the distinct, valid avatar templates from the entity's TranAvatar entries. It
    /// returns null when there are none, and may return an empty list.
    /// </summary>
    public static List<int> GetEntityTranAvatar(int _entityTemplate)
    {
        // retList stays null unless the description has TranAvatar entries.
        List<int> retList = null;
        EntityRelevantAssetDesc roleDesc = EntityRelevantAssetDescSerialization.GetDesc(_entityTemplate);
        if (roleDesc != null)
        {
            if (roleDesc.TranAvatar != null
              && roleDesc.TranAvatar.Length > 0)
            {
                retList = new List<int>();
                // entityCollect removes duplicates: key and value are both the avatar template ID.
                Dictionary<int, int> entityCollect = new Dictionary<int, int>();

                foreach (var content in roleDesc.TranAvatar)
                {
                    // Each ID must be a valid character template; invalid IDs are skipped without
                    // error.
                    if (!cCharacterManager.Instance.ValidTemplate((uint)content.ID))
                        continue;

                    if (entityCollect.ContainsKey(content.ID))
                        continue;

                    entityCollect.Add(content.ID, content.ID);
                }

                if (entityCollect.Count > 0)
                {
                    foreach (var pair in entityCollect)
                    {
                        retList.Add(pair.Key);
                    }
                }
            }
        }
        return retList;
    }

    /**
     * 获取关卡中预加载数据 
     */
    public static void GetAllCharacterInSceneAndCalcCharacterPreloadTable(int _spaceID, List<CharacterPreLoadingUnit> mPreLoadCharacterList, bool _EntityBattle)
    {
        // A null list returns before anything changes, so roles queued by AddPreRole stay queued
        // for a later call.
        if (mPreLoadCharacterList == null)
            return;

        // The list is rebuilt from scratch on every call.
        mPreLoadCharacterList.Clear();
        ///////////////////////////////////////////////////////////////////////////////////////////////
        /*首先获取最外层实时加载角色*/
        Dictionary<int, int> HighEndTemp = new Dictionary<int, int>();

        // Fixed entity groups of the level come first. Their counts set the base that random
        // groups and queued roles then adjust.
        LevelEntityGroupDesc levelResource = LevelEntityGroupsDescSerialization.GetDesc(_spaceID);
        if (levelResource != null)
        {
            if (levelResource.EntityGroups != null && levelResource.EntityGroups.Length > 0)
            {
                // BossLevelFlag is set only when the level has entity groups, so otherwise it
                // keeps its previous value.
                GameWorld.BossLevelFlag = levelResource.BossLevel;
                foreach (var content in levelResource.EntityGroups)
                {
                    if (cCharacterManager.Instance.ValidTemplate((uint)content.ID))
                    {
                        // Templates that fail ValidTemplate are skipped along with their summons
                        // and avatars. For a repeated group, counts 3 and 5 leave 5, not 8.
                        if (HighEndTemp.ContainsKey(content.ID))
                        {
                            // A repeated group keeps the larger count rather than the sum, because
                            // the groups are taken as alternatives and not as simultaneous spawns.
                            HighEndTemp[content.ID] = Mathf.Max(HighEndTemp[content.ID], content.TotalCount);
                        }
                        else
                        {
                            // Expansion of summons and avatars runs only when a template is first
                            // inserted, so a repeated group does not expand it again.
                            HighEndTemp.Add(content.ID, content.TotalCount);

                            // Summons and avatars from fixed groups are added only in entity
                            // battles. Random-area and queued roles always add theirs.
                            if (_EntityBattle)
                            {
                                //Summons
                                List<int> Summons = GetEntitySummons(content.ID);
                                if (Summons != null
                                  && Summons.Count > 0)
                                {
                                    foreach (var mCode in Summons)
                                    {
                                        // A summon stored at 1 can still be raised: if the same
                                        // template later appears as a group or random monster, the
                                        // Max step lifts it, e.g. 1 and 4 give 4. Its own summons
                                        // are not expanded, because expansion happens only on
                                        // first insertion and summons of summons are never looked
                                        // up.
                                        if (HighEndTemp.ContainsKey(mCode))
                                            continue;
                                        // Summons and avatars start at count 1 and never overwrite
                                        // an existing entry, so a template already listed keeps
                                        // its count.
                                        HighEndTemp.Add(mCode, 1);
                                    }
                                }

                                //TranAvatar
                                List<int> TranAvatar = GetEntityTranAvatar(content.ID);
                                if (TranAvatar != null
                                  && TranAvatar.Count > 0)
                                {
                                    foreach (var mCode in TranAvatar)
                                    {
                                        if (HighEndTemp.ContainsKey(mCode))
                                            continue;
                                        HighEndTemp.Add(mCode, 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////
        /*其次获取区域中实时加载角色*/
        SpaceData areaData = null;
        // Factor stays 1 when the space has no SpaceData, so random-group counts are then used
        // unscaled.
        int Factor = 1;
        if (ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.HasData(_spaceID))
        {
            areaData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.GetData(_spaceID);
            if (areaData != null)
            {
                // EntityLoadFactor + 1 is kept in 1..10. For example, a factor of 2 gives 3, so 4
                // random monsters need 12 instances.
                Factor = Mathf.Clamp(areaData.EntityLoadFactor + 1, 1, 10);
            }
        }
        // The outer keys of the random-monster map are not read. Each inner pair maps a template
        // ID to a count that is multiplied by Factor.
        Dictionary<int, Dictionary<int, int>> random_Group = LevelMainLogicModule.GetReloadRandomMonster(_spaceID);
        if (random_Group != null && random_Group.Count > 0)
        {
            foreach (var v_pair in random_Group)
            {
                if (v_pair.Value.Count > 0)
                {
                    foreach (var pair in v_pair.Value)
                    {
                        if (!cCharacterManager.Instance.ValidTemplate((uint)pair.Key))
                            continue;

                        // With Factor 3 and a random count of 4, an existing 15 is kept, while an
                        // existing 5 becomes 12.
                        if (HighEndTemp.ContainsKey(pair.Key))
                        {
                            // For random groups the larger of the existing and the scaled count
                            // wins.
                            HighEndTemp[pair.Key] = Mathf.Max(HighEndTemp[pair.Key], pair.Value * Factor);
                        }
                        else
                        {
                            HighEndTemp.Add(pair.Key, pair.Value * Factor);
                            //Summons
                            List<int> Summons = GetEntitySummons(pair.Key);
                            if (Summons != null
                              && Summons.Count > 0)
                            {
                                foreach (var mCode in Summons)
                                {
                                    if (HighEndTemp.ContainsKey(mCode))
                                        continue;
                                    HighEndTemp.Add(mCode, 1);
                                }
                            }

                            //TranAvatar
                            List<int> TranAvatar = GetEntityTranAvatar(pair.Key);
                            if (TranAvatar != null
                              && TranAvatar.Count > 0)
                            {
                                foreach (var mCode in TranAvatar)
                                {
                                    if (HighEndTemp.ContainsKey(mCode))
                                        continue;
                                    HighEndTemp.Add(mCode, 1);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Queued roles are processed last, so their counts add onto what the level and random
        // groups produced. For example, a group count of 5 plus two AddPreRole calls gives 7.
        foreach (var pair in _PreRoleList)
        {
            if (!cCharacterManager.Instance.ValidTemplate((uint)pair.Key))
                continue;
            if (HighEndTemp.ContainsKey(pair.Key))
            {
                // Queued roles add to any existing count instead of taking the larger value.
                HighEndTemp[pair.Key] += pair.Value;
            }
            else
            {
                // The key is absent in this branch, so the indexer assignment simply inserts it.
                HighEndTemp[pair.Key] = pair.Value;

                //Summons
                List<int> Summons = GetEntitySummons(pair.Key);
                if (Summons != null
                  && Summons.Count > 0)
                {
                    foreach (var mCode in Summons)
                    {
                        if (HighEndTemp.ContainsKey(mCode))
                            continue;
                        HighEndTemp.Add(mCode, 1);
                    }
                }

                //TranAvatar
                List<int> TranAvatar = GetEntityTranAvatar(pair.Key);
                if (TranAvatar != null
                  && TranAvatar.Count > 0)
                {
                    foreach (var mCode in TranAvatar)
                    {
                        if (HighEndTemp.ContainsKey(mCode))
                            continue;
                        HighEndTemp.Add(mCode, 1);
                    }
                }
            }
        }

 
        // The queue is cleared after it has been used, so roles added through AddPreRole apply to
        // one computation only.
        _PreRoleList.Clear();

        // When no template survived, the list stays empty after the earlier Clear. Otherwise there
        // is one unit per distinct template.
        if (HighEndTemp.Count > 0)
        {
            foreach (var pair in HighEndTemp)
            {
                CharacterPreLoadingUnit unit = new CharacterPreLoadingUnit();
                unit.mCharacterTemplateID = (uint)pair.Key;
                unit.mPreLoadCount = pair.Value;
                // Every unit is marked as not friendly, whatever its source.
                unit.isFriend = false;
                mPreLoadCharacterList.Add(unit);
            }
        }
    }

    /// <summary>
    /// Queues one more instance of this template for the next character preload computation.
    /// Repeated calls add up.
    /// </summary>
    public static void AddPreRole(int RoleTemplateID)
    {
        // The ID is not validated here. Invalid templates are dropped, and still removed from the
        // queue, when the character table is next built.
        if (_PreRoleList.ContainsKey(RoleTemplateID))
        {
            _PreRoleList[RoleTemplateID]++;
        }
        else
        {
            _PreRoleList[RoleTemplateID] = 1;
        }
    }

    /*计算伤害数字、文字池*/
    /*这里伤害数据算法不完善，使用常量计算可能导致峰值伤害过高*/
    public static readonly string HintKeyWord = "HintRoot";
    public static readonly string DamageKeyWord = "Damage";

    /*预读可能存在的UI*/
    public static void CalcPreLoadDynamicUITable(List<UIDynamicPreLoadingUnit> mPreLoadUIDynamicPrefabList)
    {
        // The output list is cleared first, so the result replaces any previous UI table.
        mPreLoadUIDynamicPrefabList.Clear();

        // Each name in CommonResourceName.UIDynamicPrefabNames yields at most one unit.
        foreach (string prefabName in CommonResourceName.UIDynamicPrefabNames)
        {
            UIDynamicPreLoadingUnit item = new UIDynamicPreLoadingUnit();
            item.mUIPrefabName = prefabName;
            // The "Damage" test runs first, so a name containing both "Damage" and "TextProfab" is
            // counted as damage. The color tests are reached only inside this branch.
            if (item.mUIPrefabName.Contains("Damage"))
            {
                // In the init space every prefab containing "Damage" gets 24, whatever its color.
                if (IsInitBattleSpace())
                {
                    item.mPreLoadCount = 24;
                }
                else if (item.mUIPrefabName.Contains("NormalDamage"))
                {
                    item.mPreLoadCount = 24;
                }
                else if (item.mUIPrefabName.Contains("RedDamage"))
                {
                    item.mPreLoadCount = 8;
                }
                else if (item.mUIPrefabName.Contains("GreenDamage"))
                {
                    item.mPreLoadCount = 8;
                }
                else
                {
                    // Outside the init space, a damage prefab without any of the three color tags
                    // gets 4.
                    item.mPreLoadCount = 4;
                }
            }
            else if (item.mUIPrefabName.Contains("TextProfab"))
            {
                // Text prefabs get 2 instances, in the init space and elsewhere.
                item.mPreLoadCount = 2;
            }
            // Prefabs that match neither "Damage" nor "TextProfab" keep count 0 and are left out
            // of the list.
            if (item.mPreLoadCount >= 1)
            {
                mPreLoadUIDynamicPrefabList.Add(item);
            }
        }
    }

} // class PreLoadingModuleBase
