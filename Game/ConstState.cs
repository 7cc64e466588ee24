/*
 * Pooled buff types: a shield, spell immunity, invincibility, no-move, fear, sleep and full damage
 * absorption. Five of these put battle masks on the target when the effect starts and take the
 * same masks off when it stops. Each Discard sends the object back to the pool for its own
 * concrete type, and Buff3.End calls it only after the host reference is cleared. Both the start
 * and stop hooks look up the target again by its id. If the entity manager no longer finds the
 * target, neither the add nor the removal happens.
 */
using UnityEngine;

/// <summary>
/// 護盾buff
/// </summary>
public class ShiledBuff : TickBuff
{
    /// <summary>
    /// 增加的护盾多出的临时HP量(固定值)
    /// </summary>
    public int _ShiledHP = 0;

    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public ShiledBuff()
    {
    }

    public override void Discard()
    {
        // The pool is keyed by ShiledBuff, not TickBuff, so Create for type 5 gets back an object
        // of this exact type.
        SimpleObjectPoolManager.Instance.Discard<ShiledBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        // The base call keeps TickBuff's behaviour: OnEffectTime runs at once when the effect is
        // applied, and that resets the interval from DmgTime.
        base.OnStartBuffEffect();
    }

    /// <summary>
    /// 当buff触发结束时
    /// </summary>
    protected override void OnEnd()
    {
        // The base call sets TickBuff's effect timer to zero before the pooled object is
        // discarded.
        base.OnEnd();
    }

    /// <summary>
    /// 当HP受到攻击时
    /// </summary>
    public override int AbosorbHP(int iDamage, bool _IsSkillExport)
    {
        int _iHurt = 0;
        // Damage the skill itself outputs is never absorbed. For other damage this currently
        // returns 0 in every case, so the shield absorbs nothing.
        if (_IsSkillExport)
        {
            return _iHurt;
        }
        // Neither the caster nor the target found here changes the returned amount.
        GameBattleEntity kCaster = GameEntityManager.Get(_CasterID);
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kCaster != null && kTarget != null)
        {

        }
        return _iHurt;
    }

    /// <summary>
    /// 执行ticker时,效果时间触发
    /// </summary>
    protected override void OnEffectTime()
    {
        // The base call reloads the interval, for example DmgTime 200 gives 2 seconds. Without it
        // the timer stays at or below zero, and this method runs on every frame.
        base.OnEffectTime();
    }
}

/// <summary>
/// 法术免疫Buff
/// </summary>
public class SpellImmuneBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public SpellImmuneBuff()
    {
    }

    public override void Discard()
    {
        // Discard is called last in Buff3.End, so the instance may be handed out again from this
        // pool right after it returns.
        SimpleObjectPoolManager.Instance.Discard<SpellImmuneBuff>(this);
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
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
        }
        base.OnStopBuffEffect();
    }
}


/// <summary>
/// 无敌buff
/// </summary>
public class InvincibleBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public InvincibleBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<InvincibleBuff>(this);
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
            // StartBuffEffect guards against a second call, so each activation adds this mask
            // once. The stop hook below removes it.
            kTarget.AddMask((ulong)BattleMask.InvincibleMask);
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        // Buff3.End calls StopBuffEffect before RemoveBuff, so the mask comes off while the buff
        // is still in the host's list.
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.InvincibleMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 禁止移动Buff
/// </summary>
public class UnMoveBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public UnMoveBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<UnMoveBuff>(this);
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
            // Only movement is blocked here. Unlike SwoonBuff, spells are still allowed.
            kTarget.AddMask((ulong)BattleMask.CannotMoveMask);
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // The mask is removed only when the target is still found by its id. Otherwise the
            // entity keeps whatever mask state it had.
            kTarget.DelMask((ulong)BattleMask.CannotMoveMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
/// 恐惧Buff
/// </summary>
public class FearBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public FearBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<FearBuff>(this);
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
            // The target loses control through CannotControlMask, the same mask CharmBuff adds.
            // This buff sets no charm id.
            kTarget.AddMask((ulong)BattleMask.CannotControlMask);
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        // The removal mirrors the single mask added in OnStartBuffEffect.
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotControlMask);
        }
        base.OnStopBuffEffect();
    }
}

/// <summary>
///  令目标睡眠的Buff
/// </summary>
public class SleepBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public SleepBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<SleepBuff>(this);
    }

    /// <summary>
    /// 开始执行buff效果的事件
    /// </summary>
    protected override void OnStartBuffEffect()
    {
        // The base hook in Buff3 runs first. Buff3.StartBuffEffect has already added the shared
        // masks and the damage transition before this point.
        base.OnStartBuffEffect();
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.AddMask((ulong)BattleMask.CannotSpellMask);
            kTarget.AddMask((ulong)BattleMask.CannotMoveMask);
            kTarget.AddMask((ulong)BattleMask.CannotAttackMask);
            // Sleep adds four masks, and OnStopBuffEffect removes the same four. Keep both lists
            // in step when editing either one.
            kTarget.AddMask((ulong)BattleMask.ProtedAttackMask);
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            kTarget.DelMask((ulong)BattleMask.CannotSpellMask);
            kTarget.DelMask((ulong)BattleMask.CannotMoveMask);
            kTarget.DelMask((ulong)BattleMask.CannotAttackMask);
            kTarget.DelMask((ulong)BattleMask.ProtedAttackMask);
        }
        // The base stop hook runs after the four masks are removed. Buff3.StopBuffEffect then
        // clears its own shared masks and refreshes the scale factor.
        base.OnStopBuffEffect();
    }
}


/// <summary>
/// 全免无敌Buff
/// </summary>
public class FullDamageAbsorbBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public FullDamageAbsorbBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<FullDamageAbsorbBuff>(this);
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
            // The mask is set once per activation and stays until StopBuffEffect runs, either from
            // End or from a direct stop call.
            kTarget.AddMask((ulong)BattleMask.FullDamageAbsorbMask);
        }
    }

    /// <summary>
    /// 终止buff的效果
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // The removal mirrors the mask set at start. A later StartBuffEffect call on the same
            // activation adds it again.
            kTarget.DelMask((ulong)BattleMask.FullDamageAbsorbMask);
        }
        base.OnStopBuffEffect();
    }
}
