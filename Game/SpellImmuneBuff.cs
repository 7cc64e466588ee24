/// <summary>
/// Sets mask bit 256 on the target entity when its effect starts and clears it when the effect
/// stops; Discard returns the instance to the shared object pool.
/// </summary>
public class SpellImmuneBuff : Buff3
{
    public SpellImmuneBuff()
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
        entity.AddMask(256ul);
    }

    protected override void OnStopBuffEffect()
    {
        GameBattleEntity entity = GameEntityManager.Get(_TargetID);
        entity.DelMask(256ul);
        base.OnStopBuffEffect();
    }
}
