/*
 * Maps the integer star-condition codes in level data to LevelEstimateType values. Codes 1 to 7
 * each map to one type; any other code, including 0 or a negative value, yields LE_UNKOWN, which
 * the manager skips.
 */
using UnityEngine;

public class LevelEstimateTypeHelper 
{
    public LevelEstimateTypeHelper()
    {
    }

    public static LevelEstimateType TranEstimateType(int _indicator)
    {
        switch (_indicator)
        {
            case 1:
                return LevelEstimateType.LE_LEVELISVICTORY;
            case 2:
                return LevelEstimateType.LE_ALLHEROALIVE;
            case 3:
                return LevelEstimateType.LE_SPECIALIDHPNOLESSCOUNT;
            case 4:
                return LevelEstimateType.LE_HEROTOTALCOUNTNOMORECOUNT;
            case 5:
                return LevelEstimateType.LE_INTIME;
            case 6:
                return LevelEstimateType.LE_ENEMYALLDEATH;
            case 7:
                return LevelEstimateType.LE_HERODEATHCOUNTNOMORECOUNT;
            default:
                return LevelEstimateType.LE_UNKOWN;
        }
    }
}
