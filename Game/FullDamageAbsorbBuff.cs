/// <summary>
/// Sizes an absorb pool when the buff starts, and AbosorbHP then draws incoming damage from it
/// while reporting each absorbed amount to the caster's master.
/// </summary>
public class FullDamageAbsorbBuff : Buff3
{
    int _hp;

    public FullDamageAbsorbBuff()
        : base()
    {
    }

    public override void Discard()
    {
        SimpleObjectPoolManager.Instance.Discard(this);
    }

    protected override void OnStart()
    {
        base.OnStart();

        GameBattleEntity entity = GameEntityManager.Get(_TargetID);
        if (entity != null)
        {
            // The pool is a flat part plus a scaled part in units of 1/10000: DmgValue 50, DmgVA
            // 10 and level 2 give 70, and a base value of 2000 with DmgAddValue 500 adds 100, for
            // 170.
            int baseValue = this.Info.DmgValue + this.Info.DmgVA * this._level;
            long additionValue = BattleDamageHelper.GetBuffEffctBaseValue(this, entity, this.Info.DmgAddType) * ((long)this.Info.DmgAddValue + this.Info.DmgAddVA * this._level) / 10000;
            int totalValue = baseValue + (int)additionValue;
            _hp = totalValue;
        }
    }

    public override int AbosorbHP(int iDamage, bool _IsSkillExport)
    {
        if (!BuffEffectIsExec)
        {
            return 0;
        }

        if (iDamage >= 0)
        {
            return iDamage;
        }

        int hp = -iDamage;
        // The whole hit is absorbed and returned even when it exceeds the pool; the pool only
        // decides when End runs.
        _hp -= hp;

        if (_hp <= 0)
        {
            // Remove or end buff
            if (GameWorld.EnableConfirmationLocalDamageResult)
                End();
        }

        // Return HP to buff caster
        if (BuffHostEntity != null && BuffHostEntity.MasterIsValid)
        {
            BuffHostEntity.Master.BuffAbosorbHPEvent(GetID(), hp, _IsSkillExport);
        }

        return hp;
    }
}
