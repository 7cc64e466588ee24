/*
 * Routes synchronisation data to one receiver per remote entity, keyed by entity ID. Receivers
 * come from the object pool when an entity is bound and go back to it when unbound. The dictionary
 * serves lookups and the list exposes the receivers for iteration through ALL. All state is
 * static, and C# keeps separate statics for each pair of type arguments, so every receiver kind
 * has its own registry. The receive, query, pop and stage methods first check that the ID is bound
 * to a remote-slave entity, and incoming data that fails the checks goes back to the pool.
 */
using System.Collections.Generic;

/// <summary>
/// 远端角色的同步事件数据管理
/// </summary>
public class LocalRemoteBattleEntitySyncDataReceiverManage<RemoteEntitySyncDataReceiverT, SyncDataT>
                    where RemoteEntitySyncDataReceiverT : LocalRemoteBattleEntitySyncDataReceiverBase<SyncDataT>, new()
                    where SyncDataT : LocalRemoteBattleEntitySyncDataBase, new()
{
    public LocalRemoteBattleEntitySyncDataReceiverManage()
    { }

    /// <summary>
    /// One-entry lookup cache. ID 0 means empty, and GetRemoteBattleEntity returns null for ID 0
    /// before consulting it.
    /// </summary>
    private static ulong mLastQueryLocalBattleEntityID = 0;
    private static RemoteEntitySyncDataReceiverT mLastQueryLocalBattleEntityReceiver = null;
    private static Dictionary<ulong, RemoteEntitySyncDataReceiverT> BindRemoteEntitySyncUintDict = new Dictionary<ulong, RemoteEntitySyncDataReceiverT>(new ULongCompare());
    private static List<RemoteEntitySyncDataReceiverT> BindRemoteEntitySyncUintList = new List<RemoteEntitySyncDataReceiverT>();

    public static void ReceiveSyncData(ulong _entityID, SyncDataT _syncData)
    {
        if (!ValidReceiveSyncData(_entityID, _syncData))
        {
            return;
        }

        // The receiver runs its own checks on top of these before keeping the data.
        GetRemoteBattleEntity(_entityID).ReceiveSyncData(_syncData);
    }

    public static SyncDataT QueryFrontSyncData(ulong _entityID)
    {
        if (!ValidReceiver(_entityID))
        {
            return null;
        }

        return GetRemoteBattleEntity(_entityID).QueryFrontSyncData;
    }

    public static bool HasSyncData(ulong _entityID)
    {
        if (!ValidReceiver(_entityID))
        {
            return false;
        }

        return GetRemoteBattleEntity(_entityID).HasSyncData;
    }

    public static void PopFront(ulong _entityID)
    {
        if (!ValidReceiver(_entityID))
        {
            return;
        }

        GetRemoteBattleEntity(_entityID).PopFront();
    }

    public static void PopAll(ulong _entityID)
    {
        if (!ValidReceiver(_entityID))
        {
            return;
        }

        GetRemoteBattleEntity(_entityID).PopAll();
    }

    /// <summary>
    /// Forwards the flag to the receiver's OnStage setter, whose effect differs per receiver kind.
    /// </summary>
    public static void SwitchOnStageState(ulong _entityID, bool _isOnStage)
    {
        if (!ValidReceiver(_entityID))
        {
            return;
        }

        var tempReceiver = GetRemoteBattleEntity(_entityID);
        tempReceiver.OnStage = _isOnStage;
    }

    public static RemoteEntitySyncDataReceiverT GetRemoteBattleEntity(ulong _entityID)
    {
        if (0 == _entityID)
        {
            return null;
        }

        if (mLastQueryLocalBattleEntityID == _entityID)
        {
            // Repeated lookups of the same ID skip the dictionary. Unbind clears this entry so a
            // released receiver is not returned.
            return mLastQueryLocalBattleEntityReceiver;
        }

        if (BindRemoteEntitySyncUintDict.ContainsKey(_entityID))
        {
            mLastQueryLocalBattleEntityID = _entityID;
            mLastQueryLocalBattleEntityReceiver = BindRemoteEntitySyncUintDict[_entityID];

            return mLastQueryLocalBattleEntityReceiver;
        }

        return null;
    }

    public static List<RemoteEntitySyncDataReceiverT> ALL
    {
        get
        {
            return BindRemoteEntitySyncUintList;
        }
    }

    public static RemoteEntitySyncDataReceiverT BindLocalBattleRemoteSyncDataReceiver(iCharacterControllerBaseInterface _LocalRemoteEntity)
    {
        if (null == _LocalRemoteEntity)
        {
            return null;
        }

        // Binding an already bound ID returns the existing receiver without rebinding it to the
        // new entity object.
        if (BindRemoteEntitySyncUintDict.ContainsKey(_LocalRemoteEntity.ID))
        {
            return BindRemoteEntitySyncUintDict[_LocalRemoteEntity.ID];
        }

        RemoteEntitySyncDataReceiverT tempNewUnit = SimpleObjectPoolManager.Instance.GetObject<RemoteEntitySyncDataReceiverT>();
        // ID and entity are set before BindLocalRemoteEntity, so overrides can already use
        // LocalRemoteEntity.
        tempNewUnit.EntityID = _LocalRemoteEntity.ID;
        tempNewUnit.LocalRemoteEntity = _LocalRemoteEntity;
        tempNewUnit.BindLocalRemoteEntity(_LocalRemoteEntity);

        BindRemoteEntitySyncUintDict.Add(_LocalRemoteEntity.ID, tempNewUnit);
        BindRemoteEntitySyncUintList.Add(tempNewUnit);

        return tempNewUnit;
    }

    public static void UnbindLocalBattleRemoteSyncDataReceiver(RemoteEntitySyncDataReceiverT _unit)
    {
        if (null == _unit)
        {
            return;
        }

        if (!BindRemoteEntitySyncUintDict.ContainsKey(_unit.EntityID))
        {
            return;
        }

        if (_unit.EntityID == mLastQueryLocalBattleEntityID)
        {
            mLastQueryLocalBattleEntityID = 0;
            mLastQueryLocalBattleEntityReceiver = null;
        }

        // The receiver drops its pending data before leaving both collections and returning to the
        // pool.
        _unit.UnbindLocalRemoteEntity();

        BindRemoteEntitySyncUintDict.Remove(_unit.EntityID);
        BindRemoteEntitySyncUintList.Remove(_unit);

        SimpleObjectPoolManager.Instance.Discard(_unit);
    }

    /// <summary>
    /// True only for a non-zero, bound ID whose receiver exists and whose entity is IsRemoteSlave.
    /// A bound entity under local control therefore reports no receiver to HasReceiver and to all
    /// query and pop methods.
    /// </summary>
    static bool ValidReceiver(ulong _entityID)
    {
        if (0 == _entityID)
        {
            return false;
        }

        RemoteEntitySyncDataReceiverT tempValue = null;
        if (BindRemoteEntitySyncUintDict.TryGetValue(_entityID, out tempValue))
        {
            if (null != tempValue)
            {
                if (tempValue.LocalRemoteEntity.IsRemoteSlave)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static bool HasReceiver(ulong _entityID)
    {
        return ValidReceiver(_entityID);
    }

    /// <summary>
    /// Null data returns false without pooling. Any other rejection pools the data, so callers must
    /// not touch it after a false result.
    /// </summary>
    static bool ValidReceiveSyncData(ulong _entityID, SyncDataT _syncData)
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

        if (ValidReceiver(_entityID))
        {
            return true;
        }

        SimpleObjectPoolManager.Instance.Discard(_syncData);

        return false;
    }

    /// <summary>
    /// Takes a pooled object and stamps its DataType. The caller owns it until it is passed to
    /// ReceiveSyncData or DiscardSyncData.
    /// </summary>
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
}
