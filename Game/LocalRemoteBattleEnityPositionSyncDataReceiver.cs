/*
 * Keeps the latest remote position for a character controlled elsewhere and applies it. The first
 * update after binding, reset or leaving the stage moves the character at once through
 * SetPosition. Later updates replace a single pending value that other code reads through
 * QueryFrontSyncData. Leaving the stage snaps the character to that pending position, discards it
 * and re-arms the first-update jump.
 */
using UnityEngine;

/// <summary>
/// 远程角色的位置同步数据
/// </summary>
public class LocalRemoteBattleEnityPositionSyncDate : LocalRemoteBattleEntitySyncDataBase
{
    public Vector3 SyncPosition;
    /// <summary>
    /// Cleared on both pool initialisation and reset, so a reused object starts as not executed.
    /// </summary>
    public bool SyncDataIsExeced = false;

    public override void InitObject()
    {
        SyncDataIsExeced = false;

        base.InitObject();
    }

    public override void Reset()
    {
        SyncDataIsExeced = false;

        base.Reset();

        return;
    }
}
/// <summary>
/// 角色位置同步数据接收器
/// </summary>
public class LocalRemoteBattleEnityPositionSyncDateReceiver : LocalRemoteBattleEntitySyncDataReceiverBase<LocalRemoteBattleEnityPositionSyncDate>
{
    public LocalRemoteBattleEnityPositionSyncDateReceiver()
        : base()
    {
    }

    /// <summary>
    /// At most one pending update is held; a newer one discards the older.
    /// </summary>
    private LocalRemoteBattleEnityPositionSyncDate mPositionSyncData = null;
    /// <summary>
    /// Decides whether the next accepted update is applied at once or kept as pending.
    /// </summary>
    private bool mFirstPositionSyncDataIsRecevied = false;

    public override void ReceiveSyncData(LocalRemoteBattleEnityPositionSyncDate _syncData)
    {
        if (!ValidReceiveSyncData(_syncData))
        {
            return;
        }

        // The previous pending value goes back to the pool first, so only the newest position is
        // kept.
        PopAll();

        //如果是主控权，就不要去处理其位置同步数据分发了
        if (LocalRemoteEntity.IsLocalMaster)
        {
            return;
        }

        if (mFirstPositionSyncDataIsRecevied)
        {
            mPositionSyncData = _syncData;
        }
        else
        {
            // Example: the first update after binding places the character directly at its
            // position, and a second update then becomes mPositionSyncData.
            LocalRemoteEntity.SetPosition(_syncData.SyncPosition);

            mFirstPositionSyncDataIsRecevied = true;
        }
    }

    public override bool OnStage
    {
        set
        {
            //离场的时候应该直接让角色瞬移过去
            if (!value)
            {
                if (HasSyncData)
                {
                    LocalRemoteEntity.SetPosition(mPositionSyncData.SyncPosition);
                    PopAll();
                }

                // Cleared even when nothing was pending, so the next update after returning jumps
                // straight to its position.
                mFirstPositionSyncDataIsRecevied = false;
            }
        }
    }

    public override bool HasSyncData
    {
        get
        {
            return null != mPositionSyncData;
        }
    }

    public override LocalRemoteBattleEnityPositionSyncDate QueryFrontSyncData
    {
        get
        {
            return mPositionSyncData;
        }
    }

    public override void PopFront()
    {
        // With a single slot, popping the front is the same as popping everything.
        PopAll();
    }

    public override void PopAll()
    {
        if (null != mPositionSyncData)
        {
            DiscardSyncData(mPositionSyncData);

            mPositionSyncData = null;
        }
    }

    public override void BindLocalRemoteEntity(iCharacterControllerBaseInterface _localEntity)
    {
        base.BindLocalRemoteEntity(_localEntity);

        mFirstPositionSyncDataIsRecevied = false;

        //直接清空
        PopAll();
    }

    public override void UnbindLocalRemoteEntity()
    {
        PopAll();
        mFirstPositionSyncDataIsRecevied = false;

        base.UnbindLocalRemoteEntity();
    }

    public override void Reset()
    {
        mFirstPositionSyncDataIsRecevied = false;

        PopAll();

        base.Reset();
    }

    public override void Destory()
    {
        mFirstPositionSyncDataIsRecevied = false;

        PopAll();

        base.Destory();
    }
}
