/// <summary>
/// Gives each kind of space an integer code: the first group spaces its codes out by hundreds up to
/// SPACE_UNKOWN, and the ST_ group copies the values of IntercationType battle interactions. A
/// battle result's space type can therefore be compared directly with the interaction that started
/// the battle.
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
    /// <summary>
    /// Has no initializer, so it takes 10001, one past SPACE_UNKOWN; the ST_ members below set
    /// their own values.
    /// </summary>
    SPACE_TYPE_MAX,

    // 战斗结算的空间类型 (FinishSpaceResult.SpaceType): 取发起战斗的交互类型 (IntercationType), 同
    // LocalPlayerControler.GetSpaceType; SpaceServantPropertyList 也以它为键 (远征读 ST_Expedition).
    ST_Common               = (int)IntercationType.BATTLE_MISSION,              // 任务战斗, 显示星级
    /// <summary>
    /// Takes BATTLE_ARENA's value and is not tied to ARENA_SPACE's 200.
    /// </summary>
    ST_Arena                = (int)IntercationType.BATTLE_ARENA,
    ST_Pata                 = (int)IntercationType.BATTLE_TRIAL_DALUOJINCHI,    // _ShowDaLuoJinChi
    ST_RelationBoss         = (int)IntercationType.BATTLE_TRIAL_LINGSHOUGU,     // _ShowLingShouGu
    ST_Dragon               = (int)IntercationType.BATTLE_BAI_LONG_DIAN,        // 百龙殿
    ST_GoldTower            = (int)IntercationType.BATTLE_TOWER,                // TowerNextFloor
    ST_Expedition           = (int)IntercationType.BATTLE_EXPEDITION,
    ST_WorldBossGeneral     = (int)IntercationType.BATTLE_ELEMENT_BATTLE,       // _ShowElement
    ST_Elite                = (int)IntercationType.TREASURE_ELITE,              // ControlType.TYPE_TREASURE_ELITE
    ST_Treasure             = (int)IntercationType.TREASURE_PVP,                // chosen among the treasure digs
    // No file gives the rest: values chosen here, after the last battle interaction (224).
    ST_GodTower             = 230,
    ST_ArgeniaTower         = 231,
    ST_SkyMonster           = 232,
    ST_New_SkyMonster       = 233,
    ST_ClimbTower           = 234,
    ST_WorldBoss            = 235,
    ST_World                = 236,
};
