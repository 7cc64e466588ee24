/*
 * A buff whose effect blocks the host's spells and sets the model mask while it is applied,
 * clearing both when the effect stops; lifetime, pooling and avatar-layer handling come from
 * Buff3.
 */
using UnityEngine;

/// <summary>
/// 临时变形buff
/// </summary>
public class ChangeDisplayBuff : Buff3
{
    /// <summary>
    /// 根据buff静态参数生成
    /// </summary>
    public ChangeDisplayBuff()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard<ChangeDisplayBuff>(this);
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
            kTarget.AddMask((ulong)BattleMask.CannotSpellMask);
            kTarget.AddMask((ulong)BattleMask.CannotModelMask);
        }
    }

    /// <summary>
    /// 结束变身状态
    /// </summary>
    protected override void OnStopBuffEffect()
    {
        GameBattleEntity kTarget = GameEntityManager.Get(_TargetID);
        if (kTarget != null)
        {
            // Logs the host's bound avatar at error level every time a transform effect ends,
            // before the masks are cleared.
            Debug.LogError("结束变身状态" + kTarget.MasterBindAvatar);
            kTarget.DelMask((ulong)BattleMask.CannotSpellMask);
            kTarget.DelMask((ulong)BattleMask.CannotModelMask);
        }
        base.OnStopBuffEffect();
    }
}
