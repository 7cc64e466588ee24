/*
 * A pixel-navigation pick result, and single-bit society masks that the spell relation masks scale
 * and combine.
 */
using UnityEngine;

public struct ViPixelNavigatePickData
{
    public int blockX;
    public int blockY;
    public int lastFreeX;
    public int lastFreeY;
}


public enum ViUnitSocietyMask
{
     SELF = 1 << 0
    ,FRIEND = 1 << 1
    ,ENEMY = 1 << 2
    ,NEUTRAL = 1 << 3
    ,TEAM = 1 << 4
    ,GROUND = 1 << 5
    ,SELF_FRONT_GROUND = 1 << 6
    ,SELF_FRONT_OBJECT = 1 << 7
};
