/// <summary>
/// While its effect runs, sets mask bits 2 and 1 on the target entity and clears the same bits when
/// the effect stops; Discard hands the instance back to the object pool for reuse.
/// </summary>
public class ChangeDisplayBuff : Buff3
{
    public ChangeDisplayBuff()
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
