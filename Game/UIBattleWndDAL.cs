/// <summary>
/// Battle window state that the skill contexts and the dispatcher ask about: whether settlement is
/// running, whether an entity is a boss, and the boss entrance (a boss's born skill), during which
/// the window's function controls are hidden.
/// </summary>
public class UIBattleWndDAL
{
    private static UIBattleWndDAL _Instance;

    private bool _bossAppearing;

    public static UIBattleWndDAL Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new UIBattleWndDAL();
            }
            return _Instance;
        }
    }

    public bool IsSettleIng()
    {
        return cGameChiefDispatcher.IsSellte;
    }

    public bool IsBoss(ulong id)
    {
        GameBattleEntity entity = GameEntityManager.Get(id);
        return entity != null && entity.EntityIsBoss;
    }

    public void StartBossAppear()
    {
        _bossAppearing = true;
        AllWndInstance.Instance.BattleWndInstance.ShowFunctionCom(false);
    }

    /// <summary>
    /// Only ends an entrance that StartBossAppear began, so a boss born skill that stops twice
    /// (end and break) shows the controls once.
    /// </summary>
    public void EndBossAppear()
    {
        if (!_bossAppearing)
        {
            return;
        }
        _bossAppearing = false;
        AllWndInstance.Instance.BattleWndInstance.ShowFunctionCom(true);
    }

    public void Reset()
    {
        _bossAppearing = false;
    }
}
