/// <summary>
/// Three asset bundle packaging modes, valued 0 to 2 in declaration order.
/// </summary>
public enum AssetBundlePackageMode
{
	STANDALONE,
	ALLINONEPACKAGE,
	EXCLUDED
}
