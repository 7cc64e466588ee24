/*
 * Routes a character's skill work: it starts skill controller contexts, either directly or through
 * an optional executor for the ready-then-fire path, and keeps every running context in a
 * dictionary keyed by unique ID plus a list in start order, which Update ticks. Animation events
 * go to the one context registered as the notify target. Hit and dynamic-object events are routed
 * by unique ID through a one-entry cache of the last looked-up context. Contexts leave the running
 * set through StopSkill, the discard calls or the bulk stops in the lifecycle overrides, and
 * queued discards are unloaded and handed back to SkillControllerContextManager. A
 * released-attacker flag set during a frame becomes one FSM event on the next Update, and an
 * optional coroutine keeps the character turned toward a traced target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

/// <summary>
/// Most entry points first check Owner.ProcessCommand, and the fire entry points also refuse while
/// cGameChiefDispatcher.IsSellte is true, reporting through SkillHasError instead of starting
/// anything. DirectFiredDeadSkill and StopSkill skip these checks.
/// </summary>
public class SkillExecModuleAgent
    : iAgentBaseInterface
{
    /// <summary>
    /// Optional. ReadyFriedSkill, FiredSkill, Dead, BindToCharacter, UnbindCharacter and Destory
    /// forward to it only when it is set, so a null executor turns those forwards into silent
    /// no-ops.
    /// </summary>
    [NonSerialized, HideInInspector]
    public iSkillExecExecutorInterface miSkillExecExecutorInterfaceRef;
    [NonSerialized, HideInInspector]
    public CharacterAnimationAgent mCharacterAnimationAgentRef;
    [NonSerialized, HideInInspector]
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgent;

    
    /// <summary>
    /// Value yielded by AutoTraceTarget before each turn toward the traced target.
    /// </summary>
    public static readonly int TraceTimeDelta = 5;

    /// <summary>
    /// Same reference as miSkillExecExecutorInterfaceRef. Setting either one replaces the executor
    /// that ReadyFriedSkill and FiredSkill hand their arguments to.
    /// </summary>
    public iSkillExecExecutorInterface Executor
    {
        get
        {
            return miSkillExecExecutorInterfaceRef;
        }
        set
        {
            miSkillExecExecutorInterfaceRef = value;
        }
    }

    /// <summary>
    /// Only stored and exposed through LastAttackTargetID. No method in this class reads or changes
    /// it.
    /// </summary>
    private ulong mLastAttackTargetID = 0;
    public ulong LastAttackTargetID
    {
        get
        {
            return mLastAttackTargetID;
        }
        set
        {
            mLastAttackTargetID = value;
        }
    }

    #region 辅助技能缓存
    /// <summary>
    /// Single-entry lookup cache in front of mRunningSkillControllerContextDict, with int.MinValue
    /// marking it empty, which is why CacheSkill refuses that ID. ReleaseSkillCache and the bulk
    /// stops reset it, so that a context removed by those paths is not served from the cache
    /// afterwards.
    /// </summary>
    private int mLastUsedSkillUniqueID = int.MinValue;
    private SkillControllerContext mLastUseSkillInstance = null;
    #endregion
    #region 角色技能状态
    //角色已经释放了攻击, 技能还没有真正结束
    private bool mSkillRealeaseCharacter = false;
    #endregion
    #region 成员对象缓存引用

    #endregion
    #region 角色的技能容器
    /// <summary>
    /// The dictionary and the list hold the same contexts, because every add and remove in this
    /// class touches both. The dictionary serves lookup by unique ID for routed events and
    /// StopSkill. The list keeps start order for Update ticking and for the manual-command methods,
    /// which target its last entry.
    /// </summary>
    private Dictionary<int, SkillControllerContext> mRunningSkillControllerContextDict =
        new Dictionary<int, SkillControllerContext>(new IntCompare());
    private List<SkillControllerContext> mRunningSkillControllerContextList =
        new List<SkillControllerContext>();
    /// <summary>
    /// Contexts queued by AddDiscardSkillInstanceToDiscardList wait here until
    /// ProcessDiscardSkillControllerContext unloads them and returns them to
    /// SkillControllerContextManager. That happens in LateUpdate and in the bulk stops, and
    /// HasSkill stays false while any are waiting.
    /// </summary>
    private List<SkillControllerContext> mDiscardSkillControllerContextList =
        new List<SkillControllerContext>();
    /// <summary>
    /// The single context that receives animation events. A new RegisterAnimationEventNotify
    /// replaces any previous one, and null means animation events are dropped.
    /// </summary>
    private SkillControllerContext mAnimationEventSkillNotify = null;
    #endregion

    #region 动画检查段位
    /// <summary>
    /// Last value passed to the int ActionCheckPoint. ReadyFriedSkill and the DirectFired methods
    /// reset it to 0, while FiredSkill and DirectFiredDeadSkill leave it as it was.
    /// </summary>
    private int mCheckPointIndex = 0;
    #endregion

    #region 技能全局对象调度
    /// <summary>
    /// Clears the component and owner references only. Running contexts, queued discards and the
    /// trace coroutine are left to the lifecycle overrides.
    /// </summary>
    private void OnDestroy()
    {
        mCharacterAnimationAgentRef = null;
        mCharacterCommandInterfaceAgent = null;
        Owner = null;
    }
    #endregion

    #region 不定对象事件
    /// <summary>
    /// Empties the cache only when it points at the given ID, so releasing another skill keeps a
    /// still-valid entry. Example: with 42 cached, releasing 17 changes nothing, while releasing 42
    /// resets the cache to int.MinValue and null.
    /// </summary>
    private void ReleaseSkillCache( int _skillUniqueID )
    {
        if (mLastUsedSkillUniqueID == _skillUniqueID)
        {
            mLastUsedSkillUniqueID = int.MinValue;
            mLastUseSkillInstance = null;
        }
    }
    /// <summary>
    /// Ignores the empty sentinel and null contexts. When the ID is already cached, the stored
    /// instance is kept even if a different one is passed, so the first instance cached for an ID
    /// stays until ReleaseSkillCache clears it.
    /// </summary>
    private void CacheSkill(int _skillUniqueID, SkillControllerContext _skill)
    {
        if ( _skillUniqueID != int.MinValue && _skill != null)
        {
            if (_skillUniqueID != mLastUsedSkillUniqueID)
            {
                mLastUsedSkillUniqueID = _skillUniqueID;
                mLastUseSkillInstance = _skill;
            }        
        }
    }

    /// <summary>
    /// Routes an event from a spawned object to the skill context bound to the given unique ID. The
    /// cache is checked first, and on a miss the running dictionary is searched and a found context
    /// becomes the new cache entry. Null objects, IDs found in neither place, and any call while
    /// Owner.ProcessCommand is false are dropped.
    /// </summary>
    public void DynamicObjectEvent(int BundingGlobalSkillContorllerContextUniqueID, DynamicObjectEvent _event, GameObject _dynamicObject)
    {
        if (_dynamicObject == null)
        {
            return;
        }

        if (Owner.ProcessCommand == false)
        {
            return;
        }

        // If the cached ID matches but its instance is null, the event is dropped without falling
        // through to the dictionary lookup, because the branches form one if/else chain.
        if (mLastUsedSkillUniqueID == BundingGlobalSkillContorllerContextUniqueID)
        {
            if (mLastUseSkillInstance != null)
            {
                mLastUseSkillInstance.DynamicObjectEvent(_event, _dynamicObject);
            }
        }
        else if (mRunningSkillControllerContextDict.ContainsKey(BundingGlobalSkillContorllerContextUniqueID) == true)
        {
            SkillControllerContext mSkillContorllerContext = mRunningSkillControllerContextDict[BundingGlobalSkillContorllerContextUniqueID];
            if (mSkillContorllerContext != null)
            {
                mSkillContorllerContext.DynamicObjectEvent(_event, _dynamicObject);
                //缓存一下
                CacheSkill(BundingGlobalSkillContorllerContextUniqueID, mSkillContorllerContext);
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Uses the same cache-then-dictionary routing as DynamicObjectEvent and forwards the collider
    /// and the optional attack controllers to AttackTargetEvent. Unlike DynamicObjectEvent, it has
    /// no null check on other and passes it through as given.
    /// </summary>
    public void AttackTarget(
        Collider other, 
        int GlobalAttackObjectUniqueID, 
        int BundingGlobalSkillContorllerContextUniqueID, 
        DynamicAttackObjectController DynamicAttackObjectAgent = null, 
        AttackAgent AttackObjectAgent = null )
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }

        if (mLastUsedSkillUniqueID == BundingGlobalSkillContorllerContextUniqueID)
        {
            if (mLastUseSkillInstance != null)
            {
                mLastUseSkillInstance.AttackTargetEvent(other, GlobalAttackObjectUniqueID, DynamicAttackObjectAgent, AttackObjectAgent);
            }
        }
        else if (mRunningSkillControllerContextDict.ContainsKey(BundingGlobalSkillContorllerContextUniqueID) == true)
        {
            SkillControllerContext mSkillContorllerContext = mRunningSkillControllerContextDict[BundingGlobalSkillContorllerContextUniqueID];
            if (mSkillContorllerContext != null)
            {
                mSkillContorllerContext.AttackTargetEvent(other, GlobalAttackObjectUniqueID, DynamicAttackObjectAgent, AttackObjectAgent);
                //缓存一下
                CacheSkill(BundingGlobalSkillContorllerContextUniqueID, mSkillContorllerContext);
            }
        }
        else
        {
            return;
        }        
    }

    public bool HasSkillNotify
    {
        get { return mAnimationEventSkillNotify != null; }
    }

    public void RegisterAnimationEventNotify(SkillControllerContext _skillNotify)
    {
        mAnimationEventSkillNotify = _skillNotify;
    }

    /// <summary>
    /// Clears the target only when the caller is the one currently registered. A context that
    /// finishes after another has registered therefore does not remove the newer registration.
    /// </summary>
    public void UnregisterAnimationEventNotify(SkillControllerContext _skillNotify)
    {
        if (mAnimationEventSkillNotify == _skillNotify)
        {
            mAnimationEventSkillNotify = null;
        }
    }
    #endregion

    #region 技能动画事件

    #region 攻击过程
    /// <summary>
    /// 动画事件：动画开始
    /// </summary>
    /// <param name="stringPar"></param>
    public void ActionAnimationStart(string stringPar)
    {
        // Like every animation event in this class, the call is ignored while the owner is not
        // processing commands and is forwarded only when a notify target is registered. The
        // argument passes through unchanged.
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionAnimationStart(stringPar);
        }
    }

    /// <summary>
    /// 动画事件：动画结束
    /// </summary>
    /// <param name="stringPar"></param>
    public void ActionAnimationStop(string stringPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionAnimationStop(stringPar);
        }
    }

    /// <summary>
    /// 动画事件：伤害开始
    /// </summary>
    /// <param name="stringPar"></param>
    public void ActionDamageStart(string stringPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionDamageStart(stringPar);
        }
    }

    /// <summary>
    /// 动画事件：伤害结束
    /// </summary>
    /// <param name="stringPar"></param>
    public void ActionDamageStop(string stringPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionDamageStop(stringPar);
        }
    }

    /// <summary>
    /// 动画开火事件
    /// </summary>
    /// <param name="stringPar"></param>
    public void SkillShoot(string stringPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.SkillShoot(stringPar);
        }
    }

    /// <summary>
    /// 检查点事件
    /// </summary>
    /// <param name="stringPar"></param>
    public void ActionCheckPoint(string stringPar)
    {        
        // Unlike the int overload, this one neither records a section index nor forwards to the
        // notify target, so the guard is its whole body.
        if (Owner.ProcessCommand == false)
        {
            return;
        }
    }
    #endregion
    #region 攻击过程

    /// <summary>
    /// 动画事件：动画开始
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionAnimationStart(int intPar) 
    { 
        // The int overloads repeat the string ones with an integer argument, and both reach the
        // same registered notify target.
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionAnimationStart(intPar);
        }
    }

    /// <summary>
    /// 动画事件：动画结束
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionAnimationStop(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionAnimationStop(intPar);
        }
    }

    /// <summary>
    /// 动画事件：伤害开始
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionDamageStart(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionDamageStart(intPar);
        }
    }

    /// <summary>
    /// 动画事件：伤害结束
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionDamageStop(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionDamageStop(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件01
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent01(int intPar)
    {
        // ActionCommonEvent01 through ActionCommonEvent39 each forward intPar unchanged to the
        // like-numbered method on the notify target, under the same two checks.
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent01(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件02
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent02(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent02(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件03
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent03(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent03(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件04
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent04(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent04(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件05
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent05(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent05(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件06
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent06(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent06(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件07
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent07(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent07(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件08
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent08(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent08(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件09
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent09(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent09(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件10
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent10(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent10(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件11
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent11(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent11(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件12
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent12(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent12(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件13
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent13(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent13(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件14
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent14(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent14(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件15
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent15(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent15(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件16
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent16(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent16(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件17
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent17(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent17(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件18
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent18(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent18(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件19
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent19(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent19(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件20
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent20(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent20(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件21
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent21(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent21(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件22
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent22(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent22(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件23
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent23(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent23(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件24
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent24(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent24(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件25
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent25(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent25(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件26
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent26(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent26(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件27
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent27(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent27(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件28
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent28(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent28(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件29
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent29(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent29(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件30
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent30(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent30(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件31
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent31(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent31(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件32
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent32(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent32(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件33
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent33(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent33(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件34
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent34(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent34(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件35
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent35(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent35(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件36
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent36(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent36(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件37
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent37(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent37(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件38
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent38(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent38(intPar);
        }
    }

    /// <summary>
    /// 动画事件：公共事件39
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCommonEvent39(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCommonEvent39(intPar);
        }
    }

    /// <summary>
    /// 动画开火事件
    /// </summary>
    /// <param name="intPar"></param>
    public void SkillShoot(int intPar)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.SkillShoot(intPar);
        }
    }

    /// <summary>
    /// 检查点
    /// </summary>
    /// <param name="intPar"></param>
    public void ActionCheckPoint(int intPar)
    {
        // The index is recorded before the command guard. GetSkillActionSection therefore tracks
        // animation progress even while the owner is not processing commands and the notify target
        // is not told.
        mCheckPointIndex = intPar;
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (HasSkillNotify == true)
        {
            mAnimationEventSkillNotify.ActionCheckPoint(intPar);
        }
    }

    /// <summary>
    /// Returns the last section recorded by the int ActionCheckPoint. Example: events carrying 1
    /// and then 2 during one animation leave 2 here until the next skill start resets it to 0.
    /// </summary>
    public int GetSkillActionSection()
    {
        return mCheckPointIndex;
    }

    #endregion
    #endregion

    #region 技能
    /// <summary>
    /// First half of the two-step path: after the common guard it resets the section index and
    /// hands every argument to the executor. With no executor, the call does nothing and reports no
    /// error.
    /// </summary>
    public void ReadyFriedSkill(
        int SkillTemplateID,
        int skillUnqiueID,
        string TargetCharacterID,
        Vector3 SkillTargetPosition,
        Vector3 RemoteSyncSkillTargetPosition,
        int[] SkillAuxParameters,
        int SkillSyncDataKey,
        bool IsManualMode)
    {
        // A blocked owner or a true cGameChiefDispatcher.IsSellte is reported through
        // SkillHasError, so the owner's command agent is told the skill did not start.
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        mCheckPointIndex = 0;

        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ReadyFriedSkill(
                SkillTemplateID,
                skillUnqiueID,
                TargetCharacterID,
                SkillTargetPosition,
                RemoteSyncSkillTargetPosition,
                SkillAuxParameters,
                SkillSyncDataKey,
                IsManualMode);
        }
    }

    /// <summary>
    /// Second half of the two-step path, sent to the same executor. It does not reset the section
    /// index, so checkpoints recorded since ReadyFriedSkill carry into this step.
    /// </summary>
    public void FiredSkill(
        int skillUniqueID,
        string TargetCharacterID,
        Vector3 SkillTargetPosition)
    {
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.FiredSkill(
                skillUniqueID,
                TargetCharacterID,
                SkillTargetPosition);
        }
    }

    /// <summary>
    /// Creates, configures and fires a skill aimed at a character, without the executor. The
    /// context is loaded onto the owner and added to the running set before its fields are set and
    /// Start and Fired run, so any event it raises while starting can already be routed back by
    /// unique ID.
    /// </summary>
    public void DirectFiredSkill(
        int SkillTemplateID,
        int skillUnqiueID,
        ulong SkillTargetID,
        Vector3 RemoteSyncSkillTargetPosition,
        int[] SkillAuxParameters,
        int SkillSyncDataKey,
        bool _manualFired = false)
    {
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        mCheckPointIndex = 0;

        // If the manager returns null, the method aborts with SkillHasError and an error log
        // naming the character, template and time, and nothing is registered.
        SkillControllerContext mSkillInstance =
                SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID, skillUnqiueID);

        if (mSkillInstance == null)
        {
            SkillHasError();
            HayUtil.Debug.LogError("<<|技能错误|>> --  < 无法创建技能实例 ><角色名称 :" + Owner.mCharacterRootGameObjectRef.name + 
                "><技能模板号 : " + SkillTemplateID + 
                "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }
        // Target fallback: if SkillTargetID is unknown or its character is not AvailableTarget,
        // the skill aims at the owner's own cell with target ID 0. Example: target 9001 found and
        // available gives its cell and ID 9001, while a missing target gives the owner's cell and
        // 0.
        Vector3 skillPosition = Owner.PresentSectionCellPosition;
        ulong TargetCharacterID = 0;
        iCharacterControllerBaseInterface tCharacter = cCharacterManager.GetCharacterInAllGroup(SkillTargetID);
        if(tCharacter != null && tCharacter.AvailableTarget)
        {
            skillPosition = tCharacter.PresentSectionCellPosition;
            TargetCharacterID = tCharacter.ID;
        }
        mSkillInstance.LoadSkillControllerContextToCharacter(Owner);
        AddToRunningSkillControllerContextDict(mSkillInstance);
        // False keeps LateUpdate from pulling Position back to the owner's root each frame, so the
        // skill stays where it is placed here.
        mSkillInstance.mIsBundingCharacter = false;
        mSkillInstance.Position = skillPosition;
        mSkillInstance.SkillIsManualMode = _manualFired;
        mSkillInstance.SkillSyncDataKey = SkillSyncDataKey;
        // Only the local master generates aux parameters, filling a pooled array of
        // SkillAUXParametersLenght entries from GenerateSkillAUXParameters in place of the
        // caller's array. Other owners keep the array passed in. Only the first mAuxPar.Length
        // entries are copied, and any further pooled entries keep whatever the pool returned.
        if (Owner.IsLocalMaster)
        {
            SkillAuxParameters = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection
                (SkillAUXParameterGenerateModule.SkillAUXParametersLenght);
            int[] mAuxPar = SkillAUXParameterGenerateModule.GenerateSkillAUXParameters(SkillTemplateID);
            for(int i = 0; i < mAuxPar.Length; ++i)
            {
                SkillAuxParameters[i] = mAuxPar[i];
            }
        }
        mSkillInstance.SetSkillAuxParameters(SkillAuxParameters);
        mSkillInstance.SetSkillTarget(TargetCharacterID);
        mSkillInstance.SetSkillTarget(skillPosition);
        // A remote slave uses RemoteSyncSkillTargetPosition as given for its sync target, and
        // every other owner syncs the position chosen locally above.
        if (Owner.IsRemoteSlave)
        {
            mSkillInstance.SetSyncSkillTarget(RemoteSyncSkillTargetPosition);
        }
        else
        {
            mSkillInstance.SetSyncSkillTarget(skillPosition);
        }

        // The second Start argument is the negation of _manualFired, so it is true for automatic
        // fires and false for manual ones. Fired follows at once, so this path has no separate
        // ready step.
        mSkillInstance.Start(false, !_manualFired);

        mSkillInstance.Fired();
    }

    /// <summary>
    /// Same flow as the character-target overload, but aimed at a given ground position with target
    /// ID 0. That position also serves as Position and as the non-slave sync target.
    /// </summary>
    public void DirectFiredSkill(int SkillTemplateID, int skillUnqiueID, Vector3 SkillPostion, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool _manualFired = false)
    {
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        mCheckPointIndex = 0;

        SkillControllerContext mSkillInstance =
                SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID, skillUnqiueID);

        if (mSkillInstance == null)
        {
            SkillHasError();
            HayUtil.Debug.LogError("<<|技能错误|>> --  < 无法创建技能实例 ><角色名称 :" + Owner.mCharacterRootGameObjectRef.name +
                "><技能模板号 : " + SkillTemplateID +
                "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }

        mSkillInstance.LoadSkillControllerContextToCharacter(Owner);
        AddToRunningSkillControllerContextDict(mSkillInstance);
        mSkillInstance.mIsBundingCharacter = false;
        mSkillInstance.Position = SkillPostion;
        mSkillInstance.SkillIsManualMode = _manualFired;
        mSkillInstance.SkillSyncDataKey = SkillSyncDataKey;
        if (Owner.IsLocalMaster)
        {
            SkillAuxParameters = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection
                (SkillAUXParameterGenerateModule.SkillAUXParametersLenght);
            int[] mAuxPar = SkillAUXParameterGenerateModule.GenerateSkillAUXParameters(SkillTemplateID);
            for (int i = 0; i < mAuxPar.Length; ++i)
            {
                SkillAuxParameters[i] = mAuxPar[i];
            }
        }
        mSkillInstance.SetSkillAuxParameters(SkillAuxParameters);
        mSkillInstance.SetSkillTarget(0);
        mSkillInstance.SetSkillTarget(SkillPostion);
        if (Owner.IsRemoteSlave)
        {
            mSkillInstance.SetSyncSkillTarget(RemoteSyncSkillTargetPosition);
        }
        else
        {
            mSkillInstance.SetSyncSkillTarget(SkillPostion);
        }
        mSkillInstance.Start(false, !_manualFired);

        mSkillInstance.Fired();
    }

    /// <summary>
    /// Same flow again, aimed at the owner's RootPosition with target ID 0. RootPosition takes the
    /// place of the cell position the character-target overload falls back to.
    /// </summary>
    public void DirectFiredSkill(
        int SkillTemplateID,
        int skillUnqiueID,
        Vector3 RemoteSyncSkillTargetPosition,
        int[] SkillAuxParameters,
        int SkillSyncDataKey,
        bool _manualFired = false)
    {
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        mCheckPointIndex = 0;

        SkillControllerContext mSkillInstance =
                SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID, skillUnqiueID);

        if (mSkillInstance == null)
        {
            SkillHasError();
            HayUtil.Debug.LogError("<<|技能错误|>> --  < 无法创建技能实例 ><角色名称 :" + Owner.mCharacterRootGameObjectRef.name +
                "><技能模板号 : " + SkillTemplateID +
                "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }

        mSkillInstance.LoadSkillControllerContextToCharacter(Owner);
        AddToRunningSkillControllerContextDict(mSkillInstance);
        mSkillInstance.mIsBundingCharacter = false;
        mSkillInstance.Position = Owner.RootPosition;
        mSkillInstance.SkillIsManualMode = _manualFired;
        mSkillInstance.SkillSyncDataKey = SkillSyncDataKey;
        if (Owner.IsLocalMaster)
        {
            SkillAuxParameters = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection
                (SkillAUXParameterGenerateModule.SkillAUXParametersLenght);
            int[] mAuxPar = SkillAUXParameterGenerateModule.GenerateSkillAUXParameters(SkillTemplateID);
            for (int i = 0; i < mAuxPar.Length; ++i)
            {
                SkillAuxParameters[i] = mAuxPar[i];
            }
        }
        mSkillInstance.SetSkillAuxParameters(SkillAuxParameters);
        mSkillInstance.SetSkillTarget(0);
        mSkillInstance.SetSkillTarget(Owner.RootPosition);
        if (Owner.IsRemoteSlave)
        {
            mSkillInstance.SetSyncSkillTarget(RemoteSyncSkillTargetPosition);
        }
        else
        {
            mSkillInstance.SetSyncSkillTarget(Owner.RootPosition);
        }

        mSkillInstance.Start(false, !_manualFired);

        mSkillInstance.Fired();
    }

    /// <summary>
    /// Aims at the given character ID and position exactly as passed, with no availability lookup,
    /// and leaves Position and SkillIsManualMode unassigned. The second Start argument is always
    /// true.
    /// </summary>
    public void DirectFiredPassiveSkill(int SkillTemplateID, int skillUnqiueID, ulong TargetCharacterID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey)
    {
        if (Owner.ProcessCommand == false || cGameChiefDispatcher.IsSellte == true)
        {
            SkillHasError();
            return;
        }

        mCheckPointIndex = 0;

        SkillControllerContext mSkillInstance =
                SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID, skillUnqiueID);

        if (mSkillInstance == null)
        {
            SkillHasError();
            HayUtil.Debug.LogError("<<|技能错误|>> --  < 无法创建技能实例 ><角色名称 :" + Owner.mCharacterRootGameObjectRef.name +
                "><技能模板号 : " + SkillTemplateID +
                "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }

       mSkillInstance.LoadSkillControllerContextToCharacter(Owner);
        AddToRunningSkillControllerContextDict(mSkillInstance);
        mSkillInstance.mIsBundingCharacter = false;
        mSkillInstance.SkillSyncDataKey = SkillSyncDataKey;
        if (Owner.IsLocalMaster)
        {
            SkillAuxParameters = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection
                (SkillAUXParameterGenerateModule.SkillAUXParametersLenght);
            int[] mAuxPar = SkillAUXParameterGenerateModule.GenerateSkillAUXParameters(SkillTemplateID);
            for (int i = 0; i < mAuxPar.Length; ++i)
            {
                SkillAuxParameters[i] = mAuxPar[i];
            }
        }
        mSkillInstance.SetSkillAuxParameters(SkillAuxParameters);
        mSkillInstance.SetSkillTarget(TargetCharacterID);
        mSkillInstance.SetSkillTarget(SkillTargetPosition);
        if (Owner.IsRemoteSlave)
        {
            mSkillInstance.SetSyncSkillTarget(RemoteSyncSkillTargetPosition);
        }
        else
        {
            mSkillInstance.SetSyncSkillTarget(SkillTargetPosition);
        }
        mSkillInstance.Start(false, true);

        mSkillInstance.Fired();
    }

    /// <summary>
    /// Has no command or IsSellte guard, so it runs even when the owner no longer processes
    /// commands. Its unique ID comes from SkillControllerContextManager.DistributeSkillUniqueID.
    /// The skill targets the owner itself at its current cell, with null aux parameters, no sync
    /// target and the section index untouched.
    /// </summary>
    public void DirectFiredDeadSkill(int SkillTemplateID)
    {
        SkillControllerContext mSkillInstance =
                SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID,
                            SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue));

        if (mSkillInstance == null)
        {
            SkillHasError();
            HayUtil.Debug.LogError("<<|技能错误|>> --  < 无法创建技能实例 ><角色名称 :" + Owner.mCharacterRootGameObjectRef.name +
                "><技能模板号 : " + SkillTemplateID +
                "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }

        mSkillInstance.LoadSkillControllerContextToCharacter(Owner);
        AddToRunningSkillControllerContextDict(mSkillInstance);
        mSkillInstance.mIsBundingCharacter = false;
        mSkillInstance.Position = Owner.PresentSectionCellPosition;
        mSkillInstance.SetSkillAuxParameters(null);
        mSkillInstance.SetSkillTarget(Owner.ID);
        mSkillInstance.SetSkillTarget(Owner.PresentSectionCellPosition);
        mSkillInstance.Start(false, true);

        mSkillInstance.Fired();
    }

    /// <summary>
    /// Unknown IDs are ignored. When the skill asks for a release action, either auto release on a
    /// host stop or manual release that the caller permits, the skill stays registered. At most its
    /// attacker is force-released through MasterForceSkillReleaseAttacker, and the method returns
    /// without stopping it.
    /// </summary>
    public void StopSkill(int skillUniqueID, bool _canExecManualRelease, bool _isStopByHost)
    {        
        SkillControllerContext mSkillInstance;
        if (mRunningSkillControllerContextDict.TryGetValue(skillUniqueID, out mSkillInstance) == true)
        {
            //手动终止类型的释放逻辑
            if((mSkillInstance.CanAutoExecReleaseActionInSkillStop == true && _isStopByHost)
                || (mSkillInstance.ExecManualReleaseAction == true && _canExecManualRelease))
            {
                if(mSkillInstance.AttackerControl)
                {
                    mSkillInstance.MasterForceSkillReleaseAttacker();
                }
                return; 
            }

            // Example: a skill with CanAutoExecReleaseActionInSkillStop true, stopped with
            // _isStopByHost false and no permitted manual release, reaches this point and is
            // stopped normally. Cache, dictionary and list are cleared before StopSkill runs, so
            // anything that call triggers finds the skill already out of the running set.
            ReleaseSkillCache(skillUniqueID);
            mRunningSkillControllerContextDict.Remove(skillUniqueID);
            mRunningSkillControllerContextList.Remove(mSkillInstance);
            mSkillInstance.StopSkill();
        }
    }

    /// <summary>
    /// 技能错误，不会执行技能也不会执行不代表没有执行完毕技能的cancle
    /// </summary>
    public void SkillHasError()
    {
        // Forwards to the owner's command interface agent. Every start method here calls it when
        // its guard refuses or context creation fails.
        Owner.CommandInterfaceAgent.SkillHasError();
    }
    #endregion

    #region 一般事件
    /// <summary>
    /// Tears down all skill state in a fixed order. The executor is told first, then the running
    /// set, flags, notify target and cache are cleared, then queued discards are unloaded, then
    /// tracing stops, and base.Dead runs last.
    /// </summary>
    public override void Dead()
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Dead();
        }
        //角色实例释放前将要移除角色的所有技能
        mRunningSkillControllerContextDict.Clear();
        // The dictionary is already empty here. If a context's StopSkill calls
        // DiscardSkillControllerContextFromSkillInstance, its ContainsKey check fails and the list
        // is not changed under this index loop.
        if(mRunningSkillControllerContextList.Count>0)
        {
            for(int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                mRunningSkillControllerContextList[i].StopSkill();
            }
        }
        mRunningSkillControllerContextList.Clear();

        //角色死亡时的释放技能已经中断，将标记设置为技能没有占用角色
        mSkillRealeaseCharacter = false;
        // With the notify target dropped, animation events that still arrive after death are
        // ignored.
        mAnimationEventSkillNotify = null;

        //释放技能缓存
        mLastUsedSkillUniqueID = int.MinValue;
        mLastUseSkillInstance = null;

        //死亡后清除技能对象的销毁
        ProcessDiscardSkillControllerContext();
        // Discards were processed after the stop loop, so contexts queued by those StopSkill calls
        // are unloaded within this same call before tracing stops.
        StopTraceTarget();
        base.Dead();
    }

    /// <summary>
    /// 死亡时清理所有技能实例
    /// </summary>
    public void StopAllSkill()
    {
        // Same teardown as Dead, without the executor, tracing and base calls, so the agent stays
        // live and can start new skills right after.
        mRunningSkillControllerContextDict.Clear();
        if (mRunningSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                mRunningSkillControllerContextList[i].StopSkill();
            }
        }
        mRunningSkillControllerContextList.Clear();

        //角色死亡时的释放技能已经中断，将标记设置为技能没有占用角色
        mSkillRealeaseCharacter = false;
        mAnimationEventSkillNotify = null;

        //释放技能缓存
        mLastUsedSkillUniqueID = int.MinValue;
        mLastUseSkillInstance = null;

        //死亡后清除技能对象的销毁
        ProcessDiscardSkillControllerContext();
    }

    /// <summary>
    /// Same teardown as Dead except that the executor is not notified. Tracing still stops, and
    /// base.Deactived runs last.
    /// </summary>
    public override void Deactived()
    {
        //停用前将要移除角色的所有技能
        mRunningSkillControllerContextDict.Clear();
        if (mRunningSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                mRunningSkillControllerContextList[i].StopSkill();
            }
        }
        mRunningSkillControllerContextList.Clear();

        mSkillRealeaseCharacter = false;
        mAnimationEventSkillNotify = null;

        //释放技能缓存
        mLastUsedSkillUniqueID = int.MinValue;
        mLastUseSkillInstance = null;
        //死亡后清除技能对象的销毁
        ProcessDiscardSkillControllerContext();
        StopTraceTarget();
        base.Deactived();
    }

    /// <summary>
    /// Only clears the release flag and the notify target. Running contexts, queued discards and
    /// the cache are kept as they were.
    /// </summary>
    public override void Actived()
    {
        mSkillRealeaseCharacter = false;
        mAnimationEventSkillNotify = null;
    }
    
    public void Init()
    {
    }

    public override void InitObject()
    {
    }

    /// <summary>
    /// Resets per-binding state: the executor binds first, then the release flag, cache and notify
    /// target are cleared and IsTrace is set false. Running contexts are not touched.
    /// </summary>
    public override void BindToCharacter()
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.BindToCharacter();
        }
        //将当前的技能释放也初始化清空，同时技能缓存也清空
        mSkillRealeaseCharacter = false;
        mLastUseSkillInstance = null;
        mLastUsedSkillUniqueID = int.MinValue;
        IsTrace = false;
        mAnimationEventSkillNotify        =   null;  
    }

    /// <summary>
    /// Tells the executor first, then stops and drops every running context the same way Dead does.
    /// It then unloads queued discards, stops tracing and calls base.UnbindCharacter.
    /// </summary>
    public override void UnbindCharacter()
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.UnbindCharacter();
        }
        //角色缓冲池回收前将要移除角色的所有技能
        mRunningSkillControllerContextDict.Clear();
        if (mRunningSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                mRunningSkillControllerContextList[i].StopSkill();
            }
        }
        mRunningSkillControllerContextList.Clear();

        //角色死亡时的释放技能已经中断，将标记设置为技能没有占用角色
        mSkillRealeaseCharacter = false;
        mAnimationEventSkillNotify = null;

        //死亡后清除技能对象的销毁
        ProcessDiscardSkillControllerContext();

        StopTraceTarget();

        base.UnbindCharacter();
    }

    /// <summary>
    /// Forwards to the executor and then to the base. No skill state is cleared here.
    /// </summary>
    public override void Destory()
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Destory();
        }
        base.Destory();
    }

    /// <summary>
    /// The deferred attacker release is handled before contexts are ticked, and contexts are ticked
    /// in start order.
    /// </summary>
    private void Update()
    {

        // ReleaseAttacker sets this flag and it is consumed here once. Any number of
        // ReleaseAttacker calls between two Updates therefore send a single
        // SkillEvent_Character_Release_Attacker to the owner's active FSM and set
        // ForceReCalcGround once.
        if (mSkillRealeaseCharacter == true)
        {
            mSkillRealeaseCharacter = false;
            PMHelper.SendEvent(Owner.AcitvedFsmController, FSM_Skill_Event_Name.SkillEvent_Character_Release_Attacker);
            Owner.ForceReCalcGround = true;
        }

         // Count is read on every pass, so a context appended during another context's Update is
         // also ticked in the same pass.
         if (mRunningSkillControllerContextList.Count > 0)
         {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                mRunningSkillControllerContextList[i].Update();
            }
         }


    }

    /// <summary>
    /// Queued discards are unloaded first. Then every context with mIsBundingCharacter true is
    /// moved to the owner's root transform position. The direct-fire paths set that flag false, so
    /// only contexts that set it true elsewhere follow the owner here.
    /// </summary>
    private void LateUpdate()
    {
        ProcessDiscardSkillControllerContext();

        if (mRunningSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                if (mRunningSkillControllerContextList[i].mIsBundingCharacter == true)
                {
                    mRunningSkillControllerContextList[i].Position = Owner.mCharacterRootGameObjectRef.transform.position;
                }
            }
        }
    }
    #endregion

    #region 技能调度器接口
    /// <summary>
    /// Goes only to the most recently added running context, the last list entry. Earlier contexts
    /// never receive manual target picks, and an empty running set drops the command.
    /// </summary>
    public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if(mRunningSkillControllerContextList.Count>0)
        {
            mRunningSkillControllerContextList[mRunningSkillControllerContextList.Count - 1].SelectAttackTarget_ManualCommand(
                TargetCharacterID, TargetPos, TargetDamageObjectPos);
        }
    }

    /// <summary>
    /// Same last-entry rule as SelectAttackTarget_ManualCommand, for a ground position.
    /// </summary>
    public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        if (Owner.ProcessCommand == false)
        {
            return;
        }
        if (mRunningSkillControllerContextList.Count > 0)
        {
            mRunningSkillControllerContextList[mRunningSkillControllerContextList.Count - 1].SelectGroundPos_ManualCommand(TargetPos);
        }
    }

    /// <summary>
    /// 是否允许执行下一个技能，矩阵没有技能，可以进行下一个技能的释放
    /// </summary>
    public bool HasSkill
    {
        // True only when nothing is running and nothing is waiting for unload. A context queued
        // for discard keeps it false until LateUpdate or a bulk stop empties the queue.
        get
        {
            return mRunningSkillControllerContextDict.Count == 0 &&  mDiscardSkillControllerContextList.Count == 0;
        }
    }

    /// <summary>
    /// Linear search of the discard queue by unique ID. An empty queue returns false without
    /// looping.
    /// </summary>
    bool VerifyDiscardSkill(int skillUniqueID)
    {
        if (mDiscardSkillControllerContextList.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < mDiscardSkillControllerContextList.Count; ++i)
        {
            SkillControllerContext discardSkill = mDiscardSkillControllerContextList[i];
            if (discardSkill.UniqueID == skillUniqueID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Null is ignored. Dictionary.Add throws for an ID already running, and because it runs before
    /// the list add, the list is left unchanged in that case and both collections stay in step.
    /// </summary>
    public void AddToRunningSkillControllerContextDict(SkillControllerContext _exec)
    {
        if (_exec == null)
        {
            return;
        }
        mRunningSkillControllerContextDict.Add(_exec.UniqueID, _exec);
        mRunningSkillControllerContextList.Add(_exec);
    }

    /// <summary>
    /// Cache first, then dictionary, and a found context is cached. Unknown IDs return null.
    /// Example: looking up 42 twice costs one dictionary lookup, and the second call is answered
    /// from the cache.
    /// </summary>
    public SkillControllerContext GetRunningSkillContorllerContext(int skillUniqueID)
    {
        if (mLastUsedSkillUniqueID == skillUniqueID)
        {
            return mLastUseSkillInstance;
        }

        if (mRunningSkillControllerContextDict.ContainsKey(skillUniqueID) == true)
        {
            SkillControllerContext tSkillContext = mRunningSkillControllerContextDict[skillUniqueID];
            if (tSkillContext != null)
            {
                //缓存一下
                CacheSkill(skillUniqueID, tSkillContext);
            }
            return tSkillContext;
        }

        return null;
    }

    /// <summary>
    /// Takes a context out of the cache and the running set without calling StopSkill or
    /// UnloadSkillControllerContext on it. A context whose ID is not in the dictionary only clears
    /// a matching cache entry.
    /// </summary>
    public void DiscardSkillControllerContextFromSkillInstance(SkillControllerContext _context)
    {
        if (_context == null)
        {
            return;
        }

        ReleaseSkillCache(_context.UniqueID);
        if (mRunningSkillControllerContextDict.ContainsKey(_context.UniqueID) == true)
        {
            mRunningSkillControllerContextDict.Remove(_context.UniqueID);
            mRunningSkillControllerContextList.Remove(_context);
        }
    }

    /// <summary>
    /// Queues a context for the next ProcessDiscardSkillControllerContext and clears its cache
    /// entry. It does not remove the context from the running dictionary or list.
    /// </summary>
    public void AddDiscardSkillInstanceToDiscardList(SkillControllerContext _context)
    {
        if (_context == null)
        {
            return;
        }
        ReleaseSkillCache(_context.UniqueID);
        mDiscardSkillControllerContextList.Add(_context);
    }

    /// <summary>
    /// Each queued context is unloaded before it goes to
    /// SkillControllerContextManager.DiscardSkillControllerContext, and the queue is emptied after
    /// the loop.
    /// </summary>
    private void ProcessDiscardSkillControllerContext()
    {
        if (mDiscardSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mDiscardSkillControllerContextList.Count; ++i)
            {
                mDiscardSkillControllerContextList[i].UnloadSkillControllerContext();
                SkillControllerContextManager.Instance.DiscardSkillControllerContext(mDiscardSkillControllerContextList[i]);
            }
            mDiscardSkillControllerContextList.Clear();
        }
    }

    /// <summary>
    /// False from a ReleaseAttacker call until the next Update consumes the flag, and true
    /// otherwise.
    /// </summary>
    public bool SkillState
    {
        get
        {
            return !mSkillRealeaseCharacter;
        }
    }

    /// <summary>
    /// 进行一次攻击，标记角色正在近战攻击状态
    /// </summary>
    public void ReleaseAttacker( SkillControllerContext _skill )
    {
        // _skill is not read. Only the flag is set, and Update turns it into the FSM event.
        mSkillRealeaseCharacter = true ;
    }

    /// <summary>
    /// Reusable scratch list that lets matching contexts be removed from
    /// mRunningSkillControllerContextList after the scan, not during it.
    /// </summary>
    private List<SkillControllerContext> _mDiscardSkill = new List<SkillControllerContext>();
    /// <summary>
    /// 移除所有的非近战攻击技能
    /// </summary>
    public void ForceStopAllUnReleaseAttackerSkill()
    {
        // Selects contexts whose AttackerControl is true. Each one is removed from the dictionary
        // and list before its StopSkill and has its cache entry released, while all other contexts
        // keep running. The notify target is cleared even when nothing matched.
        _mDiscardSkill.Clear();
        if (mRunningSkillControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningSkillControllerContextList.Count; ++i)
            {
                if (mRunningSkillControllerContextList[i].AttackerControl == true)
                {
                    _mDiscardSkill.Add(mRunningSkillControllerContextList[i]);
                }
            }
        }
        if (_mDiscardSkill.Count > 0)
        {
            for (int i = 0; i < _mDiscardSkill.Count; ++i)
            {
                mRunningSkillControllerContextDict.Remove(_mDiscardSkill[i].UniqueID);
                mRunningSkillControllerContextList.Remove(_mDiscardSkill[i]);
                _mDiscardSkill[i].StopSkill();
                ReleaseSkillCache(_mDiscardSkill[i].UniqueID);
            }
        }
        mAnimationEventSkillNotify = null;
    }
    #endregion

    #region 自动跟踪
    /// <summary>
    /// True while a trace coroutine is meant to run. AutoTraceTarget sets it false when it ends on
    /// its own, so StartTraceTarget can begin again.
    /// </summary>
    public bool IsTrace = false;
    public ulong TraceTargetID = 0;
    private IEnumerator mTraceRoutine = null;

    /// <summary>
    /// Ignored while already tracing or for ID 0, which AutoTraceTarget treats as no target. The
    /// routine object is kept so StopTraceTarget can stop that same instance.
    /// </summary>
    public void StartTraceTarget(ulong _id)
    {
        if (IsTrace == true)
        {
            return;
        }

        if (_id == 0)
        {
            return;
        }

        TraceTargetID = _id;
        mTraceRoutine = AutoTraceTarget();
        StartCoroutine(mTraceRoutine);
        IsTrace = true;
    }

    /// <summary>
    /// Stopping the coroutine skips its own IsTrace reset at the end, so this method clears IsTrace
    /// and TraceTargetID itself.
    /// </summary>
    public void StopTraceTarget()
    {
        if (IsTrace == false)
        {
            return;
        }

        if (mTraceRoutine != null)
        {
            StopCoroutine(mTraceRoutine);
            mTraceRoutine = null;
        }
        TraceTargetID = 0;
        IsTrace = false;
    }

    /// <summary>
    /// Each pass yields TraceTimeDelta first. The loop then ends if the ID was cleared, the target
    /// can no longer be found, or it is no longer AvailableTarget, and otherwise the owner's root
    /// turns toward the target's RootPosition.
    /// </summary>
    IEnumerator AutoTraceTarget()
    {
        if (TraceTargetID != 0)
        {
            iCharacterControllerBaseInterface _character = null;
            Vector3 _euler = Vector3.zero;

            while (true)
            {
                yield return TraceTimeDelta;
                if (TraceTargetID == 0)
                {
                    break;
                }


                _character = cCharacterManager.GetCharacterInAllGroup(TraceTargetID);
                if (_character == null)
                {
                    break;
                }
                if (_character.AvailableTarget == false)
                {
                    break;
                }

                // LookAt tilts the root up or down when the target stands at a different height.
                // Zeroing the x and z Euler angles keeps only the turn about the vertical axis.
                // Example: a target higher than the owner yields a nonzero x from LookAt, which is
                // set back to 0 so the character stays upright.
                Owner.Root.transform.LookAt(_character.RootPosition);
                _euler = Owner.Root.transform.eulerAngles;
                _euler.x = 0;
                _euler.z = 0;
                Owner.Root.transform.eulerAngles = _euler;
            }
        }
        // Reached when the loop breaks or when the ID was already 0 at start. Clearing IsTrace
        // lets StartTraceTarget run again.
        IsTrace = false;
        yield break;
    }
    #endregion
}
