
/// <summary>
/// Spell effect enums: hit-effect templates from NONE 0 to SUP 15, whether an effect is good or
/// bad, cast or automatic creation, and which of three selectors applies.
/// </summary>
public enum ViHitEffectTemplate
{
     NONE = 0
    ,BASE
    ,DISPEL_AURA_BYTYPE
    ,STEALL_AURA_BYTYPE
    ,GIVEL_AURA_BYTYPE
    ,DISPEL_AURA_BYSIGN
    ,STEALL_AURA_BYSIGN
    ,GIVEL_AURA_BYSIGN
    ,TRANSIT_ATTR
    ,TRANSPORT_CASTER     
    ,CHARGE_CASTER         
    ,TRANSPORT_TARGET      
    ,CHARGE_TARGET         
    ,RADIATE
    ,AREA
    ,SUP
}

public enum ViEffectSign
{
     NONE
    ,GOOD
    ,BAD
}

public enum ViEffectCreateType
{
     CASTED = 0
    ,AUTO = 3
}

public enum ViEffectSelectorIdx
{
    EFFECT_SELECTOR_0 = 0
    ,EFFECT_SELECTOR_1
    ,EFFECT_SELECTOR_2
}
