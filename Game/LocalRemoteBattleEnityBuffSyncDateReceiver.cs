/// <summary>
/// Buff数据的远程角色接收处理器
/// </summary>
public class LocalRemoteBattleEnityBuffSyncDateReceiver : LocalRemoteBattleEntitySyncDataReceiverBase<LocalRemoteBattleEnityBuffSyncDate>
{
    /// <summary>
    /// Nothing is set up here; the entity binding arrives later through BindLocalRemoteEntity.
    /// </summary>
    public LocalRemoteBattleEnityBuffSyncDateReceiver()
        : base()
    {
    }

    /// <summary>
    /// Pending buff entries. Each entry stays owned by this receiver until PopFront or PopAll
    /// returns it to the pool.
    /// </summary>
    private ViSealedPoolDoubleLink3<LocalRemoteBattleEnityBuffSyncDate> RemoteBuffs = new ViSealedPoolDoubleLink3<LocalRemoteBattleEnityBuffSyncDate>();

    /// <summary>
    /// Data that fails the base check has already gone back to the pool there. Accepted data is
    /// only queued, because this receiver has no ticker and leaves consumption to callers of
    /// QueryFrontSyncData and PopFront.
    /// </summary>
    public override void ReceiveSyncData(LocalRemoteBattleEnityBuffSyncDate _syncData)
    {
        if (!ValidReceiveSyncData(_syncData))
        {
            return;
        }

        RemoteBuffs.PushBack(_syncData);
    }

    public override bool HasSyncData
    {
        get
        {
            return RemoteBuffs.IsNotEmpty();
        }
    }

    /// <summary>
    /// Stage changes are ignored, so queued buffs survive leaving the stage.
    /// </summary>
    public override bool OnStage
    {
        set
        {
        }
    }

    public override LocalRemoteBattleEnityBuffSyncDate QueryFrontSyncData
    {
        get
        {
            if (RemoteBuffs.IsEmpty())
            {
                return null;
            }

            return RemoteBuffs.GetFront();
        }
    }

    public override void PopFront()
    {
        if (RemoteBuffs.IsNotEmpty())
        {
            var frontData = RemoteBuffs.GetFront();
            // The entry is returned to the pool before its node is removed, so a reference
            // obtained earlier from QueryFrontSyncData must not be used after this call.
            if (null != frontData) DiscardSyncData(frontData);
            RemoteBuffs.PopFront();
        }
    }

    public override void PopAll()
    {
        if (RemoteBuffs.IsNotEmpty())
        {
            var tempNode = RemoteBuffs.GetHead();
            while (!RemoteBuffs.IsEnd(tempNode))
            {
                var eachData = RemoteBuffs[tempNode];
                DiscardSyncData(eachData);
                ViSealedPoolDoubleLink3<LocalRemoteBattleEnityBuffSyncDate>.Next(ref tempNode);
            }

            // Each entry is discarded while walking from the head; Clear then drops the nodes in
            // one step.
            RemoteBuffs.Clear();
        }
    }

    public override void BindLocalRemoteEntity(iCharacterControllerBaseInterface _localEntity)
    {
        base.BindLocalRemoteEntity(_localEntity);

        PopAll();
    }

    public override void UnbindLocalRemoteEntity()
    {
        // Queued data is released before the base clears the entity and ID.
        PopAll();

        base.UnbindLocalRemoteEntity();
    }

    public override void Reset()
    {
        PopAll();

        base.Reset();
    }

    public override void Destory()
    {
        PopAll();

        base.Destory();
    }
}
