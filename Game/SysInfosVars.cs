/// <summary>
/// 系统信息相关的常用变量与命名
/// </summary>
public static class SysInfosVars
{
    /// <summary>
    /// 动态纹理(T_UIDynamicTexture)的资源名: 打包时PNG以去掉扩展名的文件名入包
    /// </summary>
    public static string GetPNGFileName(string name)
    {
        return name;
    }
}
