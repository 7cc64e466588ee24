/*
 * Defines the pooled buff lifecycle shared by every status effect, plus the factory that hands out
 * pooled buff instances. A caller gets a buff from BuffCreator.Create, snapshots caster stats with
 * InitBuffBattleProperty, then calls Start to attach it to a host. StartBuffEffect and
 * StartControlAction apply masks and avatar layers, and a per-frame ExecBuffTicker counts down the
 * lifetime. End undoes the effect, detaches the buff from its host and returns it to the pool
 * through Discard, and Reset restores the defaults. Subclasses hook in through OnStart,
 * OnStartBuffEffect, OnExecBuffTicker, OnStopBuffEffect and OnEnd, and TickBuff adds a repeating
 * period used by the damage, cure and mock buffs.
 */
using System;
using UnityEngine;

/// <summary>
/// Abstract base; each concrete buff implements Discard to return itself to the pool under its own
/// type. Three flags gate the lifecycle: BuffIsStart runs from Start to End, mBuffEffectIsExecuted
/// from StartBuffEffect to StopBuffEffect, and mBuffControlActionIsExeced from StartControlAction
/// to StopControlAction. Each flag guards its pair of calls against repeats.
/// </summary>
public abstract class Buff3 : iSimpleManagedObjectInterface
{

    /// <summary>
    /// 是否由於默許狀態的buff
    /// </summary>
    private Boolean _CanControlFlag = true;

    /// <summary>
    /// buff是否已經開始釋放
    /// </summary>
    private bool BuffIsStart = false;
    /// <summary>
    /// buff的效果是否已經附加到宿主單位上
    /// </summary>
    private bool mBuffEffectIsExecuted = false;
    /// <summary>
    /// buff的控制动作是否已經執行
    /// </summary>
    private bool mBuffControlActionIsExeced = false;
    /// <summary>
    /// buff的目标
    /// </summary>
    protected GameBattleEntity _BuffHostEntity = null;
    /// <summary>
    /// 变形肉身编号
    /// </summary>
    private uint _MonsterAvatar = 0;
    /// <summary>
    /// buff的目标ID
    /// </summary>
    protected ulong _TargetID = 0;
    /// <summary>
    /// buff的施法人ID
    /// </summary>
    protected ulong _CasterID = 0;
    /// <summary>
    /// 给buff附加施法者的技能等级
    /// </summary>
    protected int _level = 0;

    /// <summary>
    /// buff的ID
    /// </summary>
    protected int _BuffUniqueID = int.MinValue;

    /// <summary>
    /// buff的静态属性
    /// </summary>
    protected BuffStruct3 _Info = null;

    /// <summary>
    /// buff的剩余持续时间
    /// </summary>
    private float _LifeTimeRemain = 0;

    /// <summary>
    /// Full duration in seconds after the host's reduction factor, kept next to the countdown so
    /// callers can compare remaining time with the total; set by Start and ResetTime and zeroed by
    /// End.
    /// </summary>
    protected float _BuffLifeTime;

    /// <summary>
    /// The summon fields are copied from the caster, or from a source buff, by
    /// InitBuffBattleProperty and cleared by Reset.
    /// </summary>
    public bool kIsSummon;//是否是召唤物施法，仅用于BUFF目标或者施法人死亡时的回收人
    public UInt64 kSummonMasterID;//召唤主人ID，仅用于BUFF目标或者施法人死亡时的回收人
    public LocalEntityControlMode kSummonMasterEntityType;//召唤主人AI类型

    //战斗属性保存部分
    public LocalEntityControlMode kCasterEntityType;//施法人AI类型
    /// <summary>
    /// Caster stats are snapshotted once, at cast time, so effect calculations that take this buff,
    /// such as those in DamageBuff and CureBuff, use the values the caster had when the buff was
    /// applied rather than its current ones.
    /// </summary>
    public GameEntityeType kCasterGameEntityEype;//施法者类型
    public Faction kCasterFaction;//施法者单位的阵营
    public Faction kCasterBattleFaction;//施法者单位的战力阵营
    /// <summary>
    /// Neither InitBuffBattleProperty overload fills this; TickBuff.OnStart computes it from the
    /// live caster and target, and CureBuff passes it to the cure calculation.
    /// </summary>
    public Int32 kCasterTotalAttack;//施法者基本攻击力
    public float kCasterCritVal;//施法人临界度
    public int kCasterLevel;//施法者等级
    public int kCasterBattleBeastStarLevel;//施法者战斗战兽的星级
    public float kCasterCritRate;//施法者临界比例
    public float kCasterCirticalDamage;//施法者临界伤害比例
    public int kCasterCureAdd;//施法者治疗加成
    public int kCasterPhyAttack;//施法者物理攻击力
    public int kCasterMagicAttack;//施法者魔法攻击力
    public int kCasterPhyAttackAdd;//施法者物理攻击力附加
    public int kCasterMagicAttackAdd;//施法者魔法攻击力附加
    public int kCasterPhyDefence;//施法者物理防御力
    public int kCasterPhyDefenceDec;//施法者物理防御力减少量
    public float kCasterPhyDefenceDecScale;//施法者物理防御力减少比例
    public int kCasterMagDefence;//施法者魔法防御力
    public int kCasterMagDefenceDec;//施法者魔法防御力减少量
    public float kCasterMagDefenceDecScale;//施法者魔法防御力减少比例
    public float kCasterElementScale;//施法者附加元素比例
    public float kCasterTotalDamageOutScale;//施法者全体伤害量输出比例
    public float kTargetElementDefenceScale;//施法目标属性防御比例
    public int kCasterCritHurtAdd;//施法者临界伤害附加
    public int kCasterHurtAdd;//施法者伤害附加
    public int kCasterRealHurt;//施法者真实伤害
    public int kCasterHP;//施法者手中的血量
    public int kCasterMaxHP;//施法者最大血量
    //戰斗属性保存部分

    /// <summary>
    /// 回收到对象池
    /// </summary>
    public abstract void Discard();

    /// <summary>
    /// 执行buff的效果
    /// </summary>
    protected virtual void OnStart() { }
    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected virtual void OnStartBuffEffect() { }
    /// <summary>
    /// buff的個體isFrame心跳時事件
    /// </summary>
    protected virtual void OnExecBuffTicker() { }
    /// <summary>
    /// 停止附加buff效果的事件
    /// </summary>
    protected virtual void OnStopBuffEffect() { }
    /// <summary>
    /// 戰鬥个体死亡事件
    /// </summary>
    /// <param name="EntityID"></param>
    /// <param name="EntityTemplate"></param>
    /// <param name="EntityFaction"></param>
    /// <param name="EntityType"></param>
    /// <param name="IsSummon"></param>
    /// <param name="SummonMasterEntityID"></param>
    /// <param name="SummonTemplate"></param>
    /// <param name="IsSummonDestory"></param>
    public void EntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType, bool IsSummon,
                                 ulong SummonMasterEntityID, uint SummonTemplate, bool IsSummonDestory)
    {
        if (GameWorld.DisableConfirmationLocalDamageResult)//不确认本地伤害结果则返回
        {
            return;
        }
        // Every argument is forwarded, but OnEntityDeadEvent only compares EntityID with the
        // stored caster ID.
        OnEntityDeadEvent(EntityID, EntityTemplate, EntityFaction, EntityType, IsSummon, SummonMasterEntityID, SummonTemplate, IsSummonDestory);
    }

    //戰鬥个体的死亡：施法者死亡时结束buff
    protected void OnEntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType, bool IsSummon,
                                   ulong SummonMasterEntityID, uint SummonTemplate, bool IsSummonDestory)
    {
        if (GameWorld.DisableConfirmationLocalDamageResult)//不确认本地伤害结果则返回
        {
            return;
        }
        // Only the caster's death matters, and only when EndBuffWithCasterDead (KeepAlive == 1)
        // holds. The buff is not ended here: zeroing the remaining time makes the next
        // ExecBuffTicker take its expiry branch, so End happens on the frame tick, and only if
        // local confirmation is enabled there.
        if (EndBuffWithCasterDead && EntityID == kBuffCasterID)
        {
            this._LifeTimeRemain = 0f;
        }
    }

    /// <summary>
    /// 註冊戰鬥个体的死亡
    /// </summary>
    protected void RegisterEntityDeadEvent()
    {
        if (GameWorld.DisableConfirmationLocalDamageResult)//不确认本地伤害结果则返回
        {
            return;
        }
        // Buffs that don't end with their caster never register, so only they receive death
        // callbacks; Start calls this as its last step and End calls UnregisterEntityDeadEvent
        // first, pairing the two.
        if (EndBuffWithCasterDead)
        {
            GameEntityManager.RegisterEntityDeadEvent(new GameEntityManager.EntityDeadEvent(EntityDeadEvent));
        }
    }

    /// <summary>
    /// 取消註冊戰鬥个体死亡事件
    /// </summary>
    protected void UnregisterEntityDeadEvent()
    {
        if (GameWorld.DisableConfirmationLocalDamageResult)//不确认本地伤害结果则返回
        {
            return;
        }
        if (EndBuffWithCasterDead)
        {
            // C# delegates compare equal when their target and method match, so this new delegate
            // identifies the one passed at registration.
            GameEntityManager.UnregisterEntityDeadEvent(new GameEntityManager.EntityDeadEvent(EntityDeadEvent));
        }
    }

    /// <summary>
    /// 当buff触发结束时
    /// </summary>
    protected virtual void OnEnd() { }

    /// <summary>
    /// 吸收hp处理
    /// </summary>
    /// <param name="iDamage">伤害</param>
    /// <param name="_IsSkillExport">是否内力主动输出伤害</param>
    /// <returns>是否吸收处理</returns>
    public virtual int AbosorbHP(int iDamage, bool _IsSkillExport)
    {
        // The base buff absorbs nothing and reports 0, whatever the damage and the output flag
        // are.
        return 0;
    }

    /// <summary>
    /// Attaches the buff to kTarget and returns true, or returns false when kTarget is null or the
    /// buff is already started. _Info and the lifetime are set before AddBuff and OnStart so
    /// overrides see them, since TickBuff reads _Info.DmgTime. The effect flags are cleared after
    /// OnStart, which leaves applying the effect to a later StartBuffEffect call.
    /// </summary>
    public bool Start(BuffStruct3 kInfo, int iLlevel, GameBattleEntity kTarget,int iSkillTemplate)
    {
        if(kTarget == null)
        {
            _BuffHostEntity = null;
            return false;
        }

        if (CheckCanAddBuff(kTarget,kInfo))
        {
        }
        if (BuffIsStart)
        {
            return false;
        }

        BuffIsStart = true;

        _BuffHostEntity = kTarget;
        _TargetID = kTarget.ID;
        _level = iLlevel;
        _Info = kInfo;
        // _MonsterAvatar keeps the transform model number from ChangeMonster, and _CanControlFlag
        // starts true only for control buffs (Control == 1).
        _MonsterAvatar = (uint)kInfo.ChangeMonster;
        _CanControlFlag = _Info.Control == 1;
        // LifeTime is in hundredths of a second and the host's reduction factor is a percentage.
        // Example: LifeTime 500 with a factor of 20 gives 500 × 0.8 / 100 = 4 seconds; a factor of
        // 100 gives 0, which the first ExecBuffTicker treats as expired.
        _LifeTimeRemain = (kInfo.LifeTime) * (1f - kTarget.BuffLifeTimeDecreaseFactor(kInfo) / 100f) / 100f;//kr * 100% / 100 = r / 100 = 化成秒单位
        
        
        _BuffLifeTime = _LifeTimeRemain;
        // ResetSkillCD == 1 resets the host's skill cooldowns at attach time, before the effect
        // itself starts.
        if (_Info.ResetSkillCD == 1)
        {
            _BuffHostEntity.ResetSkillCD();
        }
        
        // AddBuff runs before OnStart, so the host already lists this buff when subclass start
        // logic runs.
        _BuffHostEntity.AddBuff(this);
        OnStart();
        this.mBuffEffectIsExecuted = false;
        this.mBuffControlActionIsExeced = false; 
        RegisterEntityDeadEvent();
        return true;
    }

    /// <summary>
    /// 执行buff的效果
    /// </summary>
    public void StartBuffEffect()
    {
        // Repeat calls are ignored until StopBuffEffect clears the flag. Setting the flag first
        // also means a subclass OnStartBuffEffect already sees BuffEffectIsExec as true, which
        // DamageBuff and CureBuff need for their immediate first tick.
        if (this.mBuffEffectIsExecuted)
            return;
        this.mBuffEffectIsExecuted = true;
        BuffHostEntity.RefreshBuffScaleFactor();//刷新角色比例
        // Each flag in _Info maps to a host mask, and StopBuffEffect removes the same set:
        // KnockDec adds CannotConfirmBeHitDownMask, control buffs add CannotSkillInterruptMask,
        // and ChaosInstruct 1 or 2 adds one of the two attack-restriction masks.
        if (KnockDec) BuffHostEntity.AddMask((UInt64)BattleMask.CannotConfirmBeHitDownMask);
        if (IsControlTypeBuff)//打断功能
        {
            BuffHostEntity.AddMask((UInt64)BattleMask.CannotSkillInterruptMask);
        }
        if (_Info.ChaosInstruct == 1)
        {
            BuffHostEntity.AddMask((UInt64)BattleMask.CannotAttackFriendly);
        }
        if (_Info.ChaosInstruct == 2)
        {
            BuffHostEntity.AddMask((UInt64)BattleMask.CannotAttackHostility);
        }
        if (_Info.DamageTransitions > 0)
        {
            // DamageTransitions is stored in ten-thousandths: 2500 adds 0.25 to the host, and
            // StopBuffEffect subtracts the same amount.
            BuffHostEntity.AddDamageTransitions(_Info.DamageTransitions / 10000f);
        }
        // Non-control buffs show their avatar layer as soon as the effect starts; control buffs
        // wait for StartControlAction, which passes true instead.
        if (_Info.Control == 0)
        {
            BuffHostEntity.StartAvatarLayerBuff(GetID(), false);
        }
        OnStartBuffEffect();
    }

    /// <summary>
    /// Applies the control part of a control buff. It does nothing until StartBuffEffect has run,
    /// nothing for non-control buffs, and nothing if the control part is already applied; on the
    /// first valid call it registers the buff with the host and starts its avatar layer in control
    /// mode.
    /// </summary>
    public void StartControlAction()
    {
        if (!this.mBuffEffectIsExecuted)
            return;
        if (_Info.Control == 1)
        {
            if (this.mBuffControlActionIsExeced)
                return;
            this.mBuffControlActionIsExeced = true;
            BuffHostEntity.RegisterExecutedControlBuff(this);
            BuffHostEntity.StartAvatarLayerBuff(GetID(), true);

        }
    }

    /// <summary>
    /// Reverses StartControlAction. With ControlReserve 0 it also drops the interrupt-protection
    /// mask and clears _CanControlFlag, so CanExecControlAction stays false afterwards and
    /// StopBuffEffect won't remove that mask a second time. With any other ControlReserve the mask
    /// stays until StopBuffEffect.
    /// </summary>
    public void StopControlAction()
    {
        if (!this.mBuffControlActionIsExeced)
            return;
        if (_Info.Control == 1)
        {
            BuffHostEntity.StopAvatarLayerBuff(GetID());
            this.mBuffControlActionIsExeced = false;
            if (_Info.ControlReserve == 0)//优先级：0取消旧的
            {
                BuffHostEntity.DelMask((UInt64)BattleMask.CannotSkillInterruptMask);
                this._CanControlFlag = false;
            }
            BuffHostEntity.UnregisterExecutedControlBuff(this);
        }
    }

    /// <summary>
    /// 终止附加buff效果
    /// </summary>
    public void StopBuffEffect()
    {
        //移除控制功能
        if (mBuffControlActionIsExeced)
            StopControlAction();
        // The control action is torn down before this guard runs, so it is stopped even when the
        // effect flag is already clear.
        if (!this.mBuffEffectIsExecuted)
            return;
        this.mBuffEffectIsExecuted = false;
        // Non-control buffs stop their avatar layer here; for control buffs the layer is stopped
        // in StopControlAction, if it was started.
        if (_Info.Control == 0)
        {
            BuffHostEntity.StopAvatarLayerBuff(GetID());
        }
        OnStopBuffEffect();
        // Interrupt-mask removal, case by case: with a nonzero ControlReserve it is removed here.
        // With ControlReserve 0 it is removed only while _CanControlFlag is still true, meaning
        // the control action never ran; if StopControlAction already ran, the flag is false and
        // this step is skipped.
        if (IsControlTypeBuff)//打断功能
        {
            if (_Info.ControlReserve == 0)//优先级：0取消旧的
            {
                if (_CanControlFlag)
                {
                    BuffHostEntity.DelMask((UInt64)BattleMask.CannotSkillInterruptMask);
                }
            }
            else
            {
                BuffHostEntity.DelMask((UInt64)BattleMask.CannotSkillInterruptMask);
            }
        }
        if (_Info.DamageTransitions > 0)
        {
            BuffHostEntity.DecDamageTransitions(_Info.DamageTransitions / 10000f);
        }

        // The scale refresh runs after the effect flag is cleared, and the remaining masks removed
        // here match the ones StartBuffEffect added.
        BuffHostEntity.RefreshBuffScaleFactor();//刷新角色比例
        if (KnockDec) BuffHostEntity.DelMask((UInt64)BattleMask.CannotConfirmBeHitDownMask);
        if (_Info.ChaosInstruct == 2) BuffHostEntity.DelMask((UInt64)BattleMask.CannotAttackHostility);
        if (_Info.ChaosInstruct == 1) BuffHostEntity.DelMask((UInt64)BattleMask.CannotAttackFriendly);  

    }

    /// <summary>
    /// 效果是否被执行
    /// </summary>
    public bool BuffEffectIsExec
    {
        get
        {
            return this.mBuffEffectIsExecuted;
        }
    }

    /// <summary>
    /// 控制动作是否被执行
    /// </summary>
    public bool BuffControlActionIsExec
    {
        get
        {
            return this.mBuffControlActionIsExeced;
        }
    }

    /// <summary>
    /// 增加条件判断，true为可以增加BUFF
    /// </summary>
    /// <param name="kTarget"></param>
    /// <param name="kInfo"></param>
    /// <returns></returns>
    public bool CheckCanAddBuff(GameBattleEntity kTarget, BuffStruct3 kInfo)
    {
        // Only a dead target is rejected; kTarget must be non-null because IsDead is read without
        // a check.
        if(kTarget.IsDead)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Expiry path from ExecBuffTicker; End hands the instance back to the pool, so nothing may
    /// touch it after this returns.
    /// </summary>
    protected void OnLifeTimerIsEnd()
    {
        this.End();
    }

    /// <summary>
    /// 执行ticker
    /// </summary>
    public void ExecBuffTicker()
    {
        // Runs once per frame. It subtracts the frame time and runs the subclass tick while time
        // remains, and on expiry it ends the buff only when local damage results are confirmed.
        // Otherwise the remaining time keeps dropping below zero until SyncBuffTime or an outside
        // End call changes it. Example: 0.05 s left and a 0.0167 s frame leaves 0.0333, so
        // OnExecBuffTicker runs.
        this._LifeTimeRemain -= Time.deltaTime;
        if (this._LifeTimeRemain > 0)
        {
            OnExecBuffTicker();
        }
        else
        {
            if (GameWorld.EnableConfirmationLocalDamageResult)//是否在本地進行BUFF結束的處理
                OnLifeTimerIsEnd();
        }
    }

    /// <summary>
    /// 终止buff
    /// </summary>
    public void End()
    {
        // Repeated or re-entrant calls return here because BuffIsStart is cleared first. The steps
        // then undo Start in reverse order: unregister the death callback, stop the effect while
        // the host is still set, run OnEnd, detach from the host, clear the timers and hand the
        // instance to the pool.
        if (!BuffIsStart)
            return;
        BuffIsStart = false;
        UnregisterEntityDeadEvent();
        if (this.mBuffEffectIsExecuted)
        {
            this.StopBuffEffect();
        }
        this.OnEnd();
        _BuffHostEntity.RemoveBuff(this);
        _BuffHostEntity = null;
        this._LifeTimeRemain = 0f;
        _BuffLifeTime = 0f;
        this.Discard();
    }

    /// <summary>
    /// 获得buffID
    /// </summary>
    /// <returns></returns>
    public int GetID()
    {
        return _BuffUniqueID;
    }

    /// <summary>
    /// 重置时间
    /// </summary>
    /// <param name="iResetTime">重置时间</param>
    public void ResetTime(int iResetTime)
    {
        // Recomputes the lifetime with the same formula as Start and resets the total too; for
        // example, 300 with a reduction factor of 50 gives 1.5 seconds. It reads _BuffHostEntity,
        // so it only works while the buff is started.
        _LifeTimeRemain = (iResetTime) * (1f - _BuffHostEntity.BuffLifeTimeDecreaseFactor(Info) / 100f) / 100f;
        _BuffLifeTime = _LifeTimeRemain;
    }

    public void SyncBuffTime(float _TimeRemain)
    {
        // Outside time is accepted only when this client does not confirm results locally; in that
        // mode ExecBuffTicker never ends the buff on its own.
        if (GameWorld.EnableConfirmationLocalDamageResult)//本地确认结果时不进行时间同步
        {
            return;
        }
        _LifeTimeRemain = _TimeRemain;
    }
    /// <summary>
    /// 剩余持续时间
    /// </summary>
    public float LifeTimeRemain
    {
        get
        {
            return this._LifeTimeRemain;
        }
    }
    /// <summary>
    /// 得到Buff持续时间
    /// </summary>
    public float BuffLifeTime
    {
        get
        {
            return _BuffLifeTime;
        }
    }
    /// <summary>
    /// 剩余时间非常接近到0
    /// </summary>
    public bool LifeTimeRemainIsNearEnd
    {
        get
        {
            // This is three frames' worth of time: at 60 frames per second (deltaTime about
            // 0.0167) the threshold is 0.05 seconds. LifeTimeRemainIsEnough is its exact
            // complement.
            return this._LifeTimeRemain <= Time.deltaTime * 3;
        }
    }

    public bool LifeTimeRemainIsEnough
    {
        get
        {
            return this._LifeTimeRemain > Time.deltaTime * 3;
        }
    }
    /// <summary>
    /// 可以执行控制动作
    /// </summary>
    public bool CanExecControlAction
    {
        get
        {
            // A control action may start only on a control buff whose effect is already applied,
            // that has more than three frames of life left, and whose _CanControlFlag hasn't been
            // cleared by StopControlAction.
            return this._Info.Control == 1 && this.mBuffEffectIsExecuted && LifeTimeRemainIsEnough && _CanControlFlag;
        }
    }
    /// <summary>
    /// 是否拥有控制type
    /// </summary>
    public bool IsControlTypeBuff
    {
        get
        {
            return _Info.Control == 1;
        }
    }
    /// <summary>
    /// 是否拥有掌击效果
    /// </summary>
    public bool KnockDec
    {
        get
        {
            return _Info.KnockDec == 1;
        }
    }
    /// <summary>
    /// 角色比例因子
    /// </summary>
    public float EntityScaleFactor
    {
        get
        {
            // ModleScale is a percentage with 0 meaning unchanged: 0 gives 1, 150 gives 1.5 and 50
            // gives 0.5.
            return _Info.ModleScale == 0 ? 1 : (_Info.ModleScale / 100f);
        }
    }
    /// <summary>
    /// 是否拥有脆弱属性
    /// </summary>
    public bool HasFragile
    {
        get
        {
            return _Info.Fragile == 1;
        }
    }
    /// <summary>
    /// 附加buff的戰鬥个体
    /// </summary>
    public GameBattleEntity BuffHostEntity
    {
        get
        {
            return _BuffHostEntity;
        }
    }
    /// <summary>
    /// 变形肉身(为0时为该戰鬥个体默认肉身，非零值为指定肖像ID)
    /// </summary>
    public uint MonsterAvatar
    {
        get
        {
            return _MonsterAvatar;
        }
    }
    /// <summary>
    /// buff静态信息
    /// </summary>
    public BuffStruct3 Info
    {
        get
        {
            return _Info;
        }
    }
    /// <summary>
    /// buff目标id
    /// </summary>
    public ulong kTargetID
    {
        get
        {
            return _TargetID;
        }
    }
    /// <summary>
    /// buff释放者id,改变bufferid
    /// </summary>
    public ulong kBuffCasterID
    {
        get
        {
            return _CasterID;
        }
        // Set by InitBuffBattleProperty. The caster-death check and subclass lookups use this ID,
        // so it needs to be set before Start for TickBuff.OnStart to find the caster.
        set
        {
            _CasterID = value;
        }
    }
    /// <summary>
    /// 给buff附加施法者的技能等级
    /// </summary>
    public int SpellLevel
    {
        get
        {
            return _level;
        }
    }
    /// <summary>
    /// 設置buff的唯一ID
    /// </summary>
    public int BuffUniqueID
    {
        // Assigned by BuffCreator.Create; GetID returns it as the key for the host's avatar-layer
        // calls.
        set { _BuffUniqueID = value; }
    }

    /// <summary>
    /// 如果施法者死亡则直接結束buff
    /// </summary>
    protected bool EndBuffWithCasterDead { get { return this._Info.KeepAlive == 1; } }

    /// <summary>
    /// 對變量的回收重置重載
    /// </summary>
    public override void Reset()
    {
        // Pool reset: the private fields go back to their initializer values, including
        // BuffIsStart false, so a recycled instance can run Start again like a new one.
        base.Reset();
        BuffIsStart = false;
        this.mBuffEffectIsExecuted = false;
        this.mBuffControlActionIsExeced = false;
        this._BuffHostEntity = null;
        this._MonsterAvatar = 0;
        this._CasterID = 0;
        this._TargetID = 0;
        this._level = 0;
        _BuffUniqueID = int.MinValue;
        this._Info = null;
        _LifeTimeRemain = 0;
        this._BuffLifeTime = 0;
        this._CanControlFlag = true;
        this.kIsSummon = false;
        this.kSummonMasterID = 0;
        this.kSummonMasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        this.kCasterEntityType = LocalEntityControlMode.LECM_LOCALMASTER;
        this.kCasterTotalAttack = 0;
        this.kCasterCritVal = 0;
        this.kCasterLevel = 0;
        this.kCasterBattleBeastStarLevel = 0;
        this.kCasterCritRate = 0;
        this.kCasterCirticalDamage = 0;
        this.kCasterCureAdd = 0;
        this.kCasterPhyAttack = 0;
        this.kCasterMagicAttack = 0;
        this.kCasterPhyAttackAdd = 0;
        this.kCasterMagicAttackAdd = 0;
        this.kCasterPhyDefence = 0;
        this.kCasterPhyDefenceDec = 0;
        this.kCasterPhyDefenceDecScale = 0;
        this.kCasterMagDefence = 0;
        this.kCasterMagDefenceDec = 0;
        this.kCasterMagDefenceDecScale = 0;
        this.kCasterElementScale = 0;
        this.kCasterTotalDamageOutScale = 0;
        this.kTargetElementDefenceScale = 0;
        this.kCasterCritHurtAdd = 0;
        this.kCasterHP = 0;
        this.kCasterMaxHP = 0;
    }
}

/// <summary>
/// 生成Buff，Buff管理器
/// </summary>
public static class BuffCreator
{
    /// <summary>
    /// 创建指定类型，指定ID的Buff
    /// </summary>
    /// <param name="iType"></param>
    /// <param name="iUnqiueID"></param>
    /// <returns></returns>
    public static Buff3 Create(int iType, int iUnqiueID)
    {
        // Maps a buff type code to a pooled concrete subclass. Codes not listed, such as 0 or 12,
        // return null and get no ID; otherwise the unique ID is stamped on the instance so GetID
        // can key avatar layers by it.
        Buff3 kBuff = null;
        switch (iType)
        {
            case 1:
                kBuff =  SimpleObjectPoolManager.Instance.GetObject<DamageBuff>();
                break;
            case 2:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<CureBuff>();
                break;
            case 3:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<SwoonBuff>();
                break;
            case 4:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<SilenceBuff>();
                break;
            case 9:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<IncreasePropertyBuff>();
                break;
            case 10:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<DecreasePropertyBuff>();
                break;
            case 11:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<MockBuff>();
                break;
            case 16:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<ConditionMockBuff>();
                break;
            case 17:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<StrongMockBuff>();
                break;
            case 5:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<ShiledBuff>();
                break;
            case 6:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<ChangeDisplayBuff>();
                break;
            case 7:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<SpellImmuneBuff>();
                break;
            case 8:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<InvincibleBuff>();
                break;
            case 13:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<UnMoveBuff>();
                break;
            case 14:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<FearBuff>();
                break;
            case 15:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<SleepBuff>();
                break;
            case 18:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<BlindBuff>();
                break;
            case 19:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<CharmBuff>();
                break;
            case 20:
                kBuff = SimpleObjectPoolManager.Instance.GetObject<FullDamageAbsorbBuff>();
                break;
            default:
                break;
        }

        if (null != kBuff)
        {
            kBuff.BuffUniqueID = iUnqiueID;
        }
        return kBuff;
    }

    /// <summary>
    /// 根据技能使用者一次性缓存释放型buff的战斗属性
    /// </summary>
    /// <param name="buff">Buff实体</param>
    /// <param name="kCaster">技能使用者</param>
    /// <param name="kTarget">Buff目标</param>
    public static void InitBuffBattleProperty(Buff3 buff, GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        // Nothing is copied when buff or kCaster is null. kTarget is dereferenced for the element
        // fields, so it must be non-null; call this before Start so TickBuff.OnStart can find the
        // caster by kBuffCasterID.
        if (buff == null || kCaster == null)
        {
            return;
        }
        buff.kBuffCasterID = kCaster.ID;
        buff.kIsSummon = kCaster.IsSummon;
        buff.kSummonMasterID = kCaster.SummonMasterID;
        buff.kSummonMasterEntityType = kCaster.SummonMasterEntityType;
        
        buff.kCasterEntityType = kCaster.EntityControlType;
        buff.kCasterGameEntityEype = kCaster.eType;
        buff.kCasterFaction = kCaster.eFaction;
        buff.kCasterBattleFaction = kCaster.eBattleFaction;
        buff.kCasterCritVal = kCaster.GetCritVal();
        buff.kCasterLevel = kCaster.Level;
        buff.kCasterBattleBeastStarLevel = kCaster.BattleBeastStarLevel;
        buff.kCasterCritRate = kCaster.GetCritRate();
        buff.kCasterCirticalDamage = kCaster.GetCirticalDamage();
        buff.kCasterCureAdd = kCaster.GetCureAdd();
        buff.kCasterPhyAttack = kCaster.GetPhyAttack();
        buff.kCasterMagicAttack = kCaster.GetMagicAttack();
        buff.kCasterPhyAttackAdd = kCaster.GetPhyAttackAdd();
        buff.kCasterMagicAttackAdd = kCaster.GetMagAttackAdd();
        buff.kCasterPhyDefence = kCaster.GetPhyDefence();
        buff.kCasterPhyDefenceDec = kCaster.GetPhyDefenceDec();
        buff.kCasterPhyDefenceDecScale = kCaster.GetPhyDefenceDecScale();
        buff.kCasterMagDefence = kCaster.GetMagicDefence();
        buff.kCasterMagDefenceDec = kCaster.GetMagDefenceDec();
        buff.kCasterMagDefenceDecScale = kCaster.GetMagDefenceDecScale();
        // The two element values depend on the target: the caster's scale against this target's
        // element type, and the target's own element defence.
        buff.kCasterElementScale = kCaster.GetElementScale(kTarget.ElementType);
        buff.kCasterTotalDamageOutScale = kCaster.GetTotalDamageOutScale();
        buff.kTargetElementDefenceScale = kTarget.GetElementDefenceScale();
        buff.kCasterCritHurtAdd = kCaster.GetCritHurtAdd();
        buff.kCasterHurtAdd = kCaster.GetHurtAdd();
        buff.kCasterRealHurt = kCaster.GetRealHurt();
        buff.kCasterHP = kCaster.GetHP();
        buff.kCasterMaxHP = kCaster.GetHPMax();
    }

    /// <summary>
    /// 根据技能使用者一次性缓存释放型buff的战斗属性
    /// </summary>
    /// <param name="buff">Buff实体</param>
    /// <param name="sourceBuff">源Buff</param>
    public static void InitBuffBattleProperty(Buff3 buff, Buff3 sourceBuff)
    {
        // Copies the snapshot from an existing buff, including its caster ID, so the new buff uses
        // the same caster and stat values as sourceBuff rather than the caster's current ones.
        if (buff == null || sourceBuff == null)
        {
            return;
        }
        buff.kBuffCasterID = sourceBuff.kBuffCasterID;
        buff.kIsSummon = sourceBuff.kIsSummon;
        buff.kSummonMasterID = sourceBuff.kSummonMasterID;
        buff.kSummonMasterEntityType = sourceBuff.kSummonMasterEntityType;

        buff.kCasterEntityType = sourceBuff.kCasterEntityType;
        buff.kCasterCritVal = sourceBuff.kCasterCritVal;
        buff.kCasterLevel = sourceBuff.kCasterLevel;
        buff.kCasterBattleBeastStarLevel = sourceBuff.kCasterBattleBeastStarLevel;
        buff.kCasterCritRate = sourceBuff.kCasterCritRate;
        buff.kCasterCirticalDamage = sourceBuff.kCasterCirticalDamage;
        buff.kCasterCureAdd = sourceBuff.kCasterCureAdd;
        buff.kCasterPhyAttack = sourceBuff.kCasterPhyAttack;
        buff.kCasterMagicAttack = sourceBuff.kCasterMagicAttack;
        buff.kCasterPhyAttackAdd = sourceBuff.kCasterPhyAttackAdd;
        buff.kCasterMagicAttackAdd = sourceBuff.kCasterMagicAttackAdd;
        buff.kCasterPhyDefence = sourceBuff.kCasterPhyDefence;
        buff.kCasterPhyDefenceDec = sourceBuff.kCasterPhyDefenceDec;
        buff.kCasterPhyDefenceDecScale = sourceBuff.kCasterPhyDefenceDecScale;
        buff.kCasterMagDefence = sourceBuff.kCasterMagDefence;
        buff.kCasterMagDefenceDec = sourceBuff.kCasterMagDefenceDec;
        buff.kCasterMagDefenceDecScale = sourceBuff.kCasterMagDefenceDecScale;
        buff.kCasterElementScale = sourceBuff.kCasterElementScale;
        buff.kCasterTotalDamageOutScale = sourceBuff.kCasterTotalDamageOutScale;
        buff.kTargetElementDefenceScale = sourceBuff.kTargetElementDefenceScale;
        buff.kCasterCritHurtAdd = sourceBuff.kCasterCritHurtAdd;
        buff.kCasterHurtAdd = sourceBuff.kCasterHurtAdd;
        buff.kCasterRealHurt = sourceBuff.kCasterRealHurt;
        buff.kCasterHP = sourceBuff.kCasterHP;
        buff.kCasterMaxHP = sourceBuff.kCasterMaxHP;
    }
}


/// <summary>
/// 周期性buff
/// </summary>
public class TickBuff : Buff3
{
    /// <summary>
    /// 效果剩余时间
    /// </summary>
    float _EffectTimeRemain;
    /// <summary>
    /// 构造函数
    /// </summary>
    public TickBuff()
    {

    }

    /// <summary>
    /// The instance is returned under TickBuff; each subclass overrides this with its own type so
    /// GetObject of that type gets it back.
    /// </summary>
    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<TickBuff>(this);
    }

    /// <summary>
    /// buff的個體isFrame心跳時
    /// </summary>
    protected override void OnExecBuffTicker()
    {
        // Runs only while lifetime remains. When the period counter reaches zero, OnEffectTime
        // fires and restarts it at the full period, so any overrun is not carried over. Example:
        // DmgTime 100 gives a 1 second period, so with 0.0167 s frames the effect fires about once
        // every 60 frames.
        this._EffectTimeRemain -= Time.deltaTime;
        if (this._EffectTimeRemain <= 0)
        {
            OnEffectTime();
        }
        base.OnExecBuffTicker();
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        // The first period fires immediately when the effect starts: with a 1 second period it
        // fires at 0 s and then about every second while life remains.
        base.OnStartBuffEffect();
        OnEffectTime();
    }

    /// <summary>
    /// 执行buff的效果
    /// </summary>
    protected override void OnStart()
    {
        // DmgTime is in hundredths of a second; the period is set before base.OnStart and
        // refreshed by each OnEffectTime.
        this._EffectTimeRemain = _Info.DmgTime / 100f;
        base.OnStart();

        // Caster and target are looked up by ID, so kBuffCasterID must already be set; if either
        // lookup fails, kCasterTotalAttack keeps its previous value.
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kCaster != null && kTarget != null)
        {
            kCasterTotalAttack = BattleDamageHelper.GetSpellEffctBaseValue(kCaster, kTarget, Info.DmgAddType);
        }
    }

    /// <summary>
    /// 当buff触发结束时
    /// </summary>
    protected override void OnEnd()
    {
        _EffectTimeRemain = 0f;
        base.OnEnd();
    }

    /// <summary>
    /// 执行ticker时,效果时间触发
    /// </summary>
    protected virtual void OnEffectTime()
    {
        // Subclasses call this base first so the period restarts even when they return early.
        this._EffectTimeRemain = this._Info.DmgTime / 100f;
    }


}

/// <summary>
/// 持續伤害BUFF
/// </summary>
public class DamageBuff : TickBuff
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public DamageBuff()
    {

    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<DamageBuff>(this);
    }

    protected override void OnEffectTime()
    {
        base.OnEffectTime();

        // The period has already restarted, so a tick that lands while the effect is stopped is
        // skipped, not deferred.
        if (!this.BuffEffectIsExec)
            return;

        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget == null)
            return;

        int iHitType = 0;
        // Damage uses this buff's snapshot of caster stats together with the live target found by
        // ID.
        BattleDamageHelper.CalculateBuffDamage(this, kTarget, this._Info, kCasterLevel,ref iHitType);

    }

}

/// <summary>
/// 持续治疗BUFF
/// </summary>
public class CureBuff : TickBuff
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public CureBuff()
    {

    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<CureBuff>(this);
    }

    protected override void OnEffectTime()
    {
        base.OnEffectTime();
        if (!this.BuffEffectIsExec)
            return;
        // Healing goes to the host using the snapshotted caster level and the total attack that
        // TickBuff.OnStart computed.
        BattleDamageHelper.CalculateBuffCure(this, BuffHostEntity, this._Info, kCasterLevel, kCasterTotalAttack);
    }
}

/// <summary>
///Buff属性增加BUff
/// </summary>
public class IncreasePropertyBuff : Buff3
{
    /// <summary>
    /// 属性调整器
    /// </summary>
    protected GameBattleUnitPropertyModifier _PropertyModifier = new GameBattleUnitPropertyModifier();

    /// <summary>
    /// 构造函数
    /// </summary>
    public IncreasePropertyBuff()
       
    {
        
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<IncreasePropertyBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // The flat part grows with level, and the scaled part is in ten-thousandths of a base
            // value chosen by DmgAddType. Example: DmgValue 50, DmgVA 10 and level 3 give 80; a
            // base of 2000 with DmgAddValue 1000 and DmgAddVA 100 gives 2000 × 1300 / 10000 = 260,
            // so the property named by DmgType rises by 340. The product is formed in long so
            // large bases don't overflow int, and the division truncates.
            int iValue = Info.DmgValue + Info.DmgVA * _level;
            long Value2 =(long)BattleDamageHelper.GetBuffEffctBaseValue(this, kTarget, Info.DmgAddType)
                * ((long)Info.DmgAddValue + Info.DmgAddVA * _level) / 10000;
            iValue += (int)Value2;
            _PropertyModifier.Start(kTarget, (PropertyIndex)Info.DmgType, iValue);
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // End on the same modifier instance undoes the change made in OnStartBuffEffect; if
            // the target can no longer be found, End is not called.
            _PropertyModifier.End(kTarget);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// Buff属性减少Buff
/// </summary>
public class DecreasePropertyBuff : Buff3
{
    /// <summary>
    /// 属性调整器
    /// </summary>
    protected GameBattleUnitPropertyModifier _PropertyModifier = new GameBattleUnitPropertyModifier();

    /// <summary>
    /// 构造函数
    /// </summary>
    public DecreasePropertyBuff() : base() 
    {
        
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<DecreasePropertyBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // Unlike the increase buff, the flat part has no per-level term, and the sum is
            // applied negated. Example: DmgValue 40 plus 1000 × 1500 / 10000 = 150 lowers the
            // property by 190.
            int iValue = Info.DmgValue;
            long Value2 = (long)BattleDamageHelper.GetBuffEffctBaseValue(this, kTarget, Info.DmgAddType)
                 * ((long)Info.DmgAddValue + Info.DmgAddVA * _level) / 10000;
            iValue += (int)Value2;
            _PropertyModifier.Start(kTarget, (PropertyIndex)Info.DmgType, -iValue);
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            _PropertyModifier.End(kTarget);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 令目标昏厥的Buff
/// </summary>
public class SwoonBuff : Buff3
{ 
    /// <summary>
    /// 构造函数
    /// </summary>
    public SwoonBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<SwoonBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // Blocks both spells and movement; OnStopBuffEffect removes the same two masks.
            kTarget.AddMask((ulong)BattleMask.CannotSpellMask);
            kTarget.AddMask((ulong)BattleMask.CannotMoveMask);
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotSpellMask);
            kTarget.DelMask((ulong)BattleMask.CannotMoveMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 令目标沉默的Buff
/// </summary>
public class SilenceBuff : Buff3
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public SilenceBuff()
    {
    }


    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<SilenceBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // Blocks spells only; the matching removal is in OnStopBuffEffect.
            kTarget.AddMask((ulong)BattleMask.CannotSpellMask);            
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotSpellMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 令目标致盲的Buff
/// </summary>
public class BlindBuff : Buff3
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public BlindBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<BlindBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // Adds the skill and process-entry masks, which are removed together when the effect
            // stops.
            kTarget.AddMask((ulong)BattleMask.CannotSkillMask);
            kTarget.AddMask((ulong)BattleMask.CannotProcessEntryMask);
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotSkillMask);
            kTarget.DelMask((ulong)BattleMask.CannotProcessEntryMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 令目標魅惑的Buff
/// </summary>
public class CharmBuff : Buff3
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public CharmBuff()
    {
    }

    /// <summary>
    /// Shared by every charm buff and overwritten on each OnStart from ConstValue, read as a
    /// percentage: 30 becomes 0.3.
    /// </summary>
    public static float CharmStateSpeedFactor = 0.3f;

    protected override void OnStart()
    {
        base.OnStart();
        CharmStateSpeedFactor = ConstValue.CharmBuffSpeedFactor.Value / 100f;
    }
    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<CharmBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.AddMask((ulong)BattleMask.CannotControlMask);
            // The charmer's ID is stored on the target so charm behaviour can refer to this
            // caster.
            kTarget.CharmID = _CasterID;
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotControlMask);
            // The ID is cleared only if it still names this caster, so a later charm from a
            // different caster keeps its ID.
            if (kTarget.CharmID == _CasterID)
            {
                kTarget.CharmID = 0;
            }
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 虚假怪物Buff
/// </summary>
public class MockBuff : TickBuff
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public MockBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<MockBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        if (kTarget != null)
        {
            // Records the caster as the target's mock source; OnStopBuffEffect clears it only
            // while it still matches this caster.
            kTarget.MockID = _CasterID;
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            if (kTarget.MockID == _CasterID)
            {
                kTarget.MockID = 0;
            }
        }
        base.OnStopBuffEffect();
    }

    /// <summary>
    /// 执行ticker时,效果时间触发
    /// </summary>
    protected override void OnEffectTime()
    {
        base.OnEffectTime();
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        // Checked once per period: if the caster is gone or dead, the buff ends at once whatever
        // its KeepAlive setting, and the method returns because End has already handed the
        // instance to the pool.
        if (kCaster == null || kCaster.IsDead) //巡逻检查施术者是否存活
        {
            this.End(); //施术者死亡则直接结束buff
            return;
        }
    }
}

/// <summary>
/// 符合对象状态的虚假怪物Buff
/// </summary>
public class ConditionMockBuff : TickBuff
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public ConditionMockBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<ConditionMockBuff>(this);
    }

    /// <summary>
    /// 開始執行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        if (kTarget != null)
        {
            // Same pattern as MockBuff but using ConditionMockID, cleared on stop only while it
            // still matches this caster.
            kTarget.ConditionMockID = _CasterID;
        }
    }

    /// <summary>
    /// 終止表現
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            if (kTarget.ConditionMockID == _CasterID)
            {
                kTarget.ConditionMockID = 0;
            }
        }
        base.OnStopBuffEffect();
    }

    /// <summary>
    /// 執行ticker時,效果时间触发
    /// </summary>
    protected override void OnEffectTime()
    {
        base.OnEffectTime();
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        // Caster liveness is polled each period, as in MockBuff.
        if (kCaster == null || kCaster.IsDead) //巡逻检查施术者是否存活
        {
            this.End(); //施术者死亡則直接结束buff
            return;
        }
    }

}

/// <summary>
/// 符合怪物对象Buff
/// </summary>
public class StrongMockBuff : TickBuff
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public StrongMockBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<StrongMockBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        if (kTarget != null)
        {
            // Besides recording the caster, adds four masks; on stop all four are removed even
            // when StrongMockID has changed to another caster.
            kTarget.StrongMockID = _CasterID;
            kTarget.AddMask((ulong)BattleMask.MirrorSkillMask);
            kTarget.AddMask((ulong)BattleMask.CannotSkillMask);
            kTarget.AddMask((ulong)BattleMask.CannotAttackMask);
            kTarget.AddMask((ulong)BattleMask.CannotSpellMask);
        }
    }

    /// <summary>
    /// 终止表现
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            if (kTarget.StrongMockID == _CasterID)
            {
                kTarget.StrongMockID = 0;
            }
            kTarget.DelMask((ulong)BattleMask.MirrorSkillMask);
            kTarget.DelMask((ulong)BattleMask.CannotSkillMask);
            kTarget.DelMask((ulong)BattleMask.CannotAttackMask);
            kTarget.DelMask((ulong)BattleMask.CannotSpellMask);
        }
        base.OnStopBuffEffect();
    }

    /// <summary>
    /// 执行ticker时,效果时间触发
    /// </summary>
    protected override void OnEffectTime()
    {
        base.OnEffectTime();
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        // Caster liveness is polled once per period, as in the other mock buffs.
        if (kCaster == null || kCaster.IsDead) //巡逻检查施术者是否存活
        {
            this.End(); //施术者死亡则直接结束buff
            return;
        }
    }
}
