/*
 * Holds an integer grid cell (x, z) and turns it into a 2D world-space center through
 * NavigationCommon.CalcGridCenter, which every member here relies on.
 */
using UnityEngine;

public struct Grid
{
    public int x;
    public int z;

    public Grid(int _x, int _z)
    {
        this.x = _x;
        this.z = _z;
    }

    public Vector2 center
    {
        get
        {
            return NavigationCommon.CalcGridCenter(x, z);
        }
    }

    /// <summary>
    /// Straight-line distance between the two cell centers, not a count of cells stepped.
    /// </summary>
    public static float Distance(Grid _from, Grid _to)
    {
        Vector2 FromCenter = NavigationCommon.CalcGridCenter(_from.x, _from.z);
        Vector2 ToCenter = NavigationCommon.CalcGridCenter(_to.x, _to.z);

        return Vector2.Distance(FromCenter, ToCenter);
    }

    public static Vector2 Center(Grid _grid)
    {
        return NavigationCommon.CalcGridCenter(_grid.x, _grid.z);
    }

    public static Grid zero
    {
        get
        {
            return new Grid(0, 0);
        }
    }
}
