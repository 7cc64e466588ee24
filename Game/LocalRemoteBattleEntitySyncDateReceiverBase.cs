/// <summary>
/// 战斗中的实体同步数据
/// </summary>
public abstract class LocalRemoteBattleEntitySyncDataBase : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Both fields return to their defaults in InitObject and in Reset, so pooled objects carry
    /// nothing from earlier use.
    /// </summary>
    public LRBESDTD DataType = LRBESDTD.LRBESDTD_UNKWON;
    public long TimeTag = 0;

    protected LocalRemoteBattleEntitySyncDataBase()
    {
    }

    public override void InitObject()
    {
        DataType = LRBESDTD.LRBESDTD_UNKWON;
        TimeTag = 0;
    }

    public override void Reset()
    {
        DataType = LRBESDTD.LRBESDTD_UNKWON;
        TimeTag = 0;
    }
}

/// <summary>
/// 战斗中实体的列表同步数据接收器
/// </summary>
public abstract class LocalRemoteBattleEntitySyncDataReceiverBase<SyncDataT> : iSimpleManagedObjectInterface
        where SyncDataT : LocalRemoteBattleEntitySyncDataBase, new()
{
    /// <summary>
    /// Set by the manager before BindLocalRemoteEntity is called, and cleared by Reset and Destory.
    /// </summary>
    public iCharacterControllerBaseInterface LocalRemoteEntity = null;
    public ulong EntityID = 0;

    protected LocalRemoteBattleEntitySyncDataReceiverBase()
    { }

    public abstract void ReceiveSyncData(SyncDataT _syncData);
    /// <summary>
    /// Returns false for null data, when the world is not ready, when no entity is bound, or when
    /// the entity is under local master control. In every false case except null the data is
    /// already back in the pool, so the caller must stop using it.
    /// </summary>
    protected bool ValidReceiveSyncData(SyncDataT _syncData)
    {
        if (null == _syncData)
        {
            return false;
        }

        if (!GameWorld.ReadyReceiveBattleEntitySyncData)
        {
            SimpleObjectPoolManager.Instance.Discard(_syncData);

            return false;
        }

        if (null == LocalRemoteEntity)
        {
            SimpleObjectPoolManager.Instance.Discard(_syncData);

            return false;
        }

        if (LocalRemoteEntity.IsLocalMaster)
        {
            SimpleObjectPoolManager.Instance.Discard(_syncData);

            return false;
        }

        return true;
    }

    public static SyncDataT GetEmptySyncData(LRBESDTD _dataType = LRBESDTD.LRBESDTD_UNKWON)
    {
        SyncDataT tempNewData = SimpleObjectPoolManager.Instance.GetObject<SyncDataT>();
        tempNewData.DataType = _dataType;

        return tempNewData;
    }
    public static void DiscardSyncData(SyncDataT _syncData)
    {
        SimpleObjectPoolManager.Instance.Discard(_syncData);
    }

    public virtual void BindLocalRemoteEntity(iCharacterControllerBaseInterface _localEntity)
    { }
    public virtual void UnbindLocalRemoteEntity()
    { }

    /// <summary>
    /// HasSyncData, QueryFrontSyncData, PopFront and PopAll form the consumer contract.
    /// QueryFrontSyncData may return null when nothing is pending, and the pops also return data to
    /// the pool.
    /// </summary>
    public abstract bool HasSyncData
    {
        get;
    }
    public abstract void PopFront();
    public abstract void PopAll();

    public virtual void ProcessSyncEventTicker()
    { }

    public abstract SyncDataT QueryFrontSyncData
    {
        get;
    }

    /// <summary>
    /// Write-only; each receiver decides what entering or leaving the stage does.
    /// </summary>
    public abstract bool OnStage
    {
        set;
    }

    public override void Reset()
    {
        LocalRemoteEntity = null;
        EntityID = 0;
    }

    public override void Destory()
    {
        LocalRemoteEntity = null;
        EntityID = 0;
    }
}
