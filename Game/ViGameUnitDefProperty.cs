/*
 * Scale constants for packing relation masks, and property-index enums for each entity kind, each
 * with INF and SUP both 0.
 */
using UnityEngine;

internal static partial class ConstValue
{
    public const int SELF_SCALE = 1;
    /// <summary>
    /// 4096 is 2 to the 12th, so the self field below it holds 12 bits.
    /// </summary>
    public const int ROUND_SCALE = 4096;
}

public enum PlayerPropertyIndex
{
    INF = 0,
    SUP = 0
}

public enum GameRecordPropertyIndex
{
    INF = 0,
    SUP = 0
}

public enum GhostPlayerPropertyIndex
{
    INF = 0,
    SUP = 0
}
public enum CenterPlayerPropertyIndex
{
    INF = 0,
    SUP = 0
}

public enum AccountPropertyIndex
{
    INF = 0,
    SUP = 0
}
