/*
 * Pooled record of one asset to preload, identified by resource type and name, which can hold a
 * lock on the matching GameObjectPoolManager pool. Lock and Unlock track the lock in
 * AssetPoolLocked so neither acts twice, and Reset unlocks before clearing the fields, so
 * recycling a unit releases its lock first.
 */
using UnityEngine;


/// <summary>
/// 后台加载资产原子类必须是可复用类型，内部有资源等托管类型，为保证无内存泄漏而使用对象池
/// </summary>
public class HeroEntityRelevantDataUnit : iSimpleManagedObjectInterface
{
    /// <summary>
    /// 锁定
    /// </summary>
    public bool AssetPoolLocked = false;

    public ResType AssetType = ResType.T_UnkownType;

    public string AssetName = string.Empty;

    public float AssetSize = float.MaxValue;

    /// <summary>
    /// Locks only when a pool for the asset already exists; otherwise the flag stays false and a
    /// later call can try again.
    /// </summary>
    public void Lock()
    {
        if (AssetPoolLocked)
        {
            return;
        }

        if (AssetType == ResType.T_UnkownType)
        {
            return;
        }

        if (string.IsNullOrEmpty(AssetName))
        {
            return;
        }

        if (GameObjectPoolManager.Instance.VerifyPool(AssetName, AssetType))
        {
            GameObjectPoolManager.Instance.LockPool(AssetName, AssetType);

            AssetPoolLocked = true;
        }
    }

    public void Unlock()
    {
        if (!AssetPoolLocked)
        {
            return;
        }

        if (AssetType == ResType.T_UnkownType)
        {
            return;
        }

        if (string.IsNullOrEmpty(AssetName))
        {
            return;
        }

        // The flag is cleared even if the pool has since disappeared, so the unit is then treated
        // as unlocked.
        if (GameObjectPoolManager.Instance.VerifyPool(AssetName, AssetType))
        {
            GameObjectPoolManager.Instance.UnlockPool(AssetName, AssetType);
        }

        AssetPoolLocked = false;
    }
    #region 外框
    /// <summary>
    /// 重置
    /// </summary>
    public override void Reset()
    {
        Unlock();

        AssetType = ResType.T_UnkownType;

        AssetName = string.Empty;

        AssetPoolLocked = false;

        AssetSize = float.MaxValue;
    }
    #endregion

    #region 对象池

    public static HeroEntityRelevantDataUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<HeroEntityRelevantDataUnit>((int)(SimpleManagedObjectStatistics.MoiPoolType.PT_HeroEntityRelevantDataUnit), 16, 0);
    }

    public static void Discard(HeroEntityRelevantDataUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<HeroEntityRelevantDataUnit>(_obj);
    }
    #endregion
}
