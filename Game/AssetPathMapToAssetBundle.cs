/// <summary>
/// Plain data holder that pairs an asset bundle name with a jagged array of asset path strings.
/// </summary>
public class AssetPathMapToAssetBundle
{

    //新旧路径的ENUM
    public enum AssetPathIndicator
    {
        StandardPath = 0,
        InBundlePath = 1,
    }

    public string AssetBundleName = string.Empty;

    public string[][] AssetStandardPathToLoadPath;

}
