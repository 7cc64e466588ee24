/// <summary>
/// 把服务器坐标(ViVector3: x, y水平, z向上)贴到地面: 高度取自NavigationCommon的地面射线,
/// 找不到地面时坐标和法线都不变
/// </summary>
public static class GroundHeight
{
    //只校正高度
    public static void GetGroundHeight(ref ViVector3 pos)
    {
        float height = NavigationCommon.GetGroundHeight(pos.x, pos.y);
        if (height != NavigationCommon.ERRORGROUNDHEIGHT)
        {
            pos.z = height;
        }
    }

    //校正高度, 并由中心和半径处的两点采样出地面法线
    public static void GetGroundHeight(float radius, ref ViVector3 pos, ref ViVector3 normal)
    {
        float height = NavigationCommon.GetGroundHeight(pos.x, pos.y);
        if (height == NavigationCommon.ERRORGROUNDHEIGHT)
        {
            return;
        }
        pos.z = height;
        float heightX = NavigationCommon.GetGroundHeight(pos.x + radius, pos.y);
        float heightY = NavigationCommon.GetGroundHeight(pos.x, pos.y + radius);
        if (heightX == NavigationCommon.ERRORGROUNDHEIGHT || heightY == NavigationCommon.ERRORGROUNDHEIGHT)
        {
            normal = ViVector3.UNIT_Z;
            return;
        }
        normal = ViVector3.Cross(new ViVector3(radius, 0, heightX - height), new ViVector3(0, radius, heightY - height));
        normal.Normalize();
    }
}
