/// <summary>
/// Sets mask bits 2, 1, 32 and 1024 on the target while its effect runs and clears them when it
/// stops; a target no longer found by ID is skipped at both ends.
/// </summary>
public class FearBuff : Buff3
{
    public FearBuff()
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
            entity.AddMask(32ul);
            entity.AddMask(1024ul);
        }
    }

    protected override void OnStopBuffEffect()
    {
        GameBattleEntity entity = GameEntityManager.Get(_TargetID);

        if (entity != null)
        {
            entity.DelMask(2ul);
            entity.DelMask(1ul);
            entity.DelMask(32ul);
            entity.DelMask(1024ul);
        }

        // The base stop logic runs last, after all four masks are cleared.
        base.OnStopBuffEffect();
    }
}
