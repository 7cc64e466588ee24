/*
 * Keeps every skill template's config data and every live skill controller context in static
 * lookup tables, and hands contexts out of a pool. Init builds the template tables once from the
 * SpellStruct3 rows, turning raw integer fields (most divided by 100) into
 * SkillControllerContextConfigData. The static query methods read those tables and fall back to
 * fixed defaults when a template ID is unknown. Contexts are taken from and returned to
 * PoolManager by template string ID and carry a unique ID, either from a wrapping local counter or
 * a remote value above that counter's range. Callers register contexts separately in a GameObject
 * table and a unique-ID table, each with a one-entry cache of the last hit. After templates load,
 * AddSkillChain collects combo chains and ProcessSkillChainCoolDownTime folds them into chain
 * cooldowns once; per-instance key/value data can be attached to registered unique IDs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能控制器容器管理器，管理世界中存在的技能控制器
/// 挂载在 GameChiefDispatcher 下的，不会被销毁
/// 从配置数据创建；
/// 同行管理；
/// 对应关系维护
/// </summary>
public class SkillControllerContextManager : iMemoryEventInterface
{
    public static bool EnableSkillShakeCameraAction = true;
    /// <summary>
    /// Init overwrites this flag and the next two from ConstValue, so their initializers only hold
    /// until Init runs.
    /// </summary>
    public static bool EnableForceBrakeAISkillCommand = true;
    public static bool EnableForceBrakeAISkillCommandAimTargetStage = true;
    public static bool EnableForceBrakeManualSkillCommandAimTargetStage = false;
    public static bool DebugActionDisableHitedActionEvent = false;
    /// <summary>
    /// The local unique-ID counter starts here, and its getter increments before returning, so the
    /// first ID handed out after a reset is 10001.
    /// </summary>
    public const int mGlobalUniqueSkillControllerContextIDPoolMinLimit = 10000;
    /// <summary>
    /// DistributeSkillUniqueID accepts a remote unique ID only above this value, from 1073741824 up
    /// to int.MaxValue. Locally counted IDs wrap before reaching it, so remote and local IDs never
    /// collide.
    /// </summary>
    public const int mGlobalUniqueSkillControllerContextIDPoolMaxLimit = 1073741823;

    /// <summary>
    /// Equal to int.MinValue. It marks a context with no unique ID, as after a discard, and is the
    /// "none" default for DistributeSkillUniqueID and the unique-ID cache.
    /// </summary>
    public const int ErrorUniqueSkillID = -2147483648;

    #region 技能配置数据查询缓存优化
    /// <summary>
    /// Static initializers run in textual order, and ErrorSkillTemplateID is a static readonly
    /// declared further down, so this field starts at 0 rather than that value. ID 0 is never
    /// loaded because InitSkillDict needs IDs above 0, so the cached null answer for 0 matches a
    /// real lookup anyway. ReInitSkillDict later sets it to ErrorSkillTemplateID.
    /// </summary>
    private static int _mLastCachedTemplateID = ErrorSkillTemplateID;
    private static SkillControllerContextConfigData _mLastCachedConfigData = null;

    /// <summary>
    /// Together with the next field, a one-entry cache for the string-keyed config lookup; only
    /// successful lookups are stored.
    /// </summary>
    private static string _mLastCachedTemplateIDString = string.Empty;
    private static SkillControllerContextConfigData _mLastCachedConfigDataString = null;

    /// <summary>
    /// 技能控制器创建数据，相同ID的共享，已建立映射关系的
    /// <int , SkillControllerContextConfigData>
    /// </summary>
    private static Dictionary<int , SkillControllerContextConfigData> mSkillControllerContextConfigDataDict = new Dictionary<int , SkillControllerContextConfigData>(new IntCompare());

    /// <summary>
    /// 技能控制器创建数据，相同ID的共享，以SKILL TEMPLATE 的字符串ID为 KEY 的技能控制器创建数据列表
    /// <string , SkillControllerContextConfigData>
    /// </summary>
    private static Dictionary<string , SkillControllerContextConfigData> mSkillControllerContextConfigDataDictStringID = new Dictionary<string, SkillControllerContextConfigData>();

    /// <summary>
    /// 技能控制器和技能配置数据SKILL TEMPLATE ID 的字符串化转换映射表
    /// </summary>
    private static Dictionary<int, string> mSkillTemplateIDToStringLookbackDict = new Dictionary<int, string>(new IntCompare());
    /// <summary>
    /// Reverse of the int-to-string map above. Both are filled only in
    /// AddSkillControllerContextConfigData, where the string is always SkillTemplateID.ToString().
    /// </summary>
    private static Dictionary<string, int> mSkillTemplateStringToIDLookbackDict = new Dictionary<string, int>();

    #endregion

    #region 全局技能容器的唯一ID池

    /// <summary>
    /// Current value of the local unique-ID counter; SkillContorllerContextGlobalUniqueID advances
    /// it and ResetSkillContorllerContextGlobalUniqueID puts it back to the minimum.
    /// </summary>
    private static int mGlobalUniqueSkillControllerContextIDPool = SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMinLimit;

    #endregion

    #region 技能容器实例对应关系表
    /// <summary>
    /// 技能实例物件到技能容器的对应关系： < GameObject , SkillControllerContext >
    /// </summary>
    private static Dictionary<GameObject, SkillControllerContext> mLookBackSkillControllerDict = new Dictionary<GameObject, SkillControllerContext>();
    /// <summary>
    /// The last GameObject found in the lookback table and its context. A hit skips the dictionary,
    /// and DelFromLookBackDict clears both when the cached context is removed.
    /// </summary>
    private static GameObject mLastCachedObject = null;
    private static SkillControllerContext mLastCachedController_mLookBackSkillControllerDict = null;

    /// <summary>
    /// 技能实例ID(UniqueID)到技能容器的对应关系： < SkillControllerContextID , SkillControllerContext >
    /// </summary>
    private static Dictionary<int, SkillControllerContext> mSkillControllerInstanceDict = new Dictionary<int, SkillControllerContext>(new IntCompare());
    /// <summary>
    /// Starts at ErrorUniqueSkillID, which GetSkillControllerContext(int) rejects before checking
    /// the cache, so the empty cache never produces a hit.
    /// </summary>
    private static int mLastCachedUniqueID = ErrorUniqueSkillID;
    private static SkillControllerContext mLastCachedController_mSkillControllerInstanceDict = null;
    #endregion

    #region 技能控制器容器管理器自身实例
    /// <summary>
    /// 工具类；
    /// </summary>
    public static readonly string SkillControllerContextManagerHelperObjectName = "SkillControllerContextManager";
    /// <summary>
    /// Created and parented by Init; holds the SkillControllerContextHelper component that points
    /// back at the manager instance.
    /// </summary>
    public static GameObject mSkillControllerContextManagerHelperRef = null;

    /// <summary>
    /// Created lazily by the Instance getter.
    /// </summary>
    private static SkillControllerContextManager _mInstance = null;
    #endregion

    #region 合法连击技能链字典
    /// <summary>
    /// Raw lifetime used when a row's LifeTime is not positive. InitSkillDict divides it by 100,
    /// giving a lifetime of 5.
    /// </summary>
    private static readonly float mMinSkillAliveTimeLenght = 500;
    /// <summary>
    /// Combo chains keyed by their first skill ID. ProcessSkillChainCoolDownTime empties it and
    /// sets it to null once chain cooldowns are applied.
    /// </summary>
    private static Dictionary<int, int[]> mValidShillChainDict = new Dictionary<int, int[]>(new IntCompare());
	#endregion

    #region 技能ID获取接口

    /// <summary>
    /// Same value as ErrorUniqueSkillID, int.MinValue. Lookups return it for unknown template IDs,
    /// and InitSkillDict stores it as LinkSkill when a row has no next skill.
    /// </summary>
    public static readonly int ErrorSkillTemplateID = -2147483648;
    /// <summary>
    /// Filled on first read of ErrorSkillTemplateIDStr so the string conversion happens only once.
    /// </summary>
    private static String mErrorSkillTemplateIDStr = null;

    #endregion

    #region 技能基础信息

    /// <summary>
    /// Returns the template's follow-up skill ID. Loaded templates hold ErrorSkillTemplateID when
    /// their row's NextSkill is not positive, so callers get the same value for "unknown template"
    /// and "no linked skill".
    /// </summary>
    public static int LinkSkill(int skillTemplate)
    {
        if (mSkillControllerContextConfigDataDict.ContainsKey(skillTemplate))
        {
            SkillControllerContextConfigData _templateData = mSkillControllerContextConfigDataDict[skillTemplate];
            return _templateData.LinkSkill;
        }
        return ErrorSkillTemplateID;
    }

    public static bool DeadSkill( int skillTemplate )
    {
        SkillControllerContextConfigData _templateData = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplate, out _templateData))
        {
            return _templateData.IsDeadSkill;
        }
        return false;
    }

    /// <summary>
    /// Gives the same result as SkillType(int) for loaded IDs. An unknown ID yields
    /// SKILLTYPE_UNKOWNSKILL here too; only SkillType skips the lookup for ErrorSkillTemplateID.
    /// </summary>
    public static SkillControllerContextConfigData.SkillType QuerySkillType(int skillTemplate)
    {
        SkillControllerContextConfigData.SkillType _ret = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        SkillControllerContextConfigData _configData = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplate, out _configData))
        {
            _ret = _configData.mSkillType;
        }
        else
        {
            _ret = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        }
        return _ret;
    }

    /// <summary>
    /// IsSelf is set in InitSkillDict when either the top or the sub priority target filter counts
    /// as a self target.
    /// </summary>
    public static bool SelfSkill(int skillTemplate)
    {
        SkillControllerContextConfigData _templateData = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplate, out _templateData))
        {
            return _templateData.IsSelf;
        }
        return false;
    }

    /// <summary>
    /// IsFriendSkill is derived in InitSkillDict from the skill type through IsFriendSkillType.
    /// </summary>
    public static bool FriendSkill(int _skillTemplate)
    {
        SkillControllerContextConfigData _templateData = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_skillTemplate, out _templateData))
        {
            return _templateData.IsFriendSkill;
        }
        return false;
    }

    /// <summary>
    /// 获取技能释放条件：CD , 连击CD , 连击间隔 ， 可攻击距离.....
    /// </summary>
    /// <param name="skillTemplate"></param>
    /// <param name="_data"></param>
    /// <param name="_coolDown"></param>
    /// <param name="_skillChainCoolDown"></param>
    /// <param name="_skillChainResetTime"></param>
    /// <returns></returns>
    public static bool GetSkillConfigData( int skillTemplate , ref SkillControllerContextConfigData _data, ref float _coolDown , ref float _skillChainCoolDown , ref float _skillChainResetTime , ref int _weight )
    {
        // On a hit, copies cooldown, chain cooldown, chain reset time and weight from the
        // template. The chain values reflect combo chains only if ProcessSkillChainCoolDownTime
        // has already run; before that, chain cooldown equals the plain cooldown. On a miss,
        // returns false with zeros, a weight of 100 and _data null.
        _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplate, out _data))
        {
            _coolDown = _data.CoolDownTime;
            _skillChainCoolDown = _data.SkillChainCoolDownTime;
            _skillChainResetTime = _data.SkillChainResetTimeLenght;
            _weight = _data.SkillWeight;
            return true;
        }
        _coolDown = 0;
        _skillChainResetTime = 0;
        _skillChainCoolDown = 0;
        _weight = 100;
        _data = null;
        return false;
    }

    /// <summary>
    /// 获取技能释放条件：可攻击距离.....
    /// </summary>
    /// <param name="skillTemplate"> 技能模板ID </param>
    /// <param name="_maxDis"> 最大攻击距离，可主动释放技能的最大距离 </param>
    /// <param name="_bestDis"> 最佳攻击距离，可主动施放技能距离优化值 </param>
    /// <param name="_skillType"> 技能类型扩展参数 </param>
    /// <returns></returns>
    public static bool GetSkillConfigData( int skillTemplate , 
                                               ref SkillControllerContextConfigData.SkillType _skillType , 
                                               ref float _maxDis , ref float _bestDis , 
                                               ref bool _ForceNewTarget , ref bool _AutoMove , ref bool _forceExec ,
                                               ref bool _antiConditionMock,
                                               ref SkillControllerContextConfigData.TargetFilterType _TopPriorityTarget, ref SkillControllerContextConfigData.TargetFilterType _SubPriorityTarget , 
                                               ref int _TargetFilterAffixValue,
                                               ref float _SkillMinDistanceLimit ,
                                               ref bool _NeedControlSkiller )
    {
        // Copies distance and targeting settings for AI or manual casting. On a miss it logs and
        // fills defaults, and the default for _NeedControlSkiller is true, whereas
        // QuerySkillNeedControlSkillerFlag returns false for the same unknown ID.
        SkillControllerContextConfigData _data = null;
        if( mSkillControllerContextConfigDataDict.TryGetValue( skillTemplate , out _data ) )
        {
            _maxDis = _data.mMaxAttackDis;
            _bestDis = _data.mBestAttackDis;

            _ForceNewTarget = _data.ForceNewTarget;
            _AutoMove = _data.AutoMove;
            _TopPriorityTarget = _data.TopPriorityTarget;
            _SubPriorityTarget = _data.SubPriorityTarget;
            _TargetFilterAffixValue = _data.TargetFilterAffixValue;
            _skillType = _data.mSkillType;
            _forceExec = _data.ManualForceExec;
            _antiConditionMock = _data.mAntiConditionMock;
            _SkillMinDistanceLimit = _data.mMinAttackDisLimit;
            _NeedControlSkiller = _data.NeedControlSkiller;
            return true;
        }
        else
        {
            HayUtil.Debug.LogError("<<|Skill 出现错误|>> --  < SKILL ID 没有定义 >" + "<SKILL ID : " + skillTemplate.ToString() + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
            _maxDis = SkillControllerContextConfigData.DefaultMaxAttackDis;
            _bestDis = SkillControllerContextConfigData.DefaultBestAttackDis;
            _ForceNewTarget = false;
            _forceExec = false;
            _antiConditionMock = false;
            _TopPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
            _SubPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
            _TargetFilterAffixValue = -1;
            _skillType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
            _SkillMinDistanceLimit = 0f;
            _AutoMove = false;
            _NeedControlSkiller = true;
            return false;
        }
    }

    /// <summary>
    /// 以技能模板ID获取技能的配置数据
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static SkillControllerContextConfigData GetSkillConfigData( int skillTemplateID )
    {
        // Plain lookup with no caching; GetSkillControllerContextConfigData(int) returns the same
        // object but remembers the last hit.
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplateID, out _data))
        {
            return _data;
        }
        return null;
    }

    /// <summary>
    /// 获取技能的冷却时间
    /// </summary>
    /// <param name="_skillTemplate"></param>
    /// <returns></returns>
    public static float GetSkillCoolDownTime( int _skillTemplate )
    {
        // Loaded values are the row's CD divided by 100, so a CD of 250 gives 2.5; unknown IDs get
        // 0.
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_skillTemplate, out _data))
        {
            return _data.CoolDownTime;
        }
        return 0;
    }

    /// <summary>
    /// 获取技能的连击冷却时间
    /// </summary>
    /// <param name="_skillTemplate"></param>
    /// <returns></returns>
    public static float GetSkillChainCoolDownTime( int _skillTemplate )
    {
        // Before ProcessSkillChainCoolDownTime runs this equals the cooldown. Afterwards, skills
        // in a multi-skill chain add the last chain member's cooldown, as traced in that method.
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_skillTemplate, out _data))
        {
            return _data.SkillChainCoolDownTime;
        }
        return 0;
    }

    /// <summary>
    /// 获取技能的生存时间
    /// </summary>
    /// <param name="_skillTemplate"></param>
    /// <returns></returns>
    public static float GetSkillAliveTime(int _skillTemplate)
    {
        // Loaded values are LifeTime divided by 100, or 5 when LifeTime is not positive; an
        // unknown ID gets 1.
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_skillTemplate, out _data))
        {
            return _data.mSkillAliveTime;
        }
        return 1f;
    }

    /// <summary>
    /// 获取技能主控制器的名字
    /// </summary>
    /// <param name="_skillTemplate"></param>
    /// <returns></returns>
    public static string GetSkillMainControllerName(int _skillTemplate)
    {
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_skillTemplate, out _data))
        {
            return _data.SkillPrimaryControllerName;
        }
        return string.Empty;
    }


    /// <summary>
    /// 传入技能ID，获取技能的最大攻击距离
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static float GetSkillMaxAttackDistance( int skillTemplateID )
    {
        // Loaded values were rounded and clamped to at least 1 in InitSkillDict; unknown IDs get
        // the config default.
        SkillControllerContextConfigData _data = null;
        if( mSkillControllerContextConfigDataDict.TryGetValue( skillTemplateID , out _data ) )
        {
            return _data.mMaxAttackDis;
        }
        return SkillControllerContextConfigData.DefaultMaxAttackDis;
    }

    /// <summary>
    /// 传入技能ID,获取技能的最小攻击距离限制 返回极大值代表此技能无最小攻击距离限制
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static float GetSkillMinAttackDistanceLimit( int skillTemplateID )
    {
        // A loaded template without a limit holds 0 here, while an unknown ID returns
        // float.MaxValue, so callers comparing a distance against this value treat unknown skills
        // as never castable.
        SkillControllerContextConfigData _data = null;
        if( mSkillControllerContextConfigDataDict.TryGetValue( skillTemplateID , out _data ) )
        {
            return _data.mMinAttackDisLimit;
        }
        return float.MaxValue;
    }

    /// <summary>
    /// 查询技能是否指定需要同步服务器玩家位置的操作
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static bool QuerySkillNeedControlSkillerFlag( int skillTemplateID )
    {
        // Reads the flag InitSkillDict set by skill type: false for dead and beast skills, true
        // for initiative, aoyi and sprint skills, and from the row's NoControlSkiller for the
        // rest.
        SkillControllerContextConfigData _data = null;
        if( mSkillControllerContextConfigDataDict.TryGetValue( skillTemplateID , out _data ) )
        {
            return _data.NeedControlSkiller;
        }
        return false;
    }

    #endregion

    #region 技能 创建点

    public SkillControllerContext CreateSkillControllerContext( int skillTemplateID , int skillUnqiueID )
    {
        // The template must be loaded; otherwise the error is logged and null returned, which
        // PreLoadSkill relies on to skip failed creations.
        if( mSkillControllerContextConfigDataDict.ContainsKey( skillTemplateID ) == false )
        {
            HayUtil.Debug.LogError("<<|Skill 出现错误|>> --  < SKILL ID 没有定义 >" + "<SKILL ID : " + skillTemplateID.ToString() + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
            return null;
        }
        // The pool is keyed by the template's string ID from the int-to-string map. The new
        // context is not registered in either lookup table here; the caller does that with
        // AddInInstanceDict and AddInLookBackDict.
        SkillControllerContext _context = PoolManager.Instance.GetObject<SkillControllerContext>(SkillControllerContextManager.GetSkillTemplateStringIDFormIntID(skillTemplateID) , PoolType.PLAYER_MANAGED );
         _context.mUniqueSkillControllerContextID = skillUnqiueID;
        return _context;
    }

    public SkillControllerContext CreateSkillControllerContext(string skillTemplateID, int skillUnqiueID)
    {
        // Same as the int overload but checks the string-keyed table and passes the string
        // straight to the pool, with no conversion.
        if (mSkillControllerContextConfigDataDictStringID.ContainsKey(skillTemplateID) == false)
        {
            HayUtil.Debug.LogError("<<|Skill 出现错误|>> --  < SKILL ID 没有定义 >" + "<SKILL ID : " + skillTemplateID + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
            return null;
        }
        SkillControllerContext _context = PoolManager.Instance.GetObject<SkillControllerContext>(skillTemplateID, PoolType.PLAYER_MANAGED);
        _context.mUniqueSkillControllerContextID = skillUnqiueID;
        return _context;
    }

    /// <summary>
    /// 获取一个SKILL 实例序列号
    /// </summary>
    /// <param name="RemoteSkillUnqiueID"></param>
    /// <returns></returns>
    public static int DistributeSkillUniqueID( int RemoteSkillUnqiueID = ErrorUniqueSkillID )
    {
        // Example: no argument, so the remote ID stays ErrorUniqueSkillID and the local counter
        // supplies the next ID. A remote 2000000000 is above the local range and is returned as
        // is, while a remote 5000 is logged as invalid and replaced by a local ID.
        int _distributeUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
        if( RemoteSkillUnqiueID != SkillControllerContextManager.ErrorUniqueSkillID )
        {
            if( RemoteSkillUnqiueID > SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMaxLimit )
            {
                _distributeUniqueID = RemoteSkillUnqiueID;
            }
            else
            {
                HayUtil.Debug.LogError( "[指定的Skill实例号无效][有效区间: " + ( SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMaxLimit + 1 ).ToString() + " - " + int.MaxValue.ToString() + "][UniqueID: " + RemoteSkillUnqiueID + " ]" );
                _distributeUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
            }
        }
        if( _distributeUniqueID == SkillControllerContextManager.ErrorUniqueSkillID )
        {
            // Every path that has no accepted remote ID ends here, so the result is never
            // ErrorUniqueSkillID.
            _distributeUniqueID = SkillContorllerContextGlobalUniqueID;
        }
        return _distributeUniqueID;
    }

    #endregion

    #region 技能 释放点

    public void DiscardSkillControllerContext( SkillControllerContext _context )
    {
        // The unique ID is cleared before the context goes back to the pool, so a pooled context
        // never carries an old ID. The lookup tables are not touched here; removing the context
        // from them is a separate step.
        _context.mUniqueSkillControllerContextID = SkillControllerContextManager.ErrorUniqueSkillID;
        PoolManager.Instance.Discard<SkillControllerContext>( _context );
    }

    #endregion

    #region 技能预加载点
    public void PreLoadSkill( int SkillTemplateID , int count )
    {
        // Zero or negative counts do nothing.
        if( count < 1 )
        {
            return;
        }
        // Every context is created before any is discarded, so the pool ends up holding count
        // instances rather than reusing one. Each creation still consumes a local unique ID from
        // the counter.
        List<SkillControllerContext> _spawner = new List<SkillControllerContext>();
        for (int index = 0; index < count; index++)
        {
            // An unknown template logs an error on every iteration and yields null, which is
            // skipped.
            SkillControllerContext _enumerator = this.CreateSkillControllerContext(SkillTemplateID, DistributeSkillUniqueID());
            if (_enumerator != null)
            {
                _spawner.Add(_enumerator);
            }
        }
        // Discarding returns each warmed instance to the pool and resets its unique ID.
        if (_spawner.Count > 0)
        {
            for (int i = 0; i < _spawner.Count; i++)
            {
                DiscardSkillControllerContext(_spawner[i]);
            }
        }
        _spawner.Clear();
    }
    #endregion

    #region 技能配置数据工具、Helper等查询接口
    /// <summary>
    /// 获取技能控制器配置数据，快速查取 // 技能配置数据查询缓存优化 , 注意对特殊对待,注意更新
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static SkillControllerContextConfigData GetSkillControllerContextConfigData(int skillTemplateID)
    {
        // A hit on the last successful ID returns the cached object without touching the
        // dictionary. A miss never overwrites the cache, so alternating a valid and an unknown ID
        // keeps the valid one cached. ReInitSkillDict must reset this cache, because clearing the
        // dictionary alone would leave a stale object here.
        if (_mLastCachedTemplateID == skillTemplateID)
        {
            return _mLastCachedConfigData;
        }
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(skillTemplateID, out _data))
        {
            _mLastCachedTemplateID = skillTemplateID;
            _mLastCachedConfigData = _data;
            return _data;
        }
        return null;
    }

    /// <summary>
    /// 获取技能控制器配置数据，快速查取 // 技能配置数据查询缓存优化
    /// </summary>
    /// <param name="skillTemplateID"></param>
    /// <returns></returns>
    public static SkillControllerContextConfigData GetSkillControllerContextConfigData(string skillTemplateID)
    {
        // Same one-entry caching as the int overload, with its own cache fields, so the two
        // overloads do not share hits.
        if (_mLastCachedTemplateIDString == skillTemplateID)
        {
            return _mLastCachedConfigDataString;
        }
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDictStringID.TryGetValue(skillTemplateID, out _data))
        {
            _mLastCachedTemplateIDString = skillTemplateID;
            _mLastCachedConfigDataString = _data;
            return _data;
        }
        return null;
    }

    /// <summary>
    /// 工具函数，获取技能控制器配置数据的模板ID的string化对应关系
    /// </summary>
    /// <param name="_skillTemplateID"></param>
    /// <returns></returns>
    public static string GetSkillTemplateStringIDFormIntID(int _skillTemplateID)
    {
        // Returns string.Empty for unknown IDs. CreateSkillControllerContext(int) checks the
        // config table first, so it only reaches this with IDs that have a mapping.
        if (mSkillTemplateIDToStringLookbackDict.ContainsKey(_skillTemplateID) == false)
        {
            return string.Empty;
        }
        return mSkillTemplateIDToStringLookbackDict[_skillTemplateID];
    }

    /// <summary>
    /// 工具函数，获取技能控制器配置数据的模板ID的string化对应关系
    /// </summary>
    /// <param name="_skillTemplateID"></param>
    /// <returns></returns>
    public static int GetSkillTemplateIntIDFromStringID(string _skillTemplateID)
    {
        // Unknown strings map to ErrorSkillTemplateID, so the result can be passed to Valid.
        if (mSkillTemplateStringToIDLookbackDict.ContainsKey(_skillTemplateID) == false)
        {
            return ErrorSkillTemplateID;
        }
        return mSkillTemplateStringToIDLookbackDict[_skillTemplateID];
    }

    /// <summary>
    /// 获取技能配置数据数量
    /// </summary>
    public static int SkillTemplateCount
    {
        get
        {
            return mSkillControllerContextConfigDataDict.Count;
        }
    }

    /// <summary>
    /// 返回技能控制器配置数据
    /// </summary>
    public static Dictionary<int , SkillControllerContextConfigData> SkillTemplateDict
    {
        get
        {
            // Returns the live dictionary itself, so any change a caller makes affects every
            // lookup in this class.
            return mSkillControllerContextConfigDataDict;
        }
    }
    /// <summary>
    /// 判断技能模板ID是否有效
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool Valid(int _templateID)
    {
        // ErrorSkillTemplateID is never stored, because loaded IDs are above 0. The early check
        // only saves a dictionary lookup, and the other Is*Skill queries below use the same
        // pattern.
        if (_templateID == ErrorSkillTemplateID)
            return false;
        return mSkillControllerContextConfigDataDict.ContainsKey(_templateID);
    }

    /// <summary>
    /// 返回技能是否普通攻击类型技能
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool IsNormalSkill( int _templateID )
    {
        if (_templateID == ErrorSkillTemplateID)
            return false;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.IsNormalSkill;
        }
        return false;
    }

    /// <summary>
    /// 返回技能是否主动技能
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool IsInitiactiveSkill( int _templateID )
    {
        if (_templateID == ErrorSkillTemplateID)
            return false;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.IsInitiactiveSkill;
        }
        return false;
    }

    /// <summary>
    /// 返回技能是否被动技能
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool IsPassiveSkill( int _templateID )
    {
        if (_templateID == ErrorSkillTemplateID)
            return false;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.IsPassiveSkill;
        }
        return false;
    }

    /// <summary>
    /// 返回技能是否噢义技能
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool IsAoYiSkill( int _templateID )
    {
        if (_templateID == ErrorSkillTemplateID)
            return false;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.IsAoYiSkill;
        }
        return false;
    }

    /// <summary>
    /// 返回技能是否魔兽技能
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static bool IsBeastSkill( int _templateID )
    {
        if (_templateID == ErrorSkillTemplateID)
            return false;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.IsBeastSkill;
        }
        return false;
    }

    /// <summary>
    /// 返回某技能的类型
    /// </summary>
    /// <param name="_templateID"></param>
    /// <returns></returns>
    public static SkillControllerContextConfigData.SkillType SkillType(int _templateID)
    {
        // Same as QuerySkillType apart from the early ErrorSkillTemplateID check.
        if (_templateID == ErrorSkillTemplateID)
            return SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        SkillControllerContextConfigData _data = null;
        if (mSkillControllerContextConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.mSkillType;
        }
        return SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    }

    #endregion

    #region 全局技能容器的唯一ID池
    public static void ResetSkillContorllerContextGlobalUniqueID()
    {
        // After a reset the next ID handed out is 10001, so IDs issued before the reset can be
        // issued again.
        mGlobalUniqueSkillControllerContextIDPool = SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMinLimit;
    }

    public static int SkillContorllerContextGlobalUniqueID
    {
        get
        {
            // Pre-increment, then wrap. Example: at 1073731822 the increment gives 1073731823,
            // which meets the threshold, so the counter becomes 10000 and 10000 is returned.
            // Returned values therefore stay between 10000 and 1073731822, below the remote range.
            mGlobalUniqueSkillControllerContextIDPool++;
            mGlobalUniqueSkillControllerContextIDPool = mGlobalUniqueSkillControllerContextIDPool >= 1073731823 ? SkillControllerContextManager.mGlobalUniqueSkillControllerContextIDPoolMinLimit : mGlobalUniqueSkillControllerContextIDPool;
            return mGlobalUniqueSkillControllerContextIDPool;
        }
    }
    #endregion

    #region 技能模板配置数据表维护点


    /// <summary>
    /// 添加技能模板，初始化时用
    /// </summary>
    /// <param name="_configData"></param>
    public static void AddSkillControllerContextConfigData(SkillControllerContextConfigData _configData)
    {
        // The four tables stay in step because each load adds to all of them. Dictionary.Add
        // throws on a duplicate template ID, so each ID must appear only once in the source rows,
        // and a throw after the first Add leaves the tables out of step.
        if (_configData == null)
            return;
        mSkillControllerContextConfigDataDict.Add(_configData.SkillTemplateID, _configData);
        mSkillControllerContextConfigDataDictStringID.Add(_configData.SkillTemplateID.ToString(), _configData);
        mSkillTemplateIDToStringLookbackDict.Add(_configData.SkillTemplateID, _configData.SkillTemplateID.ToString());
        mSkillTemplateStringToIDLookbackDict.Add(_configData.SkillTemplateID.ToString(), _configData.SkillTemplateID);
    }
    #endregion

    #region 技能容器实例对应关系表维护点
    /// <summary>
    /// 添加技能容器到实例对应表，在技能创建时
    /// </summary>
    /// <param name="_context"></param>
    public static void AddInLookBackDict( SkillControllerContext _context )
    {
        // Contexts are keyed by their MainController GameObject. A null context or controller is
        // ignored, and registering a second context for the same GameObject makes Dictionary.Add
        // throw.
        if( _context == null )
            return;
        GameObject _obj = _context.MainController;
        if( _obj == null )
            return;
        mLookBackSkillControllerDict.Add( _obj , _context );
    }

    public static void DelFromLookBackDict( SkillControllerContext _context )
    {
        if( _context == null )
            return;
        GameObject _obj = _context.MainController;
        if( _obj == null )
            return;
        // Clears the cache first, so a later lookup of the same GameObject cannot return a removed
        // context.
        if( mLastCachedController_mLookBackSkillControllerDict == _context )
        {
            mLastCachedObject = null;
            mLastCachedController_mLookBackSkillControllerDict = null;
        }
        if( mLookBackSkillControllerDict.ContainsKey( _obj ) )
        {
            mLookBackSkillControllerDict.Remove( _obj );
        }
    }

    public static SkillControllerContext GetSkillControllerContext( GameObject _obj )
    {
        if( _obj != null )
        {
            // A cache hit needs the same GameObject as the last successful lookup; misses are not
            // cached, and null input returns null.
            if( mLastCachedObject == _obj ) 
            {
                return mLastCachedController_mLookBackSkillControllerDict;
            }
            SkillControllerContext context = null;
            if( mLookBackSkillControllerDict.TryGetValue( _obj , out context ) )
            {
                mLastCachedObject = _obj;
                mLastCachedController_mLookBackSkillControllerDict = context;
                return context;
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Same table as GetSkillControllerContext(GameObject) but without the cache or the null check;
    /// a null key makes the Dictionary call throw.
    /// </summary>
    public static SkillControllerContext GetSkillControllerContextUniqueID( GameObject _obj )
    {
        if( mLookBackSkillControllerDict.ContainsKey( _obj ) )
        {
            return mLookBackSkillControllerDict[_obj];
        }
        return null;
    }
    #endregion

    #region 技能容器实例对应关系表维护点
    /// <summary>
    /// 验证技能是否有效
    /// </summary>
    /// <param name="_uniqeID"></param>
    /// <returns></returns>
    public static bool VerifySkillInstance( int _uniqeID )
    {
        // True only while the context is registered, between AddInInstanceDict and
        // DelFromInstanceDict.
        return mSkillControllerInstanceDict.ContainsKey( _uniqeID );
    }

    /// <summary>
    /// 添加技能容器到实例对应表，在技能创建时
    /// </summary>
    /// <param name="_context"></param>
    public static void AddInInstanceDict( SkillControllerContext _context )
    {
        if( _context == null )
            return;
        // Keyed by UniqueID; registering the same ID twice makes Dictionary.Add throw, so an ID
        // must be removed before it is reused.
        mSkillControllerInstanceDict.Add( _context.UniqueID , _context );
    }

    public static void DelFromInstanceDict( SkillControllerContext _context )
    {
        if( _context == null )
            return;
        // Clears the matching cache entry before removal so lookups by this ID return null
        // afterwards. Data stored with SetSkillData is kept; DelSkillData removes it.
        if( mLastCachedUniqueID == _context.UniqueID )
        {
            mLastCachedUniqueID = SkillControllerContextManager.ErrorUniqueSkillID;
            mLastCachedController_mSkillControllerInstanceDict = null;
        }
        mSkillControllerInstanceDict.Remove( _context.UniqueID );
    }

    public static SkillControllerContext GetSkillControllerContext( int uniqueID )
    {
        // ErrorUniqueSkillID always returns null. Otherwise the last hit is served from the cache,
        // and only successful lookups replace it.
        if( uniqueID != SkillControllerContextManager.ErrorUniqueSkillID )
        {
            if( mLastCachedUniqueID == uniqueID )
            {
                return mLastCachedController_mSkillControllerInstanceDict;
            }
            SkillControllerContext context = null;
            if( mSkillControllerInstanceDict.TryGetValue( uniqueID , out context ) )
            {
                mLastCachedUniqueID = uniqueID;
                mLastCachedController_mSkillControllerInstanceDict = context;
                return context;
            }
            return null;
        }
        return null;
    }
    #endregion

    #region 单件，全局技能实例列表维护

    public void Update()
    {
    }

    public void LateUpdate()
    {
    }

    public static SkillControllerContextManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                // The getter only constructs the object; Init must still be called once to build
                // the helper object and the template tables.
                _mInstance = new SkillControllerContextManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        // Builds the helper GameObject, names it through UnityLayerAndTags, attaches the helper
        // component with a back reference to this manager, and parents it under the system
        // dispatcher.
        mSkillControllerContextManagerHelperRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mSkillControllerContextManagerHelperRef, SkillControllerContextManager.SkillControllerContextManagerHelperObjectName);
        SkillControllerContextHelper helper = mSkillControllerContextManagerHelperRef.AddComponent<SkillControllerContextHelper>();
        helper.mSkillExecutorManagerRef = this;
        mSkillControllerContextManagerHelperRef.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;

        // These three flags take their values from ConstValue here, overriding the static
        // initializers.
        SkillControllerContextManager.EnableForceBrakeAISkillCommand = ConstValue.EnableForceBrakeAISkillCommand.Value;
        SkillControllerContextManager.EnableForceBrakeAISkillCommandAimTargetStage = ConstValue.EnableForceBrakeAISkillCommandAimTargetStage.Value;
        SkillControllerContextManager.EnableForceBrakeManualSkillCommandAimTargetStage = ConstValue.EnableForceBrakeManualSkillCommandAimTargetStage.Value;

        // Global FSM values are written first, then the template tables are built, then
        // SkillAUXParameterGenerateModule is initialized; ReInitSkillDict repeats the last two in
        // the same order.
        InitGlobalFsmData();
        InitSkillDict();
        SkillAUXParameterGenerateModule.Init();
    }

    public static void InitGlobalFsmData()
    {
        // Writes fixed values into global parameters chosen by index in
        // GlobalDataDefine.GlobalVarsName; the last one receives the config's default skill alive
        // time.
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[56], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[55], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[54], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[53], 3);

        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[75], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[76], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[77], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[48], SkillControllerContextConfigData.DefaultSkillEffectTime_SkillAliveTime);
    }

    /// <summary>
    /// 重新初始化技能数据
    /// 
    /// 用在开发环节，热加载技能数据时
    /// </summary>
    public void ReInitSkillDict()
    {
        // The four lookup caches must be reset with the tables; otherwise a cached hit would keep
        // returning a config object from the old data.
        _mLastCachedTemplateID = ErrorSkillTemplateID;
        _mLastCachedConfigData = null;
        _mLastCachedTemplateIDString = string.Empty;
        _mLastCachedConfigDataString = null;

        // Only the template tables are rebuilt. Registered contexts, stored skill data and the
        // unique-ID counter stay as they are, and combo chains are not reapplied, so rebuilt
        // templates have chain cooldowns equal to their cooldowns.
        mSkillControllerContextConfigDataDict.Clear();
        mSkillControllerContextConfigDataDictStringID.Clear();
        mSkillTemplateIDToStringLookbackDict.Clear();
        mSkillTemplateStringToIDLookbackDict.Clear();
        InitSkillDict();
        SkillAUXParameterGenerateModule.Init();
    }

    private void InitSkillDict()
    {
        // An empty row list leaves the tables empty, and every template query then takes its
        // unknown-ID default.
        List<SpellStruct3> _allDatas = ViSealedDB<SpellStruct3>.Datas;
        if ( _allDatas.Count == 0)
        {
            return;
        }
        SkillControllerContextConfigData _configData = null;
        foreach (SpellStruct3 _struct in _allDatas)
        {
            // Rows without a positive ID or a prefab name are skipped entirely.
            if (_struct.ID > 0 && string.IsNullOrEmpty(_struct.PrefabName) == false)
            {
                _configData = new SkillControllerContextConfigData(_struct.ID, _struct.PrefabName );
                _configData.mSkillType = SkillControllerContextConfigData.SkillTypeTran(_struct.SkillType);
				// Scene halo skills are dropped after their type is known, before any other field
				// is read.
				if( _configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_SCENEHALOSKILL ) continue;
                _configData.BindSkillSpellData = _struct;
                _configData.IsFriendSkill = SkillControllerContextConfigData.IsFriendSkillType(_configData.mSkillType);
                // Times in the rows are divided by 100. Example: LifeTime 300 gives 3, and
                // LifeTime 0 falls back to 500, giving 5.
                _configData.mSkillAliveTime = (_struct.LifeTime > 0 ? _struct.LifeTime : SkillControllerContextManager.mMinSkillAliveTimeLenght) / 100f;
                // Several row flags are inverted: a zero value turns the feature on. The same
                // holds for ForceNewTarget (TgtLock), AutoMove (Move) and mHitOnceFilter
                // (MultiHit).
                _configData.mAutoAim = _struct.AutoAim == 0;
                _configData.mExecHitLookAtAction = true;
                _configData.mAntiConditionMock = !( _struct.TauntResist == 0 );
                _configData.ExecReleaseActionInSkillStop = _struct.Release == 1;
                _configData.AutoRefreshSkillTargetPosition = _struct.AlwaysLookAt == 1;
                _configData.DeadActionMode = SkillControllerContextConfigData.DefaultDeadActionMode;
                // Non-positive NextSkill values become ErrorSkillTemplateID, which LinkSkill
                // returns unchanged.
                _configData.LinkSkill = _struct.NextSkill > 0 ? _struct.NextSkill : SkillControllerContextManager.ErrorSkillTemplateID;
                if (String.IsNullOrEmpty(_struct._Name) == true)
                {
                    _configData.SkillName = "UnNamedSkill";
                }
                else
                {
                    _configData.SkillName = _struct._Name;
                }
                // A non-positive range takes the config default and skips the rounding below.
                _configData.mMaxAttackDis = _struct.CastRang / 100f;
                if ( _configData.mMaxAttackDis <= 0f )
                {
                    _configData.mMaxAttackDis = SkillControllerContextConfigData.DefaultMaxAttackDis;
                }
                else
                {
                    // Adds half a section cell and truncates to a whole number (the divide and
                    // multiply by 1 change nothing), then clamps to at least 1, so positive ranges
                    // always end up whole and at least 1.
                    _configData.mMaxAttackDis = (int)(( _configData.mMaxAttackDis + SectionCell.SECTIONCELLLENGTHHALF) / 1F) * 1F ;
                    _configData.mMaxAttackDis = Mathf.Clamp(_configData.mMaxAttackDis, 1f, float.MaxValue);
                }
                // The best distance is the truncated product of the max distance and
                // BestAttackDistanceFactor plus half a cell, then clamped to at most half a cell
                // below the max distance.
                _configData.mBestAttackDis = ((int)(_configData.mMaxAttackDis * SkillControllerContextConfigData.BestAttackDistanceFactor / 1f) * 1f + SectionCell.SECTIONCELLLENGTHHALF);
                _configData.mBestAttackDis = UnityEngine.Mathf.Clamp(_configData.mBestAttackDis, 0f, _configData.mMaxAttackDis - SectionCell.SECTIONCELLLENGTHHALF);
                _configData.ForceNewTarget = ( _struct.TgtLock == 0 );
                _configData.AutoMove = _struct.Move == 0;
                _configData.TopPriorityTarget = SkillControllerContextConfigData.TargetFilterTypeTran(_struct.TgtSelect);
                _configData.SubPriorityTarget = SkillControllerContextConfigData.TargetFilterTypeTran(_struct.TgtSelectMP);
                // Templates whose top and sub target filters both mean "no target" are not loaded.
                if (( _configData.TopPriorityTarget == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET ) && (_configData.SubPriorityTarget == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET))
                {
                    continue;
                }

                // The control flag depends only on the skill type, except for passive and other
                // types, which read the row's NoControlSkiller, where zero means control is
                // needed.
                if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_DEADSKILL)
                {
                    _configData.NeedControlSkiller = false;
                }
                else if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_BEASTSKILL)
                {
                    _configData.NeedControlSkiller = false;
                }
                else if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_INITIATIVE)
                {
                    _configData.NeedControlSkiller = true;
                }
                else if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_AOYISKILL)
                {
                    _configData.NeedControlSkiller = true;
                }
                else if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_SPRINTSKILL)
                {
                    _configData.NeedControlSkiller = true;
                }
                else if (_configData.mSkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_PASSIVESKILL)
                {
                    _configData.NeedControlSkiller = _struct.NoControlSkiller == 0;
                }
                else
                {
                    _configData.NeedControlSkiller = _struct.NoControlSkiller == 0;
                }

                // Self-targeting if either priority filter is a self filter.
                _configData.IsSelf = SkillControllerContextConfigData.IsSelfSkill(_configData.TopPriorityTarget) || SkillControllerContextConfigData.IsSelfSkill(_configData.SubPriorityTarget);

                _configData.mHitOnceFilter = ( _struct.MultiHit == 0 );

                _configData.mManualForceExec = !( _struct.Manually == 0 );

                _configData.TargetFilterAffixValue = _struct.SelectValue;

                // All timing and effect parameters below are stored as the raw value divided by
                // 100.
                _configData.mSkillChantTime = _struct.SingTime / 100f;
                _configData.mSkillLeadingTime = _struct.LeadingTime / 100f;
                _configData.SkillPar_DmgTime = _struct.DmgTime / 100f;
                _configData.SkillPar_LifeTime = _struct.DmgLifeTime / 100f;
                _configData.SkillPar_EffectPar1 = _struct.EffectPar1 / 100f;
                _configData.SkillPar_EffectPar2 = _struct.EffectPar2 / 100f;
                _configData.SkillPar_EffectPar3 = _struct.EffectPar3 / 100f;
                // Checked below: a positive limit at or beyond the max distance drops the
                // template, and local-target skills lose the limit.
                _configData.mMinAttackDisLimit = _struct.CastLimitRang / 100f;

                _configData.ConditionType = SkillControllerContextConfigData.SkillConditionTypeTran(_struct.ConditionType);
                _configData.ConditionValue = _struct.ConditionValue;

                _configData.CostType = SkillControllerContextConfigData.SkillCostTypeTran(_struct.Cost);
                _configData.CostValue = _struct.CostValue;

                // Summons are kept only when the template ID and amount are positive and the raw
                // lifetime exceeds 100, so stored lifetimes are always above 1; otherwise all
                // three fields are zeroed.
                if ((int)_struct.SummonMonsterTemplateID > 0 && _struct.SummonMonsterAmount > 0 && _struct.SummonMonsterLifeTime > 100)
                {
                    _configData.SummonMonsterTemplateID = (uint)_struct.SummonMonsterTemplateID;
                    _configData.SummonMonsterAmount = _struct.SummonMonsterAmount;
                    _configData.SummonMonsterLifeTime = _struct.SummonMonsterLifeTime / 100f;
                }
                else
                {
                    _configData.SummonMonsterTemplateID = 0;
                    _configData.SummonMonsterAmount = 0;
                    _configData.SummonMonsterLifeTime = 0;
                }

                // Chant and leading events are sent when either the rigidity value or its add-on
                // is nonzero.
                _configData.mSendChantEvent = _struct.SingRigidity != 0 || _struct.SRAdd != 0;
                _configData.mSendLeadingEvent = _struct.LeadingRigidity != 0 || _struct.LRAdd != 0;

                if (_configData.mMinAttackDisLimit > 0f)
                {
                    // Example: CastLimitRang 600 gives 6 and CastRang 500 gives a max of 5, so 6
                    // >= 5 and the template is skipped because no distance can satisfy both
                    // limits.
                    if (_configData.mMinAttackDisLimit >= _configData.mMaxAttackDis)
                    {
                        continue;
                    }
                    else if (SkillControllerContextConfigData.IsLocalSkill(_configData.TopPriorityTarget) || SkillControllerContextConfigData.IsLocalSkill(_configData.SubPriorityTarget))
                    {
                        // Local-target skills ignore the minimum limit, which also skips the
                        // best-distance recalculation below.
                        _configData.mMinAttackDisLimit = 0;
                    }
                }
                if ( _configData.mMinAttackDisLimit > 0f )
                {
                    // Takes the middle of the valid band. Example: limit 2 and max 6 give 4, which
                    // is then clamped into the config's default best-distance range.
                    _configData.mBestAttackDis = ( _configData.mMinAttackDisLimit + _configData.mMaxAttackDis ) / 2f;
                    _configData.mBestAttackDis = Mathf.Clamp(_configData.mBestAttackDis, SkillControllerContextConfigData.DefaultBestAttackDis, SkillControllerContextConfigData.DefaultBestAttackDisMaxLimit);
                }               
                // Sprint skills always get a minimum limit, 0.5 when none was configured or it was
                // cleared above, set after the best distance is computed.
                if ( _configData.IsSprintSkill && _configData.mMinAttackDisLimit <= 0f )
                {
                    _configData.mMinAttackDisLimit = 0.5f;
                }
                // Exactly three hit-effect slots are built from Effects[0] to Effects[2], so every
                // row needs at least three effect entries.
                _configData.HitEffects = new HitEffectPar[3];

                _configData.HitEffects[0] = new HitEffectPar();
                // Knock-up and knock-back are enabled only by positive raw values, which are then
                // divided by 100.
                _configData.HitEffects[0].EnableKnockUp = _struct.Effects[0].KnockUpHeight > 0;
                if (_configData.HitEffects[0].EnableKnockUp)
                    _configData.HitEffects[0].KnockUpHeight = (_struct.Effects[0].KnockUpHeight) / 100f;
                _configData.HitEffects[0].EnableKnockBack = _struct.Effects[0].KnockBackDis > 0;
                if( _configData.HitEffects[0].EnableKnockBack == true )
                {
                    _configData.HitEffects[ 0 ].KnockBackDis = ( _struct.Effects[ 0 ].KnockBackDis ) / 100f;
                }
                // IsHeavyHit is set only when some knock effect is enabled, and it is true when
                // KnockType equals 2; otherwise it keeps the HitEffectPar default.
                if( _configData.HitEffects[0].EnableKnockBack == true || _configData.HitEffects[0].EnableKnockUp == true )
                {
                    _configData.HitEffects[ 0 ].IsHeavyHit = ( _struct.Effects[ 0 ].KnockType == 2 );
                }

                // Second slot, same rules as the first.
                _configData.HitEffects[1] = new HitEffectPar();
                _configData.HitEffects[1].EnableKnockUp = _struct.Effects[1].KnockUpHeight > 0;
                if (_configData.HitEffects[1].EnableKnockUp )
                    _configData.HitEffects[1].KnockUpHeight = (_struct.Effects[1].KnockUpHeight) / 100f;
                _configData.HitEffects[1].EnableKnockBack = _struct.Effects[1].KnockBackDis > 0;
                if( _configData.HitEffects[1].EnableKnockBack == true )
                {
                    _configData.HitEffects[ 1 ].KnockBackDis = ( _struct.Effects[ 1 ].KnockBackDis ) / 100f;
                }
                if (_configData.HitEffects[1].EnableKnockBack == true || _configData.HitEffects[1].EnableKnockUp == true)
                {
                    _configData.HitEffects[ 1 ].IsHeavyHit = ( _struct.Effects[ 1 ].KnockType == 2 );
                }

                // Third slot, same rules as the first.
                _configData.HitEffects[2] = new HitEffectPar();
                _configData.HitEffects[2].EnableKnockUp = _struct.Effects[2].KnockUpHeight > 0;
                if (_configData.HitEffects[2].EnableKnockUp )
                    _configData.HitEffects[2].KnockUpHeight = (_struct.Effects[2].KnockUpHeight) / 100f;
                _configData.HitEffects[2].EnableKnockBack = _struct.Effects[2].KnockBackDis > 0;
                if( _configData.HitEffects[2].EnableKnockBack == true )
                {
                    _configData.HitEffects[ 2 ].KnockBackDis = ( _struct.Effects[ 2 ].KnockBackDis ) / 100f;
                }
                if (_configData.HitEffects[2].EnableKnockBack == true || _configData.HitEffects[2].EnableKnockUp == true)
                {
                    _configData.HitEffects[ 2 ].IsHeavyHit = ( _struct.Effects[ 2 ].KnockType == 2 );
                }

                _configData.CoolDownTime = _struct.CD / 100f;
                // Chain cooldown starts equal to the cooldown; ProcessSkillChainCoolDownTime may
                // raise it later for skills in a chain.
                _configData.SkillChainCoolDownTime = _configData.CoolDownTime;
                _configData.SkillChainResetTimeLenght = _struct.Interval / 100f;
                // Weight is scaled by 100 and floored at 0; example: Weight 3 gives 300, a
                // negative weight gives 0.
                _configData.SkillWeight = Mathf.Max( 0, (_struct.Weight * 100 ) );

                // Unlike the three hit slots, buffs are scanned over every effect entry.
                List<int> _buffList = new List<int>();
                for( int index = 0; index < _struct.Effects.Length; index++ )
                {
                    // Only positive buff IDs that BuffControllerContextManager accepts are kept,
                    // so buff templates must be loaded before skills.
                    if( _struct.Effects[ index ].BuffID > 0 && BuffControllerContextManager.Instance.Valid( _struct.Effects[ index ].BuffID ) )
                    {
                        _buffList.Add( _struct.Effects[ index ].BuffID );
                    }
                }
                if( _buffList.Count > 0 )
                {
                    // BindBuffs is left unset when no valid buff is found.
                    _configData.BindBuffs = _buffList.ToArray();
                }
               
                // Only rows that pass every check above reach the tables.
                AddSkillControllerContextConfigData(_configData);
            }
        }
    }

    /// <summary>
    /// 添加一组技能连击链
    /// - 连击链预先加入校验 XML 实例化生成 : ID , CD , 连击CD , 连击间隔
    /// </summary>
    /// <param name="_skillChain"></param>
    public static void AddSkillChain( int[] _skillChain )
    {
        // A null or empty chain is ignored.
        if( _skillChain == null )
        {
            return;
        }
        if( _skillChain.Length == 0 )
        {
            return;
        }
        // Only the first chain registered for a starting skill is kept; later chains with the same
        // first ID are dropped silently.
        if( SkillControllerContextManager.mValidShillChainDict.ContainsKey( _skillChain[ 0 ] ) == false )
        {
            SkillControllerContextManager.mValidShillChainDict.Add(_skillChain[0], _skillChain);
        }
    }
    /// <summary>
    /// 为技能ID和技能时间，测试环境做数据错误校验
    /// 1、召唤技能及召唤ID映射错误清空
    /// </summary>
    public static void ProcessSkillSummonConfig()
    {
        // Summon data whose monster template the character manager does not know is cleared, so
        // character templates must be loaded before this runs.
        foreach (KeyValuePair<int, SkillControllerContextConfigData> _KP in SkillControllerContextManager.mSkillControllerContextConfigDataDict)
        {
            SkillControllerContextConfigData _config = _KP.Value;
            if (_config.SummonMonsterTemplateID > 0 )
            {
                if ( cCharacterManager.Instance.ValidTemplate( _config.SummonMonsterTemplateID ) )
                {
                    continue;
                }
                _config.SummonMonsterTemplateID = 0;
                _config.SummonMonsterAmount = 0;
                _config.SummonMonsterLifeTime = 0;
            }
        }
    }

    /// <summary>
    /// 重计算技能的连击冷却时间
    /// 
    /// 在初始化完所有技能后被调用
    /// </summary>
    public static void ProcessSkillChainCoolDownTime()
    {
        // All AddSkillChain calls must come before this; it runs once, because afterwards the
        // chain dictionary is null.
        if( SkillControllerContextManager.mValidShillChainDict.Count == 0 )
        {
            return;
        }
        foreach( KeyValuePair<int , int[]> _itemKP in SkillControllerContextManager.mValidShillChainDict )
        {
            int[] _chainArray = _itemKP.Value;
            // A one-skill chain never resets and keeps its plain cooldown as its chain cooldown.
            if( _chainArray.Length == 1 )
            {
                SkillControllerContextConfigData _cD = SkillControllerContextManager.GetSkillConfigData( _chainArray[ 0 ] );
                if( _cD != null )
                {
                    _cD.SkillChainResetTimeLenght = float.MaxValue;
                    _cD.SkillChainCoolDownTime = _cD.CoolDownTime;
                }
            }
            else
            {
                //这里从后往前数
                float _lastChainItemCoolDown = 0;
                // Walks backwards so the last member is seen first. Example: chain A(CD 2), B(CD
                // 3), C(CD 5, not normal) gives C 5, B 3+5=8 and A 2+5=7. If C were a normal
                // skill, B and A would keep 3 and 2.
                for( int index = _chainArray.Length - 1 ; index >= 0 ; index-- )
                {
                    SkillControllerContextConfigData _cD = SkillControllerContextManager.GetSkillConfigData( _chainArray[ index ] );
                    if( _cD != null )
                    {
                        // Only the last member's cooldown is added, not the sum of all later
                        // members. If the last skill has no config, nothing is added to the
                        // others.
                        _cD.SkillChainCoolDownTime = _cD.CoolDownTime + _lastChainItemCoolDown;

                        if( index == _chainArray.Length - 1 )
                        {
                            // Runs after the last member's own chain cooldown is set, so that
                            // member gets its plain cooldown, and only the last member's reset
                            // time becomes infinite.
                            _lastChainItemCoolDown = _cD.IsNormalSkill ? 0 : _cD.CoolDownTime;
                            _cD.SkillChainResetTimeLenght = float.MaxValue;
                        }
                    }
                }
            }
        }

        // Clearing and releasing the table means chains are applied only once per run.
        SkillControllerContextManager.mValidShillChainDict.Clear();
        SkillControllerContextManager.mValidShillChainDict = null;
    }
    #endregion

    #region 技能数据字典

    public static String ErrorSkillTemplateIDStr
    {
        get
        {
            if (mErrorSkillTemplateIDStr == null)
            {
                mErrorSkillTemplateIDStr = ErrorSkillTemplateID.ToString();
            }
            return mErrorSkillTemplateIDStr;
        }
    }

    /// <summary>
    /// Free-form data per skill unique ID; entries live until DelSkillData is called, independent
    /// of the instance table.
    /// </summary>
    private static Dictionary< int , Dictionary<string , object> > mSkillDataCollects = new Dictionary<int , Dictionary< string , object > >();

    public static void SetSkillData( int _skillUniqueID , string _dataKey , object _data )
    {
        // Data can only be attached to a unique ID currently registered through AddInInstanceDict;
        // empty keys and null values are ignored.
        if( mSkillControllerInstanceDict.ContainsKey( _skillUniqueID) == false )
        {
            return;
        }
        if( _dataKey == string.Empty )
        {
            return;
        }
        if( _data == null )
        {
            return;
        }
        // The per-skill dictionary is created on the first write, and later writes to an existing
        // key replace the old value.
        if( mSkillDataCollects.ContainsKey( _skillUniqueID ) == false )
        {
            Dictionary<string , object > _dict = new Dictionary<string , object>();
            _dict.Add( _dataKey , _data );
            mSkillDataCollects.Add( _skillUniqueID , _dict );
            return;
        }
        if( mSkillDataCollects[ _skillUniqueID ].ContainsKey( _dataKey ) )
        {
            mSkillDataCollects[ _skillUniqueID ][ _dataKey ] = _data;
        }
        else
        {
            mSkillDataCollects[ _skillUniqueID ].Add( _dataKey , _data );
        }
    }

    public static void DelSkillData( int _skillUniqueID )
    {
        if( mSkillDataCollects.ContainsKey( _skillUniqueID ) == false )
        {
            return;
        }
        // Clears the inner dictionary before removing it, so any holder of that dictionary also
        // sees it emptied.
        mSkillDataCollects[ _skillUniqueID ].Clear();
        mSkillDataCollects.Remove( _skillUniqueID );
    }

    public static object GetSkillData( int _skillUniqueID , string _dataKey )
    {
        // Returns null for an unknown skill, an empty key or a missing key, so a stored value
        // cannot be told apart from a missing one only when it is null, which SetSkillData never
        // stores.
        if( mSkillDataCollects.ContainsKey( _skillUniqueID ) == false )
        {
            return null;
        }
        if ( _dataKey == string.Empty )
        {
            return null;
        }
        if( mSkillDataCollects[ _skillUniqueID ].ContainsKey( _dataKey ) == false )
        {
            return null;
        }
        return mSkillDataCollects[ _skillUniqueID ][ _dataKey ];
    }


    #endregion
}
