/*
 * Hero list data that adds a star count to the rank and level of HeroItemData.
 */
using UnityEngine;

public class HeroHeadData : HeroItemData
{
    public int Star;
}
