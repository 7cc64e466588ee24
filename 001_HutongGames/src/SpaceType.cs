/// <summary>
/// Values are spaced out in ranges, not sequential; SPACE_TYPE_MAX follows SPACE_UNKOWN implicitly
/// and so equals 10001.
/// </summary>
public enum SpaceType
{
    MAIN_SPACE                   =   0,
    BATTLE_SPACE                 =   100,
    ARENA_SPACE                  =   200,
    EXPEDITION_SPACE             =   250,
    ROB_SPACE                    =   300,
    ELEMENTBATTLE_SPACE          =   350,
    ACTIVITY_SPACE               =   400,
    CRAFT_SPACE                  =   500,
    HANG_SPACE                   =   600,   
    INIT_SPACE                   =   700,   
    LINGZHEN_SPACE               =   800,     
	RUSH_TOWER                   =  	900,    //闯塔
	REALTIMEPVP_SPACE			 =	2000,	//实时匹配
    GVSBOSSBATTLE_SPACE          = 3200, 
    SPACE_UNKOWN                 = 10000,
    SPACE_TYPE_MAX,
};
