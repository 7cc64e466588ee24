/// <summary>
/// Sets mask bit 512 on the target while active, and AbosorbHP passes non-negative values back
/// unchanged while reporting them to the caster's master.
/// </summary>
public class InvincibleBuff : Buff3
{
    public InvincibleBuff()
        : base()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard(this);
    }

    protected override void OnStartBuffEffect()
    {
        base.OnStartBuffEffect();

        GameBattleEntity entity = GameEntityManager.Get(_TargetID);
        entity.AddMask(512ul);
    }

    protected override void OnStopBuffEffect()
    {
        GameBattleEntity entity = GameEntityManager.Get(_TargetID);
        entity.DelMask(512ul);
        base.OnStopBuffEffect();
    }

    public override int AbosorbHP(int iDamage, bool _IsSkillExport)
    {
        if (!BuffEffectIsExec)
        {
            return 0;
        }

        // Non-negative values are returned and reported; negative ones yield 0, as does any call
        // made while the effect is not running.
        if (iDamage >= 0)
        {
            // Return HP to buff caster
            if (BuffHostEntity != null && BuffHostEntity.MasterIsValid)
            {
                BuffHostEntity.Master.BuffAbosorbHPEvent(GetID(), iDamage, _IsSkillExport);
            }
            return iDamage;
        }
        else
            return 0;
    }
}
