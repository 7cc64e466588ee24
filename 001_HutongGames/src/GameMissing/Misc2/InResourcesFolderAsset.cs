/// <summary>
/// 打包时生成的表: 随安装包(Resources目录)发布的资源的标准路径.
/// 生成的内容不在仓库里, 无从得知, 这里为空表: 没有资源被当作包内固有资源.
/// </summary>
public static class InResourcesFolderAsset
{
    public static readonly string[] StandardAssetPath = new string[0];
}
