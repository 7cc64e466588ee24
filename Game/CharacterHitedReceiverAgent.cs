/*
 * Takes hit, push and heavy-hit events for one character, ignores them while the owner is
 * inactive, dead or in its born state, records the action name, and forwards each to the executor
 * interface if one is set. Freeze, slow and poison tints are reference-counted, so overlapping
 * buffs share one visual effect. Running buff contexts are held in a dictionary by unique ID and
 * in a parallel list in start order. Removed contexts are queued on a discard list that LateUpdate
 * and every teardown path drain by unloading each one and returning it to
 * BuffControllerContextManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 角色受击模块类
/// </summary>
public class CharacterHitedReceiverAgent : iAgentBaseInterface
{
   	static readonly int mAutoHitAnimationFrameLenght = 100;
    static readonly uint mHitedAnimationEffectFrameCount = 3;
    string mHitActionName = string.Empty;
    string mHeavyHitActionName = string.Empty;
    string mHeavyHitStandUpActionName = string.Empty;
    string mPushActionName = string.Empty;
    #region 获取角色受击动作名称函数
    /// <summary>
    /// Returns the name last recorded by RespondSkillHitEvent or RespondSkillIdleHitEvent; it is
    /// empty before the first hit.
    /// </summary>
    public string GetHitActionName()
    {
        return mHitActionName;
    }
    #endregion

    #region 获取角色重击动作名称函数
    public string GetHeavyHitActionName()
    {
        return mHeavyHitActionName;
    }
    #endregion

    #region 获取角色重击站起动作名称函数
    public string GetHeavyHitStandUpActionName()
    {
        return mHeavyHitStandUpActionName;
    }
    #endregion


    /// <summary>
    /// Written by the push and heavy-hit handlers, both the distance and the speed variants.
    /// </summary>
    public string GetPushActionName()
    {
        return mPushActionName;
    }

    /// <summary>
    /// 角色受击接收执行模块引用
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public iCharacterHitedReceiverExecutorInterface miCharacterHitedReceiverExecutorInterfaceRef = null;

    /// <summary>
    /// 角色动画代理模块类引用
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public CharacterAnimationAgent mCharacterAnimationAgentRef = null;

    /// <summary>
    /// 控制层定义的交互模块
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgent = null;
    #region 角色受击反馈颜色效果模块类引用
    /// <summary>
    /// The buff color methods below use this without a null check, so it must be assigned before
    /// any of them is called; PlayHitColorEffect does check it.
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public HitedColorEffect mHitedColorEffectRef = null;

    #endregion
    //是否处于受击动画状态模块

    bool mIsHitAnimationState = false;
    #region 角色受击动作动画模块引用
    /// <summary>
    /// PlayHitAnimationEffect returns early while this is null.
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public Animation mHitAnimationRef = null;
    #endregion
    #region  角色自定义受击物体
    [System.NonSerialized,HideInInspector]
    public List<GameObject> mHitedAgentObjects = null;
    #endregion

    #region  角色自定义受击物体类型
    [System.NonSerialized,HideInInspector]
    public List<HitedAgent> mHitedAgentComponents = null;
    #endregion


    /// <summary>
    /// Reference counts per tint. For example, two slow buffs: the first start shows the effect and
    /// the count becomes 1, the second makes it 2, the first stop leaves 1 with the tint still on,
    /// and the second stop reaches 0 and removes it. BindToCharacter resets all four to zero.
    /// </summary>
    int mFreezeBuffColorEffectCount = 0;
    int mSlowBuffColorEffectCount = 0;
    int mPoisonColorEffectCount = 0;
    int mIceEffectCount = 0;

    #region 执行受击执行接口
    public iCharacterHitedReceiverExecutorInterface Executor
    {
        get { return miCharacterHitedReceiverExecutorInterfaceRef;}
        set { miCharacterHitedReceiverExecutorInterfaceRef = value;}
    }
    #endregion

    #region 引用清理事件
    /// <summary>
    /// Clears every slot before dropping each list, then releases the owner reference.
    /// </summary>
    void OnDestroy()
    {
        miCharacterHitedReceiverExecutorInterfaceRef = null;
        mCharacterAnimationAgentRef = null;
        mCharacterCommandInterfaceAgent = null;
        mHitedColorEffectRef = null;
        mHitAnimationRef = null;
        if( mHitedAgentObjects != null){
            if( mHitedAgentObjects.Count > 0){
                for( int _Index = 0 ; _Index < mHitedAgentObjects.Count ; _Index++){
                    mHitedAgentObjects[_Index] = null;
                }
            }
            mHitedAgentObjects = null;
        }

        if( mHitedAgentComponents != null){
            if( mHitedAgentComponents.Count > 0){
                for( int _Index = 0 ; _Index < mHitedAgentComponents.Count ; _Index++){
                    mHitedAgentComponents[_Index] = null;
                }
            }
            mHitedAgentComponents = null;
        }
        Owner = null;
    }
    #endregion
    
    #region 开始冰冻效果
    /// <summary>
    /// Unlike the other tints, the ice effect is started on every call; the count is only tracked.
    /// </summary>
    public void StartBuffIceEffect()
    {
        mHitedColorEffectRef.StartIceEffect();
        mIceEffectCount++;
    }
    #endregion

    #region 停止冰冻效果
    public void StopBuffIceEffect()
    {
        // Stops the ice effect on every call, whatever the remaining count.
        mIceEffectCount--;
        mHitedColorEffectRef.StopIceEffect();
    }
    #endregion

    #region 开始Buff 冰冻效果
    public void StartFreezeBuffColorEffect()
    {
        if( mFreezeBuffColorEffectCount == 0){
            mHitedColorEffectRef.StartFreezeEffect();
        }
        mFreezeBuffColorEffectCount++;
    }
    #endregion

    #region 停止Buff 冰冻效果
    public void StopFreezeBuffColorEffect()
    {
        // Decrements before testing, so only the call that brings the count to 0 removes the tint.
        // The count is not clamped, so calls must pair with StartFreezeBuffColorEffect.
        mFreezeBuffColorEffectCount--;
        if( mFreezeBuffColorEffectCount == 0){
            mHitedColorEffectRef.StopFreezeEffect();
        }
    }
    #endregion

    #region 开始Buff 减速效果
    public void StartSlowBuffColorEffect()
    {
        if( mSlowBuffColorEffectCount == 0){
            mHitedColorEffectRef.StartSlowEffect();
        }
        mSlowBuffColorEffectCount++;
    }
    #endregion

    #region 停止Buff 减速效果
    public void StopSlowBuffColorEffect()
    {
        mSlowBuffColorEffectCount--;
        if( mSlowBuffColorEffectCount == 0){
            mHitedColorEffectRef.StopSlowEffect();
        }
    }
    #endregion

    #region 开始Buff 毒效果
    public void StartPoisonBuffColorEffect()
    {
        if( mPoisonColorEffectCount == 0){
            mHitedColorEffectRef.StartPoisionEffect();
        }
        mPoisonColorEffectCount++;
    }
    #endregion

    #region 停止Buff 毒效果
    public void StopPoisonBuffColorEffect()
    {
        mPoisonColorEffectCount--;
        if( mPoisonColorEffectCount == 0){
            mHitedColorEffectRef.StopPoisionEffect();
        }
    }
    #endregion

    #region  响应技能打击事件
    /// <summary>
    /// The gate drops hits on an inactive, dead or just-born owner. With no executor set, the name
    /// is still recorded but nothing else happens.
    /// </summary>
    public void RespondSkillHitEvent( Vector3 AttackerPosition ,iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        mHitActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHitEvent( AttackerPosition , attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能打击倒地
    /// <summary>
    /// Unlike the other handlers, this one records no action name.
    /// </summary>
    public void RespondSkillHitDownEvent( Vector3 AttackerPosition ,iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHitDownEvent( AttackerPosition , attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能打击事件
    public void RespondSkillIdleHitEvent( Vector3 AttackerPosition ,iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        mHitActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillIdleHitEvent( AttackerPosition , attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能击飞事件
    public void RespondSkillPushEvent( Vector3 attackerPosition , float knockUpHeight ,  float knockBackDistance , iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        // Push events record the hit name into the push slot, read back through GetPushActionName.
        mPushActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillPushEvent( attackerPosition , knockUpHeight, knockBackDistance, attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能击飞事件
    /// <summary>
    /// Same as RespondSkillPushEvent, but the knock is given as upward and forward speeds instead
    /// of height and distance.
    /// </summary>
    public void RespondSkillPushEventSpeed( Vector3 attackerPosition , float upSpeed ,  float forwardSpeed , iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        mPushActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillPushEventSpeed( attackerPosition , upSpeed, forwardSpeed, attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能重击事件
    /// <summary>
    /// Heavy hits also write the push slot, not the heavy-hit name fields.
    /// </summary>
    public void RespondSkillHeavyHitEvent( Vector3 attackerPosition , float knockUpHeight ,  float knockBackDistance , iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        mPushActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHeavyHitEvent( attackerPosition , knockUpHeight, knockBackDistance, attacker, _execLookAt);
        }
    }
    #endregion

    #region  响应技能重击事件
    public void RespondSkillHeavyHitEventSpeed( Vector3 attackerPosition , float upSpeed ,  float forwardSpeed , iCharacterControllerBaseInterface attacker , bool _execLookAt)
    {
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState)
            return;
        mPushActionName = MecanimaControlParameter.GetHitActionName();
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHeavyHitEventSpeed( attackerPosition , upSpeed, forwardSpeed, attacker, _execLookAt);
        }
    }
    #endregion

    #region 播放受击动画
    /// <summary>
    /// 播放受击动画
    /// </summary>
    public void PlayHitAnimationEffect()
    {
        if( !Owner.IsActived || Owner.IsDead)
            return;
        if( mHitAnimationRef == null)
            return;
        // The flag is raised by AutoPlayHitedAnimation and cleared in OnEnable.
        if( mIsHitAnimationState)
            return;
    }
    #endregion
    #region 每一循环创建
    void OnEnable()
    {
        // Resets the flag each time the component is enabled. A coroutine stopped by
        // StopAllCoroutines before its last step would otherwise leave it true.
        mIsHitAnimationState = false;
    }
    #endregion
    #region 自动播放受击动画
    IEnumerator AutoPlayHitedAnimation()
    {
        mIsHitAnimationState = true;
        yield return mHitedAnimationEffectFrameCount;
        mIsHitAnimationState = false;
    }
    #endregion
    #region 击飞动作计时协同器
    private IEnumerator PushActionTimeTicker( float _pushTimeLenght)
    {
        yield return new WaitForSeconds( _pushTimeLenght);
        PushActionTimerIsEnd();
    }
    #endregion
    #region 启动击飞动作计时器
    public void StartPushActionTimer( float _pushTimeLenght)
    {
        // Stops every coroutine on this component first, so only one push timer runs: a timer of
        // 0.5 s restarted after 0.3 s with 0.8 s ends the push 1.1 s after the first call.
        // AutoPlayHitedAnimation is stopped too.
        StopAllCoroutines();
        StartCoroutine( PushActionTimeTicker( _pushTimeLenght));
    }
    #endregion

    #region 击飞动作计时结束
    public void PushActionTimerIsEnd()
    {
        // Assumes the owner's PositionSyncAgent is set when the timer fires.
        Owner.PositionSyncAgent.StopPushAction();
    }
    #endregion


    #region 播放受击颜色效果
    /// <summary>
    /// 播放受击颜色效果
    /// </summary>
    public void PlayHitColorEffect()
    {
        // Also skipped when the owner has EnableHitColorEffect turned off.
        if( !Owner.IsActived || Owner.IsDead || Owner.BornState || !Owner.EnableHitColorEffect)
            return;
        if( mHitedColorEffectRef != null){
            mHitedColorEffectRef.PlayHitedEffect();
        }
    }
    #endregion


    #region 开始执行buff
    public bool StartExecuteBuff( int BuffTemplateID , int BuffUniqueID , bool hasControll)
    {
        // Returns false without creating anything when the owner's EntityBuffIsExeced check fails
        // for this unique ID.
        if( !Owner.EntityBuffIsExeced( BuffUniqueID))
        return false;
        BuffControllerContext buffContext = BuffControllerContextManager.Instance.CreateBuffControllerContext( BuffTemplateID , BuffUniqueID);
        if( buffContext == null)
            return false;
        buffContext.LoadBuffControllerContextToCharacter( Owner);

        // The context is registered before Start runs, so BuffIsValid and
        // GetRunningBuffContorllerContext already find it during Start. A unique ID that is
        // already running makes the dictionary Add throw.
        AddToRunningBuffControllerContextDict( buffContext);
        buffContext.Start( hasControll);
        return true;
    }
    #endregion


    #region 停止角色Buff
    public void StopBuff( int BuffUniqueID)
    {
        BuffControllerContext tempBuffControllerContext = null;
        // Removes the context from both collections before stopping it; an unknown ID does
        // nothing.
        if( mRunningBuffControllerContextDict.TryGetValue( BuffUniqueID , out tempBuffControllerContext)){
            mRunningBuffControllerContextDict.Remove( BuffUniqueID);
            mRunningBuffControllerContextList.Remove( tempBuffControllerContext);
            tempBuffControllerContext.StopBuff();
        }
    }
    #endregion

    #region 响应角色死亡事件
    public override void Dead()
    {
        // For Client
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            // The executor is told first, then every running buff is stopped.
            miCharacterHitedReceiverExecutorInterfaceRef.Dead();
        }
        // Clear Dictionary
        mRunningBuffControllerContextDict.Clear();
        // Clear list
		if( mRunningBuffControllerContextList.Count > 0){
			for( int _Idx = 0 ; _Idx < mRunningBuffControllerContextList.Count ; _Idx++){
				mRunningBuffControllerContextList[_Idx].StopBuff();
			}
		}
		mRunningBuffControllerContextList.Clear();
        // Drains at once whatever the stops queued, instead of waiting for LateUpdate.
        ProcessDiscardBufflControllerContext();
        // Super
        base.Dead();
    }
    #endregion


    #region 关闭所有的buff
    /// <summary>
    /// The same stop-and-drain sequence as Dead and Deactived, without notifying the executor or
    /// the base class.
    /// </summary>
    public void StopAllBuff()
    {
        // Clear Dictionary
        mRunningBuffControllerContextDict.Clear();
        // Clear list
        if(mRunningBuffControllerContextList.Count > 0){
            for( int _Idx = 0 ; _Idx < mRunningBuffControllerContextList.Count ; _Idx++){
                mRunningBuffControllerContextList[_Idx].StopBuff();
            }
        }
        mRunningBuffControllerContextList.Clear();
        ProcessDiscardBufflControllerContext();
    }
    #endregion

    #region 无效化角色对象释放资源
    public override void Deactived()
    {
        // Client
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.Deactived();
        }
        // Clear Dictionary
        mRunningBuffControllerContextDict.Clear();
        // Clear list
		if( mRunningBuffControllerContextList.Count > 0){
			for( int _Idx = 0 ; _Idx < mRunningBuffControllerContextList.Count ; _Idx++){
				mRunningBuffControllerContextList[_Idx].StopBuff();
			}
		}
		mRunningBuffControllerContextList.Clear();
        ProcessDiscardBufflControllerContext();
        base.Deactived();
    }
    #endregion

    #region 激活动态角色对象启动资源
    /// <summary>
    /// Only forwards to the executor; no buff state is touched.
    /// </summary>
    public override void Actived()
    {
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.Actived();
        }
    }
    #endregion

    #region 初始化对象
    public override void InitObject()
    {


    }
    #endregion

    #region 绑定角色对象
    public override void BindToCharacter()
    {
        // Counts from a previous binding are dropped here, but no tint is stopped by this method.
        mFreezeBuffColorEffectCount = 0;
        mSlowBuffColorEffectCount = 0;
        mPoisonColorEffectCount = 0;
        mIceEffectCount = 0;
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.BindToCharacter();
        }
    }
    #endregion

    #region 解除绑定角色对象
    public override void UnbindCharacter()
    {
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            miCharacterHitedReceiverExecutorInterfaceRef.UnbindCharacter();
        }
        // Unbinding ends every running buff in the same order as Dead: executor, dictionary, stop
        // each listed context, list, discard queue.
        mRunningBuffControllerContextDict.Clear();
        if( mRunningBuffControllerContextList.Count > 0){
            for( int _Idx = 0 ; _Idx < mRunningBuffControllerContextList.Count ; _Idx++){
                mRunningBuffControllerContextList[_Idx].StopBuff();
            }
        }
        mRunningBuffControllerContextList.Clear();
        ProcessDiscardBufflControllerContext();
    }
    #endregion

    #region 销毁角色对象
    public override void Destory()
    {
        if( miCharacterHitedReceiverExecutorInterfaceRef != null){
            // The executor is told before its reference is cleared. Running buffs are not stopped
            // here.
            miCharacterHitedReceiverExecutorInterfaceRef.Destory();
        }
        miCharacterHitedReceiverExecutorInterfaceRef = null;
        mCharacterAnimationAgentRef = null;
        mCharacterCommandInterfaceAgent = null;
        mHitedColorEffectRef = null;
        base.Destory();
    }
    #endregion

	#region Action Update Send
	void LateUpdate()
	{
        // Runs after every Update, so contexts queued during a frame are unloaded and returned to
        // the manager before the frame ends.
        ProcessDiscardBufflControllerContext();
	}
	#endregion

    /// <summary>
    /// The dictionary gives lookups by unique ID and the list gives ordered iteration;
    /// AddToRunningBuffControllerContextDict, StopBuff and
    /// DiscardBuffControllerContextFromBuffInstance update both so they stay in step.
    /// </summary>
    private Dictionary<int,BuffControllerContext> mRunningBuffControllerContextDict = new Dictionary<int, BuffControllerContext>();
    private List<BuffControllerContext> mRunningBuffControllerContextList = new List<BuffControllerContext>();
    private List<BuffControllerContext> mTempRunningBuffControllerContexts = new List<BuffControllerContext>();
    /// <summary>
    /// 是否拥有Buff
    /// </summary>
    public bool HasBuff {get{ return ( mRunningBuffControllerContextDict.Count > 0 || mDiscardBuffControllerContextList.Count > 0);}}
    /// <summary>
    /// A receiver registry separate from the running dictionary; entries are added and removed only
    /// through the register and unregister methods below.
    /// </summary>
    private List<BuffControllerContext> mSkillExportedEventReceiveBuffControllerContextList = new List<BuffControllerContext>();
    #region 限制从主机上传技能发射带来的多重伤害触发
    public void HostImportSkillExportEvent(bool _isDamaged , int _importValue ,ulong _SkillerHostID )
    {
        if( !Owner.IsActived || Owner.IsDead)
            return;
        if( mSkillExportedEventReceiveBuffControllerContextList.Count > 0){
            for( int _Index = 0 ; _Index < mSkillExportedEventReceiveBuffControllerContextList.Count ; _Index++){
                BuffControllerContext tempBuffControllerContext = mSkillExportedEventReceiveBuffControllerContextList[_Index];
                // Only receivers that are running and have damage monitoring on get the event.
                if( tempBuffControllerContext.Running && tempBuffControllerContext.EnableDamageMonitor){
                    tempBuffControllerContext.HostImportSkillExportEvent( _isDamaged , _importValue , _SkillerHostID);
                }
            }
        }
    }
    #endregion

    #region 限制从主机上传技能发射带来的多重伤害触发
    public void HostImportBuffExportEvent(bool _isDamaged , int _importValue ,ulong _SBuffMasterID )
    {
        if( !Owner.IsActived || Owner.IsDead)
            return;
        if( mSkillExportedEventReceiveBuffControllerContextList.Count > 0){
            for( int _Index = 0 ; _Index < mSkillExportedEventReceiveBuffControllerContextList.Count ; _Index++){
                BuffControllerContext tempBuffControllerContext = mSkillExportedEventReceiveBuffControllerContextList[_Index];
                if( tempBuffControllerContext.Running && tempBuffControllerContext.EnableDamageMonitor){
                    tempBuffControllerContext.HostImportBuffExportEvent( _isDamaged , _importValue , _SBuffMasterID);
                }
            }
        }
    }
    #endregion

    #region Buff吸血事件响应
    /// <summary>
    /// The unique ID argument plays no part in routing: every registered running receiver with
    /// monitoring on gets the absorbed value.
    /// </summary>
    public void BuffAbosorbHPEvent( int _BuffUniqueID , int _abosorbHPValue, bool _isSkillExport)
    {
        if( !Owner.IsActived || Owner.IsDead)
            return;
        if( mSkillExportedEventReceiveBuffControllerContextList.Count > 0){
            for( int _Index = 0 ; _Index < mSkillExportedEventReceiveBuffControllerContextList.Count ; _Index++){
                BuffControllerContext tempBuffControllerContext = mSkillExportedEventReceiveBuffControllerContextList[_Index];
                if( tempBuffControllerContext.Running && tempBuffControllerContext.EnableDamageMonitor){
                    tempBuffControllerContext.BuffAbosorbHPEvent(_abosorbHPValue , _isSkillExport);
                }
            }
        }
    }
    #endregion

    #region 注册到运行的BUFF响应技能掉血管理容器中
    public void RegisterReceiveSkillExportedEvent( BuffControllerContext _exec)
    {
        if( _exec == null)
            return;
        // The Contains check keeps out duplicates, so one context never gets the same event twice.
        if( !mSkillExportedEventReceiveBuffControllerContextList.Contains( _exec)){
            mSkillExportedEventReceiveBuffControllerContextList.Add( _exec);
        }
    }
    #endregion

    #region 注销对运行BUFF响应技能掉血管理容器中
    public void UnregisterReceiveSkillExportedEvent( BuffControllerContext _exec)
    {
        if( _exec == null)
            return;
        if( mSkillExportedEventReceiveBuffControllerContextList.Contains( _exec)){
            mSkillExportedEventReceiveBuffControllerContextList.Remove( _exec);
        }
    }
    #endregion

    #region Buff有效性验证
    public bool BuffIsValid( int BuffUniqueID)
    {
        if( mRunningBuffControllerContextDict.Count == 0)
            return false;
        // The Count test is a shortcut; the result equals ContainsKey alone.
        return mRunningBuffControllerContextDict.ContainsKey( BuffUniqueID); 
    }
    #endregion
    #region 加入执行控制器到表中
    public void AddToRunningBuffControllerContextDict(BuffControllerContext _exec)
    {
        if( _exec == null)
            return;
        // Added to the dictionary first; a duplicate UniqueID throws here, before the list is
        // touched, so the two collections stay matched.
        mRunningBuffControllerContextDict.Add(_exec.UniqueID, _exec); 

        mRunningBuffControllerContextList.Add(_exec); 
    }
    #endregion
    #region 获取运行期上下文
    /// <summary>
    /// Returns null when the ID is not running.
    /// </summary>
    public BuffControllerContext GetRunningBuffContorllerContext( int BuffUniqueID)
    {
        if( mRunningBuffControllerContextDict.ContainsKey( BuffUniqueID))
            return mRunningBuffControllerContextDict[BuffUniqueID];
        return null;
    }
    #endregion
    #region 丢弃上下文让其自然消亡
    public void DiscardBuffControllerContextFromBuffInstance(BuffControllerContext _context)
    {
        if( _context == null)
            return;
        // Takes the context out of the running collections only; it is neither stopped nor
        // unloaded. AddDiscardBuffInstanceToDiscardList queues it for that.
        if( mRunningBuffControllerContextDict.ContainsKey(_context.UniqueID))
        {
            mRunningBuffControllerContextDict.Remove(_context.UniqueID);
            mRunningBuffControllerContextList.Remove(_context);
        }
    }
    #endregion

    #region 在销毁buff实例之前调用
    public void AddDiscardBuffInstanceToDiscardList(BuffControllerContext _context)
    {
        if( _context == null)
            return;
        // No duplicate check: a context added twice is unloaded and handed to the manager twice at
        // the next drain.
        mDiscardBuffControllerContextList.Add(_context);
    }
    #endregion
    #region 丢弃掉待销毁的buff实例
    private List<BuffControllerContext> mDiscardBuffControllerContextList = new List<BuffControllerContext>();
    private void ProcessDiscardBufflControllerContext()
    {
        if( mDiscardBuffControllerContextList.Count > 0){
            for( int _Index = 0 ; _Index < mDiscardBuffControllerContextList.Count ; _Index++){
                // Each context is unloaded from the character before it is returned to the
                // manager.
                mDiscardBuffControllerContextList[_Index].UnloadBuffControllerContext();
                BuffControllerContextManager.Instance.DiscardBuffControllerContext( mDiscardBuffControllerContextList[_Index]);
            }
            mDiscardBuffControllerContextList.Clear();
        }
    }
    #endregion
    #region 回收利用
    public void ReleaseBuffer(BuffControllerContext _buff) {    
    }
    #endregion

    #region 添加子弹碰撞
    private List<BuffControllerContext> _mDiscardBuff = new List<BuffControllerContext>();
    public void AttackTarget(Collider other, int GlobalAttackObjectUniqueID, int BundingGlobalBuffContorllerContextUniqueID, GameObject DynamicAttackObjectRef = null)
    {
        if( !Owner.IsActived || Owner.IsDead)
            return;
        // Collisions for a buff that is no longer running are dropped.
        if( !mRunningBuffControllerContextDict.ContainsKey( BundingGlobalBuffContorllerContextUniqueID))
            return;
        mRunningBuffControllerContextDict[ BundingGlobalBuffContorllerContextUniqueID].AttackTargetEvent( other , GlobalAttackObjectUniqueID , DynamicAttackObjectRef);
    }
    #endregion

    #region 动态物件事件
    public void DynamicObjectEvent(int BundingGlobalBuffContorllerContextUniqueID , DynamicObjectEvent _event , GameObject _dynamicObject)
    {
        if( _dynamicObject == null)
            return;
        // Dynamic object events are gated by the owner's ProcessCommand flag rather than its
        // active or dead state.
        if( !Owner.ProcessCommand)
            return;
        if( !mRunningBuffControllerContextDict.ContainsKey( BundingGlobalBuffContorllerContextUniqueID))
            return;
        mRunningBuffControllerContextDict[ BundingGlobalBuffContorllerContextUniqueID].DynamicObjectEvent( _event , _dynamicObject);
    }
    #endregion
}
