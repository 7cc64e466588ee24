/// <summary>
/// Acts as a capped absorb pool: OnStart sizes _hp from the buff info and level, and each negative
/// damage passed to AbosorbHP is absorbed only up to what the pool has left.
/// </summary>
public class ShiledBuff : Buff3
{
    int _hp;

    public ShiledBuff() : base()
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

        // Negative iDamage is damage, and non-negative values have already passed through
        // untouched.
        int hp = -iDamage;
        _hp -= hp;

        // Return 0 damage to host
        if (_hp <= 0)
        {
            if (GameWorld.EnableConfirmationLocalDamageResult)
                End();

            // Caps the absorbed amount at the remaining pool: with _hp 100 and iDamage -150, hp is
            // 150 and _hp is -50, so 100 is absorbed and reported.
            hp += _hp; // Return rest 0 damage to host
        }

        // Return HP to buff caster
        if (BuffHostEntity != null && BuffHostEntity.MasterIsValid)
        {
            BuffHostEntity.Master.BuffAbosorbHPEvent(GetID(), hp, _IsSkillExport);
        }

        return hp;
    }
}
