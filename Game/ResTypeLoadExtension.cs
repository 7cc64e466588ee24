/// <summary>
/// Loading an asset by its resource type: resType.LoadFromAssetBundle&lt;T&gt;(name) goes through
/// ResourceMoudle.LoadAsset (outside bundle, extension bundle, then the built-in resources).
/// </summary>
public static class ResTypeLoadExtension
{
    public static T LoadFromAssetBundle<T>(this ResType _resType, string _assetName) where T : UnityEngine.Object
    {
        return ResourceMoudle.LoadAsset<T>(_assetName, _resType);
    }
}
