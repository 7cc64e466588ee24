/// <summary>
/// Enums for spell visuals and auras: how an effect attaches and fades, the direction at the end of
/// travel, an area range with a type, minimum and maximum range and area shapes, aura attach and
/// duration-overlap rules, aura templates, and charge playback modes.
/// </summary>
public enum ExpressAttachType
{
     LOCAL = 0
    ,LOCAL_UP = 1
    ,WORLD = 2
}

public enum ExpressFadeType
{
     ATTACH = 0
    ,WORLD = 1
}

public enum ViTravelEndExpressDirection
{
     INHERIT = 0
    ,RESERVE = 1
}

public struct ViAreaRangeStruct
{
    public int type;
    public int minRange;
    public int maxRange;

    public enum GameAreaType
    {
         ROUND = 0
        ,RECT = 1
        ,SECTOR = 2
    }
}

public enum ViAuraAttachType
{
     FREE = 0
    ,BORROW = 1
}

public enum ViAuraDurationOverlap
{
     RESET = 0
    ,ADD = 1
}

public enum ViAuraTemplate
{
     NONE = 0
    ,BASE
    ,VALUE_MOD
    ,VALUE_TICK
    ,VALUE_INHERIT
    ,VALUE_TRANSIT
    ,VALUE_MAPPING
    ,RADIATE
    ,AREA
    ,SUP
}

public enum _ChargeMode
{
     Once = 0
    ,Clamp = 1
    ,Loop = 2
    ,PingPong = 3
}
