/// <summary>
/// While its effect runs, the target entity carries mask bits 4 and 8; stopping clears both before
/// the base stop logic runs, and a missing target is skipped on either side.
/// </summary>
public class UnMoveBuff : Buff3
{
    public UnMoveBuff()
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
            entity.AddMask(4ul);
            entity.AddMask(8ul);
        }
    }

    protected override void OnStopBuffEffect()
    {
        GameBattleEntity entity = GameEntityManager.Get(_TargetID);

        if (entity != null)
        {
            entity.DelMask(4ul);
            entity.DelMask(8ul);
        }

        base.OnStopBuffEffect();
    }
}
