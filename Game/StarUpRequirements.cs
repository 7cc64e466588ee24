/*
 * Eight per-star piece counts, one for each ViStaticArray slot.
 */
using System;
public class StarUpRequirements
{
    public const UInt32 MAX_STAR = 8;
    public ViStaticArray<int> StarUpNeedSegments = new ViStaticArray<int>(MAX_STAR);
}
