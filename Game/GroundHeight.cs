/// <summary>
/// Puts a point (Vi coordinates: x, y level, z up) onto the ground below it, as
/// NavigationCommon finds the ground in the scene (Unity coordinates: x, z level, y up). Where no
/// ground is found the point keeps its height.
/// </summary>
public static class GroundHeight
{
    public static bool GetGroundHeight(ref ViVector3 pos)
    {
        float height = NavigationCommon.GetGroundHeight(pos.x, pos.y);
        if (height == NavigationCommon.ERRORGROUNDHEIGHT)
            return false;
        pos.z = height;
        return true;
    }

    /// <summary>
    /// Also gives the ground's normal from the heights one radius to each side; where a side has
    /// no ground the normal is straight up.
    /// </summary>
    public static bool GetGroundHeight(float radius, ref ViVector3 pos, ref ViVector3 normal)
    {
        if (!GetGroundHeight(ref pos))
            return false;
        float left = NavigationCommon.GetGroundHeight(pos.x - radius, pos.y);
        float right = NavigationCommon.GetGroundHeight(pos.x + radius, pos.y);
        float back = NavigationCommon.GetGroundHeight(pos.x, pos.y - radius);
        float front = NavigationCommon.GetGroundHeight(pos.x, pos.y + radius);
        float error = NavigationCommon.ERRORGROUNDHEIGHT;
        if (left == error || right == error || back == error || front == error)
        {
            normal = ViVector3.UNIT_Z;
            return true;
        }
        normal = new ViVector3(left - right, back - front, 2.0f * radius);
        normal.Normalize();
        return true;
    }
}
