/// <summary>
/// Applies one additive change to one property of a GameBattleEntity and remembers the applied
/// amount: Start adds the value, Update adds only the difference to the new value, and End
/// subtracts whatever remains applied.
/// </summary>
public class GameBattleUnitPropertyModifier
{
    protected PropertyIndex _Index;
    protected int           _Value;

    public GameBattleUnitPropertyModifier()
    {
        
    }

    public void Start(GameBattleEntity kEntity,PropertyIndex eIdx,int value)
    {
        _Index = eIdx;
        _Value = value;
        kEntity.ModValue(_Index, _Value);
    }

    //更新属性
    public void Update(GameBattleEntity kEntity,int iNewValue)
    {
        int newValue = iNewValue - _Value;
        kEntity.ModValue(_Index, newValue);
        _Value = iNewValue;
    }

    //清理属性参数效果，比如伤害buff，影响到攻击力，清理的时候就必须清除这种影响
    public void End(GameBattleEntity kEntity)
    {
        kEntity.ModValue(_Index, -_Value);
    }
};
