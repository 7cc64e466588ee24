/// <summary>
/// AssetPathMapTable的生成部分: 资源标准路径与其在资源包内的路径, 两表按下标一一对应.
/// 生成的内容不在仓库里, 无从得知, 这里为空表: 没有标准路径被映射.
/// </summary>
public partial class AssetPathMapTable
{
    public static readonly string[] StandardAssetPath = new string[0];
    public static readonly string[] AssetBundleAssetPath = new string[0];
}
