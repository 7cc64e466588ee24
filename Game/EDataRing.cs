/// <summary>
/// 资源映射表一行(string[])里各段的下标: 包内目录, 资源标准路径.
/// </summary>
public enum EDataRing
{
    EPackage2Dir = 0,
    EDir2AssetStandardPath = 1,
}
