/// <summary>
/// Sets mask bits 2 and 1 on the target when its effect starts and clears them when it stops,
/// skipping a target the entity manager no longer returns; Discard returns it to the pool.
/// </summary>
public class SleepBuff : Buff3
{
    public SleepBuff()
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

        if (entity != null)
        {
            entity.AddMask(2ul);
            entity.AddMask(1ul);
        }
    }

    protected override void OnStopBuffEffect()
    {
        GameBattleEntity entity = GameEntityManager.Get(_TargetID);

        if (entity != null)
        {
            entity.DelMask(2ul);
            entity.DelMask(1ul);
        }

        base.OnStopBuffEffect();
    }
}
