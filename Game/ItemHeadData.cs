/*
 * Hero head data with an added amount and a flag for showing equipment strength.
 */
using UnityEngine;

public class ItemHeadData : HeroHeadData
{
    public int Amount;
    public bool ShowEquipStrength;
}
