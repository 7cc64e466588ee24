/*
 * A* search types: node list state, a neighbour step with cost, and a grid cell.
 */
using UnityEngine;

public enum ViAstarStepState
{
     NONE  = 0
    ,OPEN = 1
    ,CLOSE = 2
}


public struct ViAstarRoundStep
{
    public ViAstarStep node;
    public float cost;
}

public struct ViAStarPos
{
    public int x;
    public int y;
}
