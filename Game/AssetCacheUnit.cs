/*
 * Records when a cached asset was last used, in real time since startup, and tells its pool
 * whether the asset has stayed idle long enough to drop; instances come from and return to
 * SimpleObjectPoolManager.
 */
using UnityEngine;

public class AssetCacheUnit : iSimpleManagedObjectInterface
{
    public string AssetName;

    public int AssetSlot = -1;

    /// <summary>
    /// asset last use time
    /// </summary>
    float AssetLastTime = float.MinValue;

    public void MarkUsed()
    {
        AssetLastTime = TimeMark;
    }

    public bool TimeOut(float _keepLenght)
    {
        return (TimeMark - AssetLastTime) >= _keepLenght;
    }

    public static float TimeMark
    {
        get
        {
            return Time.realtimeSinceStartup;
        }
    }

    public static AssetCacheUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<AssetCacheUnit>(16, 16, 0);
    }

    public static void Discard(AssetCacheUnit _unit)
    {
        SimpleObjectPoolManager.Instance.Discard<AssetCacheUnit>(_unit);
    }

    /// <summary>
    /// Restores fresh-instance defaults; with float.MinValue as last use, TimeOut is true until
    /// MarkUsed is called.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        AssetName = null;
        AssetSlot = -1;
        AssetLastTime = float.MinValue;
    }
}
