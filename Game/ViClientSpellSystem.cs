/// <summary>
/// Client spell types: log and action switches, a travel setting with speed and range, packed
/// target-relation masks, and a cost that pairs a unit value with a referenced value.
/// </summary>
public enum ViSpellLogType
{
    LOG = 0,
    NONE,
}

public enum ViSpellActionType
{
    NONE_ACTION = 0,
    ACTION      = 1,
}

public struct ViSpellTravelStruct
{
    public ViEnum32<ViSpellTravelType> type;
    public int                         speed;   //速度
    public int                         range;
}

public enum ViSpellTravelType
{
    NONE = 0,
    SPELL_TARGET,
    SUP
}


/// <summary>
/// Packs two society masks into one value: the caster's own relation in the low 12 bits (scale 1,
/// mask 4095) and the surrounding relation in the next 12 bits (scale 4096, mask 16773120); for
/// example, ROUND_ENEMY is 4096*4 = 16384.
/// </summary>
public enum ViSpellSelectRalationMask
{
    SELF_MASK = ConstValue.SELF_SCALE * (ConstValue.ROUND_SCALE - 1),
    ROUND_MASK = ConstValue.ROUND_SCALE * (ConstValue.ROUND_SCALE - 1),
    THIS_SELF = ConstValue.SELF_SCALE * (int)ViUnitSocietyMask.SELF,
    THIS_FRIEND = ConstValue.SELF_SCALE * (int)ViUnitSocietyMask.FRIEND,
    THIS_ENEMY = ConstValue.SELF_SCALE * (int)ViUnitSocietyMask.ENEMY,
    THIS_NEUTRAL = ConstValue.SELF_SCALE * (int)ViUnitSocietyMask.NEUTRAL,
    THIS_TEAM = ConstValue.SELF_SCALE * (int)ViUnitSocietyMask.TEAM,
    ROUND_FRIEND = ConstValue.ROUND_SCALE * (int)ViUnitSocietyMask.FRIEND,
    ROUND_ENEMY = ConstValue.ROUND_SCALE * (int)ViUnitSocietyMask.ENEMY,
    ROUND_NEUTRAL = ConstValue.ROUND_SCALE * (int)ViUnitSocietyMask.NEUTRAL,
    ROUND_TEAM = ConstValue.ROUND_SCALE * (int)ViUnitSocietyMask.TEAM,
    POS = 32,
}


public struct ViSpellCostStruct
{
    public ViUnitValue value;
    public ViUnitRefValue refValue;
}
